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
        /// <summary>
        /// One font for all forms, never finalized: a form that is let go without being disposed
        /// lays out its text boxes when Mono finalizes it, and a font of its own might already be gone.
        /// </summary>
        private static readonly Font TahomaFont = new Font("Tahoma", 8F);

        public FormBase()
        {
            Font = TahomaFont;
        }
    }
}
