using Microsoft.WindowsCE.Forms;

namespace Flex.PriroNex.Mobile
{
    /// <summary>
    /// Shows and hides the device's soft input panel.
    /// </summary>
    public class MobileInputPanelManager : IInputPanelManager
    {
        private InputPanel _inputPanel = new InputPanel();

        public MobileInputPanelManager()
        {}

        public void Activate()
        {
            _inputPanel.Enabled = true;
        }

        public void Deactivate()
        {
            _inputPanel.Enabled = false;
        }
    }
}
