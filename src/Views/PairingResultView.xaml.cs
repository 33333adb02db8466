/*
 * Shows the outcome of a pairing attempt from an integer result code. A positive code shows the
 * success text and disables Back. Zero or a negative code shows a warning icon, a failure heading
 * and, for 0, -1 or -2, a matching message, and relabels Close as Retry. On failure, Close reopens
 * PairingView at the stored start step. Back returns to MainView.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using EvmeTec.Resx;

namespace EvmeTec.Views
{
    /// <summary>
    /// PairingResultView.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class PairingResultView : Window
    {
        /// <summary>
        /// Result code: above 0 means success. For any other negative value, such as -5, the
        /// failure heading is shown and the message keeps whatever text the XAML gives it.
        /// </summary>
        private int _resultNum;
        /// <summary>
        /// Used only on retry, where it is passed unchanged to the new PairingView.
        /// </summary>
        private int _pairingStartStepNum;


        public PairingResultView(int resultNum, int pairingStartStepNum)
        {
            InitializeComponent();

            Title = String.Format(StrResource.utility, StrResource.title);

            _resultNum = resultNum;
            _pairingStartStepNum = pairingStartStepNum;

            if (_resultNum > 0)
            {
                PairingSuccess();
            }
            else
            {
                PairingFailed();
            }
        }

        private void PairingSuccess()
        {
            lb_success.Content = StrResource.success;
            tb_message.Text = StrResource.congratulationmessage;

            // With Back disabled, the only way on after a success is Close.
            btn_Back.IsEnabled = false;
        }

        private void PairingFailed()
        {
            image_dev.Source = new BitmapImage(new Uri("/Images/ExclamationCircle.png", UriKind.Relative));
            lb_success.Content = StrResource.pairfail;
            lb_success.Tag = 0;

            if (_resultNum == 0)
            {
                tb_message.Text = StrResource.strpairretry;
            }
            else if (_resultNum == -1)
            {
                tb_message.Text = StrResource.checkdongle;
            }
            else if (_resultNum == -2)
            {
                tb_message.Text = StrResource.checkmouse;
            }

            // Btn_Close_Click repeats the _resultNum > 0 test, so this relabelled button reopens
            // pairing instead of just closing.
            btn_Close.Content = StrResource.retry;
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

        private void Btn_Back_Click(object sender, RoutedEventArgs e)
        {
            // The new MainView is shown before this window closes.
            MainView mainView = new MainView();
            mainView.Show();

            this.Close();
        }

        private void Btn_Close_Click(object sender, RoutedEventArgs e)
        {
            // For example, a result of 1 only closes, while -1 opens
            // PairingView(_pairingStartStepNum) and then closes this window.
            if (_resultNum > 0)
            {
                this.Close();
            }
            else
            {
                PairingView pairingView = new PairingView(_pairingStartStepNum);
                pairingView.Show();
                this.Close();
            }
        }

        /// <summary>
        /// Must be attached only to a Control, since a null cast result would throw on ActualWidth.
        /// For example, a width of 1250 sets the font to 40, and nothing here ever shrinks it back.
        /// </summary>
        private void lb_CurrentTitle_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            Control control = sender as Control;

            if (control.ActualWidth > 1200)
            {
                control.FontSize = 40;
            }
        }
    }
}
