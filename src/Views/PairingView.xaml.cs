/*
 * Runs a two-step pairing window: step 1 asks for the dongle to be plugged in, and step 2 asks for
 * the mouse to be connected. Pressing Next on step 2 starts a background worker. The worker checks
 * for the dongle and the mouse through the shared Common._device, then writes a freshly generated
 * pairing payload to the device. The worker's numeric result and the step the window opened on are
 * passed to PairingResultView, and this window then closes.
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
    /// PairingView.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class PairingView : Window
    {
        /// <summary>
        /// Device I/O runs on this worker so the UI thread stays free; its handlers are attached in
        /// Window_Loaded.
        /// </summary>
        private BackgroundWorker _pairingWorker = new BackgroundWorker();
        private int _stepNum;
        /// <summary>
        /// Fixed at construction, unlike _stepNum, which changes as the user moves between steps.
        /// </summary>
        private int _pairingStartStepNum;


        public PairingView(int stepNum)
        {
            InitializeComponent();

            Title = String.Format(StrResource.utility, StrResource.title);

            _pairingStartStepNum = stepNum;
            ShowStep(stepNum);
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Both handlers must be attached before RunWorkerAsync is called from Btn_Next_Click.
            _pairingWorker.DoWork += PairingWorker_DoWork;
            _pairingWorker.RunWorkerCompleted += PairingWorker_RunWorkerCompleted;
        }

        private void ShowStep(int stepNum)
        {
            _stepNum = stepNum;

            // Any value other than 1 falls through to the step 2 screen.
            if (_stepNum == 1)
            {
                lb_Step.Content = StrResource.step1;
                lb_Description.Content = StrResource.pulgdongle;
                btn_Next.Content = StrResource.next;
            }
            else
            {
                lb_Step.Content = StrResource.step2;
                lb_Description.Content = StrResource.connmouse;
                btn_Next.Content = StrResource.pair;
            }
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
        /// DragMove lets the window be dragged by clicking anywhere on it; any exception it throws
        /// is ignored.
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

        /// <summary>
        /// Result codes are -1 when no dongle is found, -2 when no mouse is found, 1 when the write
        /// succeeds and 0 when it fails. The dongle is checked first, so -1 is reported when both
        /// are missing.
        /// </summary>
        private void PairingWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            if (!Common._device.FindDongle())
            {
                e.Result = -1;
            }
            else if (!Common._device.FindMouse())
            {
                e.Result = -2;
            }
            else
            {
                // The UNIAAs already stored on the device are passed in so the new payload's UNIAA
                // can be kept apart from them.
                byte[] payload = PairingHelper.GenerateUniaaSkdLtkIvPayload(Common._device.GetUniaaList());
                e.Result = Common._device.WritePairingData(payload) ? 1 : 0;
            }
        }

        private void PairingWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Runs back on the UI thread, so it can open the result window; e.Result always holds
            // one of the four int codes.
            PairingResultView pairingResultView = new PairingResultView((int)e.Result, _pairingStartStepNum);
            pairingResultView.Show();

            this.Close();
        }

        private void Btn_Back_Click(object sender, RoutedEventArgs e)
        {
            // On step 2, Back returns to step 1 in this same window; on step 1, it replaces this
            // window with a new MainView.
            if (_stepNum == 2)
            {
                ShowStep(1);
            }
            else
            {
                MainView mainView = new MainView();
                mainView.Show();

                this.Close();
            }
        }

        private void Btn_Close_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void Btn_Next_Click(object sender, RoutedEventArgs e)
        {
            if (_stepNum == 1)
            {
                ShowStep(2);
            }
            else if (!_pairingWorker.IsBusy)
            {
                _pairingWorker.RunWorkerAsync();
            }
        }
    }
}
