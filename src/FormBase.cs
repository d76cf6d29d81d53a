using System.Windows.Forms;

namespace Flex.PriroNex.Mobile
{
    /// <summary>
    /// Base of the program's forms and dialogs.
    /// </summary>
    public class FormBase : Form
    {
        public FormBase()
        {}
    }
}
