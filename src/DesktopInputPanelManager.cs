/*
 * An IInputPanelManager whose Activate and Deactivate do nothing, so focus handlers can call them
 * freely.
 */
namespace Flex.PriroNex.Mobile
{
    public class DesktopInputPanelManager : IInputPanelManager
    {

        #region IInputPanelManager Members

        public void Activate()
        {
        }

        public void Deactivate()
        {
        }

        #endregion

    }
}
