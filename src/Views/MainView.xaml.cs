/*
 * Sets its title by formatting the utility string with the title string, and hands off to the
 * pairing screen. Pressing Next starts a BackgroundWorker that, off the UI thread, passes five
 * service-name strings to Common._device.StopSvc and then calls Common.CloseAnne. When the worker
 * finishes, the window opens PairingView at step 1 and closes itself. The close image, the Return
 * key on it and the Close button all just close the window, and pressing anywhere else on the
 * window drags it.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using EvmeTec.Resx;
using EvmeTec.Utility;

namespace EvmeTec.Views
{
    /// <summary>
    /// MainView.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class MainView : Window
    {
        /// <summary>
        /// One worker per window; the IsBusy check in Btn_Next_Click keeps repeated Next clicks
        /// from starting it a second time while it runs.
        /// </summary>
        private BackgroundWorker _closeIxtelinAppWorker = new BackgroundWorker();


        public MainView()
        {
            InitializeComponent();

            Title = String.Format(StrResource.utility, StrResource.title);
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Handlers are attached when the window loads, so they must be in place before Next
            // can start the worker.
            _closeIxtelinAppWorker.DoWork += CloseIxtelinAppWorker_DoWork;
            _closeIxtelinAppWorker.RunWorkerCompleted += CloseIxtelinAppWorker_RunWorkerCompleted;
        }

        private void Image_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.Close();
        }

        private void Image_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                this.Close();
            }
        }

        /// <summary>
        /// DragMove throws if the left button is no longer down when it runs, and that exception is
        /// discarded.
        /// </summary>
        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            try
            {
                DragMove();
            }
            catch (Exception)
            {
            }
        }

        protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonUp(e);
        }

        /// <summary>
        /// Runs on a thread-pool thread, so it touches no controls. If a call throws, the worker
        /// stores the exception in e.Error and the completed handler still runs.
        /// </summary>
        private void CloseIxtelinAppWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            Common._device.StopSvc("RzActionSvc");
            Common._device.StopSvc("Ixtelin Chroma SDK Server");
            Common._device.StopSvc("Ixtelin Chroma SDK Service");
            Common._device.StopSvc("Ixtelin Game Manager Service");
            Common._device.StopSvc("Ixtelin Synapse Service");
            Common.CloseAnne();
        }

        /// <summary>
        /// Raised on the UI thread because the worker was started from it, so creating and showing
        /// a window here is allowed.
        /// </summary>
        private void CloseIxtelinAppWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            PairingView pairingView = new PairingView(1);
            pairingView.Show();

            this.Close();
        }


        private void Btn_Close_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void Btn_Next_Click(object sender, RoutedEventArgs e)
        {
            if (!_closeIxtelinAppWorker.IsBusy)
            {
                _closeIxtelinAppWorker.RunWorkerAsync();
            }
        }
    }
}
