/*
 * The application class: its Startup handler, wired in App.xaml, does nothing, so startup goes
 * straight to MainWindow.xaml.
 */
using System.Windows;
using System.Xml.XPath;
using System.Security.Permissions;

namespace ValvaRio
{
    /// <summary>
    /// App.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class App : Application
    {
        private void Application_Startup(object sender, StartupEventArgs e)
        {
        }
    }
}
