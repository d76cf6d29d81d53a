/*
 * Watches the device's count of network connections. Start creates the wait form and subscribes to
 * changes of that count. After that, a count of zero shows a centered wait form, and a nonzero
 * count hides the form and raises Connected. Start must run before End, ShowWait or HideWait,
 * because they use the form and the state object it creates.
 */
using Microsoft.WindowsMobile.Status;
using System.Windows.Forms;
using System.Drawing;

namespace Flex.PriroNex.Mobile
{
    public class MobileNetworkConnectionManager : INetworkConnectionManager
    {
        private SystemState _networkState;
        private WaitForNetworkConnectionForm _waitForm;

        public void Start()
        {
            _waitForm = new WaitForNetworkConnectionForm();
           
            _networkState = new SystemState(SystemProperty.ConnectionsNetworkCount);
            _networkState.Changed += new ChangeEventHandler(netwokState_Changed);
        }

        public event ConnectedEventHandler Connected;

        /// <summary>
        /// Stops listening for network changes and lets go of the wait form; Start makes both
        /// again.
        /// </summary>
        public void End()
        {
            HideWait();
            // A new delegate for the same method still detaches the one added in Start, because
            // delegates compare equal by target and method.
            _networkState.Changed -= new ChangeEventHandler(netwokState_Changed);
            _waitForm.Dispose();
        }

        private void netwokState_Changed(object sender, ChangeEventArgs args)
        {
            // A missing event or value is handled the same as zero connections.
            if (args == null || args.NewValue == null || 0 == ((int)args.NewValue))
            {
                ShowWait();
                return;
            }

            HideWait();

            if(Connected != null)
            {
                // Pending window messages, such as the hide of the wait form, are processed before
                // subscribers run.
                Application.DoEvents();
                Application.DoEvents();
                Connected();
            }
        }

        public bool IsConnected
        {
            get
            {
                // Reads the current system value, not the last value seen by the change handler.
                return SystemState.ConnectionsNetworkCount > 0;
            }
        }

        public void ShowWait()
        {
            // A form that is already shown is only brought forward and keeps its position.
            if (_waitForm.Visible)
            {
                _waitForm.BringToFront();
                return;
            }

            // Centers the form in the working area: a 240-wide area and a 200-wide form give X =
            // 120 - 100 = 20.
            _waitForm.Location = new Point(Screen.PrimaryScreen.WorkingArea.Width / 2 - _waitForm.Width / 2,
                Screen.PrimaryScreen.WorkingArea.Height / 2 - _waitForm.Height / 2);

            _waitForm.ShowAndStartAnimation();
        }

        public void HideWait()
        {
            try
            {
                if (!_waitForm.Visible)
                    return;

                _waitForm.HideAndStopAnimation();
            }
            catch { }
        }
    }
}
