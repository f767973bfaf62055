/*
 * Runs a packing-station window. The operator scans a process label, and the serial number is
 * checked against end-of-line, BLE and UWB test results in an SQL Server database. A label file is
 * then built from templates and sent to a printer, and a Packing1 row is saved once the operator
 * confirms the print. Window_Loaded must run first: it fills the text boxes and conf from
 * Config.xml and db.xml, loads the lot's label count and maps LPT1 to a printer share. A scan then
 * passes from txtProcessLabel_KeyUp through ProcessLabelInput, GetEOLResult, CheckPacking1,
 * PrintPrn and CheckProcessLabel to InsertDB, and these steps share state through instance fields
 * such as processData, ProcessQRCode and ProductQrCode rather than through parameters.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Data.SqlClient;
using System.Data;
using System.Xml;
using System.Diagnostics;
using System.IO;
using System.Drawing.Printing;
using System.Drawing;
using BkLogger;
using System.Windows.Threading;
using System.Data.OleDb;

namespace ValvaRio
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Holds the data for one scanned serial. GetEOLResult fills ManufactureID, PartNumber,
        /// EOLColorNo and TestResult from the test tables, and ProcessLabelInput adds ProcessSN and
        /// LoginColorNo before the QR template and the database row use them.
        /// </summary>
        public class ProcessData
        {
            public string EOLColorNo;
            public string ManufactureID;
            public string LoginColorNo;
            public string ProcessSN;
            public string PartNumber;
            public string TestResult;
        }
        /// <summary>
        /// Each GetEOLResult call replaces this with a new instance, because it is passed by ref
        /// and reassigned at the start of that method.
        /// </summary>
        private ProcessData processData;
        /// <summary>
        /// Raw scanned text, captured on Enter before ProcessLabelInput overwrites the text box
        /// with the product QR. InsertDB stores it in the product label column.
        /// </summary>
        private string ProcessQRCode;
        /// <summary>
        /// QR text built from the product.qr template. CheckPrintedForm receives it, and InsertDB
        /// stores it in the QR code column.
        /// </summary>
        private string ProductQrCode;
        /// <summary>
        /// ScanResult and Result are both set to PASS in CheckProcessLabel just before InsertDB
        /// writes them.
        /// </summary>
        private string ScanResult;
        private string Result;
        private string ProductPRN;
        public Conf conf = new Conf();


        /// <summary>
        /// The window is hidden and the login dialog runs modally, so the constructor does not
        /// return until that dialog closes. Window_Loaded later reads LoginId, LOT and Model, so
        /// they need values by then; a null Model throws at its Substring call.
        /// </summary>
        public MainWindow()
        {
            InitializeComponent();
            Hide();
            LoginForm frm = new LoginForm(this);
            frm.ShowDialog();

        }

        public string LoginId { get; set; }
        public string Model { get; set; }
        public string LOT { get; set; }
        public string JigNo { get; set; }
        private string Color { get; set; }
        private string ColorNo { get; set; }
        /// <summary>
        /// Number of Packing1 rows for the current lot. It is shown in txtCount and reloaded from
        /// the database after each save.
        /// </summary>
        private int Count { get; set; }
        #region Window event
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            txtID.Text = LoginId;
            txtLOT.Text = LOT;
            // Takes the last three characters of Model as the color number; for example, a model
            // ending in "_431" gives "431" and DENIMBLUE. Any other code leaves txtColor as it
            // was, and a Model shorter than three characters throws.
            txtColorNo.Text = Model.Substring(Model.Length - 3);
            if (txtColorNo.Text == "431") txtColor.Text = "DENIMBLUE";
            else if (txtColorNo.Text == "432") txtColor.Text = "BLACK";

            // The Option button is enabled only when GetUserLevel finds the login id with level
            // "su".
            if (GetUserLevel()) Option.IsEnabled = true;

            ReadOption();

            //check DB
            if (!ReadDBInfo())
            {
                Logger.Instance.Error("Failed to read DB Information.");

                BKMessageBox.ShowDialog("Failed to read DB Information.");
                return;
            }
            Count = GetLabelCount();
            txtCount.Text = Count.ToString();

            Logger.Instance.Info(string.Format("Logon by ID:{0}, LOT:{1}, Count={2}", LoginId, LOT, Count));
            // Maps LPT1 to the share named ZD on this same machine, so PrintPrn can copy raw
            // printer files to LPT1; /yes answers any prompt. The doubled backslashes produce
            // \\machine\ZD.
            string cmd = string.Format("net use LPT1 \\\\{0}\\ZD /yes", Environment.MachineName);
            RunCmd(cmd);
        }
        /// <summary>
        /// Reads only the JigNo element under /Root of Config.xml. A missing file, root or element
        /// leaves txtJigNo unchanged, and an empty jig number later blocks every scan in
        /// ProcessLabelInput.
        /// </summary>
        void ReadOption()
        {
            string targetFile = Environment.CurrentDirectory + "\\Config\\Config.xml";

            if (File.Exists(targetFile))
            {
                var doc = new XmlDocument();
                doc.Load(targetFile);
                XmlNode root = doc.SelectSingleNode("/Root");
                if (root != null)
                {
                    if (root["JigNo"] != null)
                    {
                        txtJigNo.Text = root["JigNo"].InnerText;
                    }
                }
            }
        }
        /// <summary>
        /// Reads IDInfoFile into a DataSet and uses its first table. It stops at the first row
        /// whose Id equals LoginId and returns true only if that row's Level is "su"; when no row
        /// matches, it returns false.
        /// </summary>
        bool GetUserLevel()
        {
            bool isSu = false;
            DataSet ds = new DataSet();
            ds.ReadXml(conf.IDInfoFile);
            DataTable dt = ds.Tables[0];
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                if (dt.Rows[i]["Id"].ToString() == LoginId)
                {
                    if (dt.Rows[i]["Level"].ToString() == "su")
                    {
                        isSu = true;
                        break;
                    }
                    else break;
                }
            }
            return isSu;
        }
        private void Option_Click(object sender, RoutedEventArgs e)
        {
            OptionForm optFrm = new OptionForm(this, conf);
            optFrm.ShowDialog();
            // After the modal dialog closes, the value held in this.JigNo is copied into the text
            // box, which is the box that InsertDB reads as the line number.
            txtJigNo.Text = this.JigNo;

        }
        /// <summary>
        /// Returns true only when the /DBInfo root has Addr, User and Pwd elements, which are
        /// copied into conf.dbConf. Every connection string in the MSSQL region is built from
        /// these, with port 1433 appended.
        /// </summary>
        private bool ReadDBInfo()
        {
            string targetFile = Environment.CurrentDirectory + "\\Config\\db.xml";

            if (File.Exists(targetFile))
            {
                var doc = new XmlDocument();
                doc.Load(targetFile);
                XmlNode root = doc.SelectSingleNode("/DBInfo");
                if (root != null)
                {
                    if (root["Addr"] == null ||
                        root["User"] == null ||
                        root["Pwd"] == null) return false;

                    conf.dbConf.IP = root["Addr"].InnerText;
                    conf.dbConf.UserID = root["User"].InnerText;
                    conf.dbConf.Pwd = root["Pwd"].InnerText;
                    return true;
                }
            }
            return false;
        }

        #endregion Window event
        #region Process Label
        private void txtProcessLabel_TextChanged(object sender, TextChangedEventArgs e)
        {

        }
        private void txtProcessLabel_KeyUp(object sender, KeyEventArgs e)
        {
            // Enter ends a scan. The text is captured into ProcessQRCode first, because
            // ProcessLabelInput replaces what the box holds.
            if (e.Key == Key.Return)
            {
                ProcessQRCode = txtProcessLabel.Text;
                ProcessLabelInput(txtProcessLabel.Text);
            }
        }
        void CheckProcessLabel(string input)
        {
            CheckPrintedForm frmCheckPrinted = new CheckPrintedForm(this, ProductQrCode);
            // Only a true dialog result saves the row. False or a dialog closed without a result
            // shows "Not saved!", and the box is cleared in every case.
            bool? checkResult = frmCheckPrinted.ShowDialog();
            if (checkResult == true && checkResult.HasValue)
            {
                txtProcessLabel.Text = "";
                txtProcessLabel.Focus();
                txtNotify.Text = "";

                ScanResult = "PASS";
                Result = "PASS";

                if (!InsertDB())
                {
                    // When the insert fails, InsertDB has already put the exception message into
                    // txtNotify, so that message stays and only the box is cleared.
                    ClearControl();
                    return;
                }
                
                // The count is read again from the database, so the screen and the log below
                // show the count after this save.
                Count = GetLabelCount();
                txtCount.Text = Count.ToString();
                txtNotify.Text = "Save to DB complete. \r\nPlease scan process label.";
                Logger.Instance.Info("Printed and Saved Process-Label : " + Count.ToString());
            }
            else
            {
                txtNotify.Text = "Not saved!";
            }

            ClearControl();
        }
        private void ClearControl()
        {
            txtProcessLabel.Text = "";
        }

        /// <summary>
        /// Checks run in this order: field count, lowercase letters, jig number, test results, the
        /// two color matches and the duplicate serial. Any failure notifies and returns before
        /// anything is printed; only the empty jig check returns without clearing the box.
        /// </summary>
        private void ProcessLabelInput(string inputString)
        {
            Logger.Instance.Info("Product Label has been scanned.");

            // The label needs exactly five fields separated by ';'. For example,
            // "AB1234;BLACK;432;X;Y" gives serial "AB1234", Color "BLACK" and ColorNo "432", and
            // the fourth and fifth fields are not read. A trailing ';' makes six fields, so the
            // label is rejected.
            string[] fields = inputString.Split(';');

            if (fields.Count() != 5)
            {
                Logger.Instance.Warn("There are missing field in the process label!");
                txtNotify.Text = "There are missing field in the process label!";
                ClearControl();
                return;
            }
            string sn = fields[0];
            Color = fields[1];
            ColorNo = fields[2];

            // If a string has any lowercase letters
            if (inputString.Any(char.IsLower))
            {
                Logger.Instance.Warn("Only uppercase letters are valid!");
                txtNotify.Text = "Only uppercase letters are valid!";
                ClearControl();
                return;
            }

            // JIG.No
            if (txtJigNo.Text == "")
            {
                txtNotify.Text = "Please set Jig No.!";
                return;
            }

            // EOL or BLE
            string errMsg = "";
            // When no EOL row matches, errMsg stays empty and the generic message below is shown.
            // A failed connection gives "Failed to open DB!" instead.
            if (this.GetEOLResult(sn, ref processData, ref errMsg) == false)
            {
                if (errMsg == "") errMsg = "Failed to get data from DB.";
                Logger.Instance.Error(errMsg);
                txtNotify.Text = errMsg;
                ClearControl();
                return;
            }
            // Takes the text after the last '_' in Model, so "XYZ_432" gives "432". When there is
            // no '_', LastIndexOf returns -1 and the whole Model is used.
            string modelColorNo = Model.Substring(Model.LastIndexOf("_") + 1); // post-process color number           

            // ComColorNumber
            if (ColorNo != modelColorNo)
            {
                Logger.Instance.Warn("Color No. do not match!");
                BKMessageBox.ShowDialog("Color No. do not match!");
                ClearControl();
                return;
            }

            // EolColorNumber
            if (modelColorNo != processData.EOLColorNo)
            {
                Logger.Instance.Warn("Color No. and 'EOL color No.' do not match!");
                BKMessageBox.ShowDialog("Color No. and 'EOL color No.' do not match!");
                ClearControl();
                return;
            }
            processData.ProcessSN = sn;
            processData.LoginColorNo = ColorNo;

            // CheckPacking1 returns false when the serial is already in Packing1, and also when
            // its connection cannot open; both cases reach this message.
            if (CheckPacking1(sn) == false)
            {
                Logger.Instance.Error("This label has already been printed!");
                txtNotify.Text = "This label has already been printed!";
                ClearControl();
                return;
            }
            #region product.qr
            string matchFile = Environment.CurrentDirectory + "\\Config\\product.qr";
            string targetFile = Environment.CurrentDirectory + "\\toPrint.prn";

            //Read QrCode
            using (StreamReader sr = new StreamReader(matchFile))
            {
                // Fills the product.qr placeholders from processData; [MANUFACTURENAME] receives
                // PartNumber, which is the EOL model name. The result also goes into the text box,
                // which CheckProcessLabel clears later.
                string prnQr = sr.ReadToEnd();
                prnQr = prnQr.Replace("[MANUFACTUREID]", processData.ManufactureID);
                prnQr = prnQr.Replace("[COLORNO]", processData.LoginColorNo);
                prnQr = prnQr.Replace("[SN]", processData.ProcessSN);
                prnQr = prnQr.Replace("[MANUFACTURENAME]", processData.PartNumber);
                ProductQrCode = prnQr;
                txtProcessLabel.Text = prnQr;
                Logger.Instance.Info("Product QrCode : " + prnQr);
            }
            #endregion product.qr
            #region S-Tracker 10x10_2.prn

            string prnSource = Environment.CurrentDirectory + "\\Config\\S-Tracker_10x10_2.prn";
            using (StreamReader sr = new StreamReader(prnSource))
            {
                // Puts the full QR text and the last four characters of the serial into the second
                // template; "AB1234" gives "1234", and a serial shorter than four characters makes
                // Substring throw. The output overwrites toPrint.prn in the working directory on
                // each scan.
                string prnData = sr.ReadToEnd();
                prnData = prnData.Replace("[QR_DATA]", ProductQrCode);
                prnData = prnData.Replace("[SN_NUMBER]", sn.Substring(sn.Length - 4));

                using (StreamWriter sw = new StreamWriter(targetFile, false))
                {
                    sw.Write(prnData);
                    sw.Close();
                }
                ProductPRN = prnData;
            }
            #endregion S-Tracker 10x10_2.prn

            // The label prints before the confirmation dialog, and the row is saved only after a
            // confirmation. A declined dialog therefore leaves a printed label with no Packing1
            // row, so the same serial passes CheckPacking1 again.
            PrintPrn(targetFile);
            CheckProcessLabel(txtProcessLabel.Text);
        }

        public void PrintPrn(string targetFile)
        {
            // cmd's copy command sends the file bytes to the printer that Window_Loaded mapped to
            // LPT1. The quotes keep paths with spaces intact.
            RunCmd("copy \"" + targetFile + "\" LPT1");
        }
        private void PrintHandler(object sender, PrintPageEventArgs ev)
        {
            Font printFont = new Font("Arial", 10);
        }
        /// <summary>
        /// Writes the command to the standard input of a hidden cmd.exe, and closing that input
        /// lets cmd exit after running it. Standard output is read to the end before WaitForExit,
        /// so the child does not block on a full pipe. The UI thread waits until the command
        /// finishes.
        /// </summary>
        private void RunCmd(string cmd)
        {
            ProcessStartInfo startInfo = new ProcessStartInfo();
            Process process = new Process();

            startInfo.FileName = "cmd.exe";
            startInfo.CreateNoWindow = true;
            startInfo.UseShellExecute = false;
            startInfo.RedirectStandardInput = true;
            startInfo.RedirectStandardOutput = true;
            startInfo.RedirectStandardError = true;

            process.StartInfo = startInfo;
            process.Start();

            process.StandardInput.WriteLine(cmd);
            process.StandardInput.Close();

            string strout = process.StandardOutput.ReadToEnd();

            process.WaitForExit();
            process.Close();

            Logger.Instance.Info(cmd);
            Logger.Instance.Info(strout);
        }
        #region MSSQL
        private bool InsertDB()
        {
            string strConn = string.Format("server = {0},1433; uid = {1}; pwd = {2}; database = {3}",
                conf.dbConf.IP, conf.dbConf.UserID, conf.dbConf.Pwd, "DB_S-Tracker");

            SqlConnection con = new SqlConnection(strConn);
            SqlCommand cmd = new SqlCommand();
            cmd.Connection = con;
            cmd.CommandText = "insert into Packing1" +
                "(Packing1_Maker,Packing1_Model,Packing1_Model_No,Packing1_Operator, " +
                "Packing1_Lot_No,Packing1_Production_Date,Packing1_Line_No,Packing1_Serial_No,Packing1_Product_Label, " +
                "Packing1_Test_Result,Packing1_Qrcode, Packing1_Scan, Packing1_Result) values " +
                "(@param1,@param2,@param3, @param4, @param5, @param6, @param7, @param8, @param9," +
                "@param10,@param11, @param12,@param13)";
            cmd.Parameters.AddWithValue("@param1", "NORBEREX");
            cmd.Parameters.AddWithValue("@param2", Model);
            cmd.Parameters.AddWithValue("@param3", ColorNo);
            cmd.Parameters.AddWithValue("@param4", LoginId);
            cmd.Parameters.AddWithValue("@param5", LOT);
            // Formats the time with the en-US culture so the AM/PM designator does not depend on
            // the machine culture; for example, 14:05:09 is written as "PM 02:05:09" after the
            // date.
            cmd.Parameters.AddWithValue("@param6", DateTime.Now.ToString(
                "yyyy-MM-dd tt hh:mm:ss", System.Globalization.CultureInfo.CreateSpecificCulture("en-US")));
            cmd.Parameters.AddWithValue("@param7", txtJigNo.Text);
            cmd.Parameters.AddWithValue("@param8", processData.ProcessSN);
            cmd.Parameters.AddWithValue("@param9", ProcessQRCode);
            cmd.Parameters.AddWithValue("@param10", processData.TestResult);
            cmd.Parameters.AddWithValue("@param11", ProductQrCode);
            cmd.Parameters.AddWithValue("@param12", ScanResult);
            cmd.Parameters.AddWithValue("@param13", Result);

            try
            {
                con.Open();
            }
            catch (Exception strEx)
            {
                txtNotify.Text = strEx.Message;

            }
            bool saved = false;
            try
            {
                cmd.ExecuteNonQuery();
                saved = true;
            }
            catch (Exception strEx)
            {
                txtNotify.Text = strEx.Message;
            }
            con.Close();
            return saved;
        }
        /// <summary>
        /// COUNT skips the NULLs that CASE yields for other lots, so the result is the number of
        /// rows whose lot matches, found by scanning the whole table. It returns 0 when the
        /// connection fails or no row is read, and a null LOT is sent as "".
        /// </summary>
        private int GetLabelCount()
        {
            int count = 0;

            string strConn = string.Format("server = {0},1433; uid = {1}; pwd = {2}; database = {3}",
            conf.dbConf.IP, conf.dbConf.UserID, conf.dbConf.Pwd, "DB_S-Tracker");

            SqlConnection con = new SqlConnection();
            con.ConnectionString = strConn;

            SqlCommand cmd = new SqlCommand();
            cmd.Connection = con;
            cmd.CommandText = string.Format("SELECT COUNT(CASE WHEN Packing1_Lot_No = @param1 THEN 1 END) FROM {0}", "Packing1");
            cmd.Parameters.AddWithValue("@param1", LOT ?? "");

            try
            {
                con.Open();
            }
            catch (Exception strEx)
            {
                Logger.Instance.Error(strEx.Message + " :" + strEx.HResult);
                txtNotify.Text = strEx.Message;
            }

            if (con.State == ConnectionState.Open)
            {
                using (SqlDataReader sqlReader = cmd.ExecuteReader())
                {
                    if (sqlReader.Read())
                    {
                        count = sqlReader.GetInt32(0);
                    }
                }
                con.Close();
            }
            return count;
        }
        /// <summary>
        /// Returns true only when the connection opened and no Packing1 row has this serial.
        /// </summary>
        private bool CheckPacking1(string strSN)
        {
            string strConn = string.Format("server = {0},1433; uid = {1}; pwd = {2}; database = {3}",
                conf.dbConf.IP, conf.dbConf.UserID, conf.dbConf.Pwd, "DB_S-Tracker");

            SqlConnection con = new SqlConnection();
            con.ConnectionString = strConn;

            SqlCommand cmd = new SqlCommand();
            cmd.Connection = con;
            cmd.CommandText = "select * from Packing1 where Packing1_Serial_No = @param1";
            cmd.Parameters.AddWithValue("@param1", strSN);

            try
            {
                con.Open();
            }
            catch (Exception strEx)
            {
                System.Console.WriteLine(strEx.Message + " :" + strEx.HResult);
            }

            if (con.State == ConnectionState.Open)
            {
                using (SqlDataReader sqlReader = cmd.ExecuteReader())
                {
                    if (!sqlReader.Read())
                    {
                        con.Close();
                        return true;
                    }
                }
                con.Close();
            }
            return false;
        }
        /// <summary>
        /// Returns true only when an EOL row with last flag '1' reads PASS. A BLE or UWB row that
        /// is not PASS, or an exception in either query, turns the result false, while a missing
        /// BLE or UWB row leaves it unchanged. All three queries share one open connection, and
        /// each reader is disposed before the next command runs.
        /// </summary>
        private bool GetEOLResult(string strSN, ref ProcessData pLabel, ref string errorMsg)
        {
            bool result = false;
            pLabel = new ProcessData();

            string strConn = string.Format("server = {0},1433; uid = {1}; pwd = {2}; database = {3}",
             conf.dbConf.IP, conf.dbConf.UserID, conf.dbConf.Pwd, "DB_S-Tracker");

            SqlConnection con = new SqlConnection();
            con.ConnectionString = strConn;

            SqlCommand cmd = new SqlCommand();
            cmd.Connection = con;
            cmd.CommandText = "select * from EOL WHERE EOL_Serial_No = @param1 and EOL_Last_Flag='1'";
            
            cmd.Parameters.AddWithValue("@param1", strSN);   

            try
            {
                con.Open();
            }
            catch (Exception strEx)
            {
                errorMsg = "Failed to open DB!";
                System.Console.WriteLine(strEx.Message + " :" + strEx.HResult);
            }           

            if (con.State == ConnectionState.Open)
            {
                try {
                    using (SqlDataReader sqlReader = cmd.ExecuteReader())
                    {
                        if (sqlReader.Read())
                        {
                            System.Console.WriteLine(sqlReader["EOL_Serial_No"].ToString() + " " + sqlReader["EOL_Result"].ToString() + " ");
                            pLabel.ManufactureID = sqlReader["EOL_NVC_Manufacture_ID"].ToString().Trim();
                            pLabel.PartNumber = sqlReader["EOL_NVC_Model_Name"].ToString().Trim();
                            pLabel.EOLColorNo = sqlReader["EOL_NVC_Setup_ID"].ToString().Trim();

                            // Values are trimmed before the comparison, so a padded value such as
                            // "PASS " still counts as PASS.
                            if (sqlReader["EOL_Result"].ToString().Trim() == "PASS")
                            {
                                pLabel.TestResult = "PASS";
                                result = true;
                            }
                            else
                            {
                                errorMsg = "EOL_Result is 'FAIL'!";
                                pLabel.TestResult = "FAIL";
                                result = false;
                            }
                        }
                    }
                }
                catch(Exception ex)
                {
                    errorMsg = ex.Message;
                }
                
                // When no EOL row was read, ManufactureID and PartNumber are still null, so
                // TestResult becomes FAIL here. A later BLE or UWB row that reads PASS sets
                // TestResult back to PASS, while result stays false.
                if (pLabel.ManufactureID == null || pLabel.PartNumber == null)
                {
                    pLabel.TestResult = "FAIL";
                }

                // Check BLE and UWB
                // BLE
                cmd = new SqlCommand();
                cmd.Connection = con;
                cmd.CommandText = "select * from BLE_TEST where BLE_Serial_No = @param1 and BLE_Last_Flag='1'";

                cmd.Parameters.AddWithValue("@param1", strSN);

                try
                {
                    using (SqlDataReader sqlReader = cmd.ExecuteReader())
                    {
                        if (sqlReader.Read())
                        {
                            if (sqlReader["BLE_Result"].ToString().Trim() == "PASS")
                            {                               
                                pLabel.TestResult = "PASS";
                            }
                            else
                            {
                                errorMsg = "BLE_Result is 'FAIL'!";
                                pLabel.TestResult = "FAIL";
                                result = false;
                            }                           
                        }
                    }
                }
                catch (Exception ex)
                {
                    errorMsg = ex.Message + " " + ex.HResult;
                    result = false;
                }
                //UWB
                cmd = new SqlCommand();
                cmd.Connection = con;
                cmd.CommandText = "select * from UWB_TEST WHERE UWB_Serial_No = @param1 and UWB_Last_Flag='1'";

                cmd.Parameters.AddWithValue("@param1", strSN);

                try
                {
                    using (SqlDataReader sqlReader = cmd.ExecuteReader())
                    {
                        if (sqlReader.Read())
                        {
                            if (sqlReader["UWB_Result"].ToString().Trim() == "PASS")
                            {
                                pLabel.TestResult = "PASS";
                            }
                            else
                            {
                                errorMsg = "UWB_Result is 'FAIL'!";
                                pLabel.TestResult = "FAIL";
                                result = false;
                            }                           
                        }
                    }
                }
                catch (Exception ex)
                {
                    errorMsg = ex.Message + " " + ex.HResult;
                    result = false;
                }

                con.Close();
            }
            return result;
        }
        #endregion MSSQL
        #endregion Process Label

        #region Window Event
        private void txtProcessLabel_LostFocus(object sender, RoutedEventArgs e)
        {
        }
        private void Window_StateChanged(object sender, EventArgs e)
        {
            // When maximized, an 8-unit border is shown and the restore button takes the maximize
            // button's place; any other state reverses both changes.
            if (WindowState == WindowState.Maximized)
            {
                MainWindowBorder.BorderThickness = new Thickness(8);
                RestoreButton.Visibility = Visibility.Visible;
                MaximizeButton.Visibility = Visibility.Collapsed;
            }
            else
            {
                MainWindowBorder.BorderThickness = new Thickness(0);
                RestoreButton.Visibility = Visibility.Collapsed;
                MaximizeButton.Visibility = Visibility.Visible;
            }
        }
        private void CommandBinding_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Always true, so every window command bound to this handler stays enabled.
            e.CanExecute = true;
        }
        private void CommandBinding_Minimize(object sender, ExecutedRoutedEventArgs e)
        {
            SystemCommands.MinimizeWindow(this);
        }
        private void CommandBinding_Maximize(object sender, ExecutedRoutedEventArgs e)
        {
            SystemCommands.MaximizeWindow(this);
        }
        private void CommandBinding_Restore(object sender, ExecutedRoutedEventArgs e)
        {
            SystemCommands.RestoreWindow(this);
        }
        private void CommandBinding_Close(object sender, ExecutedRoutedEventArgs e)
        {
            SystemCommands.CloseWindow(this);
        }
        #endregion Window Event
        private void Close_Click(object sender, RoutedEventArgs e)
        {
            SystemCommands.CloseWindow(this);
        }
        private void RePrint_Click(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Enter in the jig box moves focus to the process label box, ready for the next scan.
        /// </summary>
        private void txtJigNo_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                txtProcessLabel.Focus();
            }
        }
    }
}
