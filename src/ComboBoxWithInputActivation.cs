/*
 * A combo box that, when ActivateInputPanelOnEnter is set, shows the on-screen input panel while
 * it has focus and hides it when focus leaves.
 */
using System;
using System.Windows.Forms;

namespace Flex.PriroNex.Mobile
{
    /// <summary>
    /// The ComboBox counterpart of TextBoxWithInputActivation.
    /// </summary>
    public class ComboBoxWithInputActivation : ComboBox
    {
        private bool _activateInputPanelOnEnter;

        public ComboBoxWithInputActivation()
        {}

        public bool ActivateInputPanelOnEnter
        {
            get { return _activateInputPanelOnEnter; }
            set { _activateInputPanelOnEnter = value; }
        }

        protected override void OnGotFocus(EventArgs e)
        {
            // A failure of the input panel service is swallowed, so the focus change and the base
            // event still go on.
            try
            {
                if (_activateInputPanelOnEnter)
                    ServicesFactory.GetService<IInputPanelManager>().Activate();
            }
            catch{}
            base.OnGotFocus(e);
        }

        protected override void OnLostFocus(EventArgs e)
        {
            try
            {
                if (_activateInputPanelOnEnter)
                    ServicesFactory.GetService<IInputPanelManager>().Deactivate();
            }
            catch{}
            base.OnLostFocus(e);
        }
    }
}
