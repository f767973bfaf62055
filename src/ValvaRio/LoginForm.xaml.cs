/*
 * The sign-in window shown before MainWindow. Loaded fills the model list from the model XML file.
 * LogIn_Click validates LOT, ID and model and looks the ID up in the ID XML file, and
 * Window_Closing passes the result back. A successful login copies ID, model and LOT into
 * MainWindow and shows it. Any other close, including Cancel and the X button, closes MainWindow
 * instead. The form needs a MainWindow whose conf is already set.
 */
using BkLogger;
using System;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace ValvaRio
{
    /// <summary>
    /// LoginForm.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class LoginForm : Window
    {
        private MainWindow mainWindow;
        private bool bLoginSuccess;
        public LoginForm(MainWindow wnd)
        {
            mainWindow= wnd;
            InitializeComponent();

            this.WindowStartupLocation = WindowStartupLocation.CenterScreen;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Model menu 항목 입력
            string modelinfoPath = mainWindow.conf.MODELInfoFile;
            if (File.Exists(modelinfoPath))
            {
                DataSet dataSet = new DataSet();
                // ReadXml loads the file into tables, and only the first table is used. Each row
                // must have a Model column, whose values become the combo box entries.
                dataSet.ReadXml(modelinfoPath);

                DataTable modelTable = dataSet.Tables[0];

                for (int i = 0; i < modelTable.Rows.Count; i++)
                {
                    cmbModel.Items.Add(modelTable.Rows[i]["Model"]);
                }
            }
            else
            {
                Logger.Instance.Error("모델 정보를 찾을 수 없습니다.");

                BKMessageBox.ShowDialog("Model information could not be found!");
                // Without the model file the list stays empty, and the empty-Model check in
                // LogIn_Click then blocks login.
                return;
            }
            txtLOT.Focus();
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void LogIn_Click(object sender, RoutedEventArgs e)
        {
            if (txtLOT.Text.Equals("") || txtID.Text.Equals("") || cmbModel.Text.Equals(""))
            {
                BKMessageBox.ShowDialog("Please fill required fields.");
                return;
            }
            else if (txtLOT.Text.Length != 8)
            {
                BKMessageBox.ShowDialog("Lot number must be entered in 8 digits.");
                return;
            }
            else if (txtID.Text.Length != 8)
            {
                BKMessageBox.ShowDialog("ID must be entered in 8 digits.");
                return;
            }
            else
            {
                string idInfoPath = mainWindow.conf.IDInfoFile;
                // If the ID file is missing, bLoginSuccess stays false, and the Close below leads
                // Window_Closing to close MainWindow.
                if (File.Exists(idInfoPath))
                {
                    DataSet dataset = new DataSet();
                    dataset.ReadXml(idInfoPath);

                    DataTable idtable = dataset.Tables[0];

                    // Single quotes are doubled so that an ID like AB'C still forms a valid
                    // DataTable filter expression: ID = 'AB''C'.
                    DataRow[] idRow = idtable.Select("ID = '" + txtID.Text.Replace("'", "''") + "'");
                    if (idRow.Count() > 0)
                    {
                        bLoginSuccess = true;
                    }
                    else
                    {
                        BKMessageBox.ShowDialog("Only registered IDs can log in.");
                        return;
                    }
                }
            }

            Close();
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            if (bLoginSuccess == true)
            {
                mainWindow.LoginId = txtID.Text;
                mainWindow.Model = cmbModel.Text;
                mainWindow.LOT = txtLOT.Text;

                mainWindow.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                mainWindow.Show();
            }
            else
            {
                mainWindow.Close();
            }
        }

        private void CommandBinding_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        private void CommandBinding_Close(object sender, ExecutedRoutedEventArgs e)
        {
            SystemCommands.CloseWindow(this);
        }
    }
}
