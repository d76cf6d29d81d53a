using System.Drawing;
using System.Windows.Forms;

namespace Flex.PriroNex.Mobile
{
    /// <summary>
    /// Base of the program's forms and dialogs. Their controls are sized for the handheld's
    /// Tahoma 8, which they take from the form unless they set a font of their own.
    /// </summary>
    public class FormBase : Form
    {
        public FormBase()
        {
            Font = new Font("Tahoma", 8F);
        }
    }
}
