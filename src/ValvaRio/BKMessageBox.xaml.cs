/*
 * A borderless modal dialog driven by static ShowDialog overloads. Each overload builds a new
 * window, sets which buttons appear, applies the image choice and blocks until the window closes.
 * OK and Yes set DialogResult to true and No sets it to false. Closing with the X button leaves
 * DialogResult unset, which WPF's ShowDialog reports as false, so callers always get a plain bool.
 * The most recent dialog is kept in _messageBox.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace ValvaRio
{
    /// <summary>
    /// BKMessageBox.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class BKMessageBox : Window
    {
        public enum MessageBoxButtonType
        {
            OK,
            YesNo,
        }

        public enum MessageBoxImage
        {
            Question,
            Information,
            Error,
            None
        }

        private static BKMessageBox _messageBox;

        /// <summary>
        /// Shows only the OK button: the result is true when OK is pressed and false when the
        /// window is closed with X.
        /// </summary>
        public static bool ShowDialog(string msg) // 지정한 메시지만 Display (OK 버튼만 표시된 창 출력) 판정할 경우 false 반환
        {
            _messageBox = new BKMessageBox(msg);
            _messageBox.SetButton(MessageBoxButtonType.OK);//버튼 형태
            _messageBox.SetImage(MessageBoxImage.None);// 이미지 형태

            return _messageBox.ShowDialog().Value;
        }
        public static bool ShowDialog(string msg, MessageBoxButtonType btn)
        {
            _messageBox = new BKMessageBox(msg);
            _messageBox.SetButton(btn);//버튼 형태
            _messageBox.SetImage(MessageBoxImage.None);// 이미지 형태

            return _messageBox.ShowDialog().Value;
        }
        public static bool ShowDialog(string msg, MessageBoxButtonType btn, MessageBoxImage img)
        {
            _messageBox = new BKMessageBox(msg);
            _messageBox.SetButton(btn);//버튼 형태
            _messageBox.SetImage(img);// 이미지 형태

            return _messageBox.ShowDialog().Value;
        }
        /// <summary>
        /// The message goes into a read-only, wrapping TextBox, so long text wraps inside the fixed
        /// 420 by 220 window.
        /// </summary>
        public BKMessageBox(string message)
        {
            InitializeComponent();

            txtMessage.Text = message;
        }

        private void SetButton(MessageBoxButtonType type)
        {
            // For OK, the Yes and No buttons are collapsed and OK becomes the default, so Enter
            // confirms. For YesNo, Yes becomes the default button, so Enter answers Yes.
            switch (type)
            {
                case MessageBoxButtonType.OK:
                    OK.Visibility = Visibility.Visible;
                    OK.IsDefault = true;
                    Yes.Visibility = Visibility.Collapsed;
                    No.Visibility = Visibility.Collapsed;
                    OK.Focus();
                    break;
                case MessageBoxButtonType.YesNo:
                    Yes.IsDefault = true;
                    break;
            }
        }

        private void SetImage(MessageBoxImage icon)
        {
            string resPath = "";

            // Each image value maps to a path under /Resources; None matches no case.
            switch (icon)
            {
                case MessageBoxImage.Question:
                    resPath = string.Format("/Resources/question_px256.png");
                    break;
                case MessageBoxImage.Information:
                    resPath = string.Format("/Resources/info_px256.png");
                    break;
                case MessageBoxImage.Error:
                    resPath = string.Format("/Resources/warning_px128.png");
                    break;
            }

            Uri resourceUri = new Uri(resPath, UriKind.RelativeOrAbsolute);
        }

        private void OK_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
            Close();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// The close command is always allowed, so the X button bound to it is never disabled.
        /// </summary>
        private void CommandBinding_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        private void CommandBinding_Close(object sender, ExecutedRoutedEventArgs e)
        {
            SystemCommands.CloseWindow(this);
        }

        private void Yes_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
            Close();
        }

        private void No_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;

            Close();
        }
    }
}
