/*
 * A TextBox that asks the input panel service to activate when it gets focus and to deactivate
 * when it loses focus. On focus it also selects all the text, so typing replaces it. Any exception
 * in these steps is swallowed so that base focus handling still runs; if activation throws, the
 * text is not selected.
 */
using System;
using System.Windows.Forms;

namespace Flex.PriroNex.Mobile
{
    public class TextBoxWithInputActivation : TextBox
    {
        public TextBoxWithInputActivation()
        {}

        protected override void OnGotFocus(EventArgs e)
        {
            try
            {
                ServicesFactory.GetService<IInputPanelManager>().Activate();
                base.SelectAll();
            }
            catch{}
            base.OnGotFocus(e);
        }

        protected override void OnLostFocus(EventArgs e)
        {
            try
            {
                ServicesFactory.GetService<IInputPanelManager>().Deactivate();
            }
            catch{}
            base.OnLostFocus(e);
        }

    }
}
