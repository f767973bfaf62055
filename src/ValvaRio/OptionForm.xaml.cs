/*
 * A WPF options window that edits two lists, IDs and models, and a jig number. When it loads, it
 * reads each list from the XML file named in the Conf passed in, shows it in a grid, and takes the
 * jig number from Config\Config.xml. Adding checks the text box first, and deleting marks the
 * selected row. Nothing reaches disk until Submit, which writes both tables, rewrites the config
 * file and hands the jig number to the main window.
 */
using System.Windows;
using System.Data;
using System.IO;
using System.Xml;
using System.Xml.Linq;

namespace ValvaRio
{
    /// <summary>
    /// OptionForm.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class OptionForm : System.Windows.Window
    {
        /// <summary>
        /// The path is built from the process's current working directory when the window is
        /// created.
        /// </summary>
        private string confFile = System.Environment.CurrentDirectory + @"\Config\Config.xml";
        // 메인창의 핸들
        private MainWindow mainWindow = null;
        // The ID table 
        private DataTable IdTable = null;
        // The Model table 
        private DataTable ModelTable = null;
        private string ID_FILE;
        private string MODEL_FILE;
        /// <summary>
        /// Only paths are stored here, so IdTable and ModelTable stay null until Window_Loaded
        /// runs.
        /// </summary>
        public OptionForm(MainWindow wnd, Conf conf)
        {
            mainWindow = wnd;
            InitializeComponent();
            ID_FILE = conf.IDInfoFile;
            MODEL_FILE = conf.MODELInfoFile;
        }
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            DataSet tempModel = new DataSet();
            // ReadXml infers the schema from the file, and Tables[0] throws if it yields no table;
            // the add methods expect columns named ID, Level and Model.
            tempModel.ReadXml(MODEL_FILE);
            ModelTable = tempModel.Tables[0];

            DataSet tempID = new DataSet();
            tempID.ReadXml(ID_FILE);
            IdTable = tempID.Tables[0];

            // The grids bind through DataViews, so rows added to or deleted from the tables show
            // up in the grids at once.
            DataView viewId = new DataView(IdTable);
            dataGridId.ItemsSource = viewId;
          
            DataView viewModel = new DataView(ModelTable);
            dataGridModel.ItemsSource = viewModel;

            ReadOption();
        }
        private void ReadOption()
        {
            // If the file, Root or JigNo is missing, the text box keeps its initial text.
            if (File.Exists(confFile))
            {
                XmlDocument dom = new XmlDocument();
                dom.Load(confFile);
                XmlNode root = dom.SelectSingleNode("/Root");
                if (root != null)
                {
                    if (root["JigNo"] != null)
                    {
                        txtJigNo.Text = root["JigNo"].InnerText;
                    }
                }
            }
        }
        private void SaveOption()
        {
            // A fresh document holding only Root/JigNo is built, so any other element in the
            // config file is lost on save.
            XDocument xdoc = new XDocument();
            XElement root = new XElement("Root");
            xdoc.Add(root);
            XElement jigNO = new XElement("JigNo", txtJigNo.Text);
            root.Add(jigNO);
            xdoc.Save(confFile);
        }
        private void AddId_Click(object sender, RoutedEventArgs e)
        {
            DoAddId();
        }
        private void AddModel_Click(object sender, RoutedEventArgs e)
        {
            DoAddModel();
        }
        private void DoAddId()
        {
            // Length counts characters of any kind, so "1234567" is rejected while "12345678" or
            // "ABCDEFGH" is accepted.
            if (txtId.Text == "")
            {
                BKMessageBox.ShowDialog("Please enter the value.");
                return;
            }
            else if (txtId.Text.Length != 8)
            {
                BKMessageBox.ShowDialog("ID must be entered in 8 digits.");
                return;
            }

            DataRow r = IdTable.NewRow();
            r["ID"] = txtId.Text;
            // IsChecked is nullable, so both unchecked and null give "user".
            r["Level"] = bSu.IsChecked == true ? "su" : "user";
            // The row lives only in memory until Submit writes the table out.
            IdTable.Rows.Add(r);
            txtId.Text = "";
        }
        private void DoAddModel()
        {
            if (txtModel.Text == "")
            {
                BKMessageBox.ShowDialog("Please enter the value.");
                return;
            }
            else if (txtModel.Text.Length != 8)
            {
                BKMessageBox.ShowDialog("Model name must be entered in 8 digits.");
                return;
            }
            DataRow r = ModelTable.NewRow();
            r["Model"] = txtModel.Text;
            ModelTable.Rows.Add(r);
            txtModel.Text = "";
        }
        private void DeleteID_Click(object sender, RoutedEventArgs e)
        {
            // A SelectedIndex of -1 means nothing is selected.
            int n = dataGridId.SelectedIndex;
            if (n < 0)
            {
                return;
            }
            DataRowView selected = dataGridId.SelectedItem as DataRowView;
            if (selected == null)
            {
                return;
            }
            DataRow r = selected.Row;
            // IDs are compared as text with the main window's LoginId, which keeps the logged-in
            // user from removing their own entry.
            if (r["ID"].ToString() == mainWindow.LoginId)
            {
                BKMessageBox.ShowDialog("You cannot delete yourself!");
                return;
            }
            // Delete only marks the row, and WriteXml in Submit leaves marked rows out.
            r.Delete();
        }
        private void DeleteModel_Click(object sender, RoutedEventArgs e)
        {
            int n = dataGridModel.SelectedIndex;
            if (n < 0)
            {
                return;
            }
            DataRowView selected = dataGridModel.SelectedItem as DataRowView;
            if (selected == null)
            {
                return;
            }
            DataRow r = selected.Row;
            r.Delete();
        }
        private void Submit_Click(object sender, RoutedEventArgs e)
        {
            // Both lists and the config are written before the jig number is passed on and the
            // window closes.
            IdTable.WriteXml(ID_FILE);
            ModelTable.WriteXml(MODEL_FILE);

            SaveOption();
            mainWindow.JigNo = txtJigNo.Text;
            this.Close();
        }
        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            // Cancel hands back the main window's own jig number, so the edit made here is
            // dropped, as the config file is not rewritten.
            mainWindow.JigNo = mainWindow.txtJigNo.Text;
            this.Close();
        }
        private void CommandBinding_CanExecute(object sender, System.Windows.Input.CanExecuteRoutedEventArgs e)
        {
            // Always allowing the command keeps the close command enabled.
            e.CanExecute = true;
        }
        private void CommandBinding_Close(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            System.Windows.SystemCommands.CloseWindow(this);
        }
        private void txtId_KeyUp(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Pressing Enter in the ID box does the same as the Add button.
            if (e.Key == System.Windows.Input.Key.Return)
            {
                DoAddId();
            }
        }
        private void txtModel_KeyUp(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Pressing Enter in the model box adds the model just like its button.
            if (e.Key == System.Windows.Input.Key.Return)
            {
                DoAddModel();
            }
        }
    }
}
