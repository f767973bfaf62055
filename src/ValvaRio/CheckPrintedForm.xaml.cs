/*
 * A modal check that makes the operator rescan the label just printed. Loaded shows the expected
 * QR text and focuses the scan box, and Enter compares the scan with that text. The Reprint button
 * asks the owning MainWindow to print the label file again. A match closes the window with
 * DialogResult true; closing with X gives false.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace ValvaRio
{
    /// <summary>
    /// CheckPrintedForm.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class CheckPrintedForm : Window
    {
        private MainWindow mainWindow;
        private string ProductQrCode;
        private bool bChecked;

        public CheckPrintedForm(MainWindow wnd, string qrCode)
        {
            mainWindow = wnd;

            ProductQrCode = qrCode;

            InitializeComponent();
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {

        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            txtProductQRCode.Text = ProductQrCode;
            txtNotify.Text = "Please scan printed label.";
            txtReScanned.Focus();
        }

        private void txtReScanned_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
            {
                // The comparison is exact and case-sensitive. On a mismatch the box is cleared, so
                // the next scan starts fresh.
                if(txtReScanned.Text == ProductQrCode)
                {
                    bChecked = true;
                    this.DialogResult = true;
                    Close();
                }
                else
                {
                    txtNotify.Text = "Barcode doesn't match!";
                    txtReScanned.Text = "";
                }
            }
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // The file reprinted is toPrint.prn in the current working directory, passed to
            // MainWindow.PrintPrn.
            string path = System.Environment.CurrentDirectory + "\\toPrint.prn";
            mainWindow.PrintPrn(path);

            txtNotify.Text = "Please scan printed label.";
            txtReScanned.Text = "";
            txtReScanned.Focus();
        }

        private void CommandBinding_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute= true;
        }

        private void CommandBinding_Close(object sender, ExecutedRoutedEventArgs e)
        {
            SystemCommands.CloseWindow(this);
        }
    }
}
