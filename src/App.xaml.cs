using System.Windows;

namespace EvmeTec
{
    /// <summary>
    /// App.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class App : Application
    {
        protected override void OnStartup(StartupEventArgs e)
        {

            // The base call raises the Startup event, so skipping it would silence Startup
            // handlers.
            base.OnStartup(e);
        }
    }
}
