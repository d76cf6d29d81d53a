/*
 * Decimal text box: the numeric box base calls GetFormatedValue to show a value in the money
 * format and GetValue to turn typed text back into a decimal.
 */
using System.Windows.Forms;
using System.ComponentModel;

namespace Flex.PriroNex.Mobile
{
    public class DecimalBox : NumericTextBox<decimal>
	{
		private System.ComponentModel.IContainer components = null;

		public DecimalBox() : 
            base()
		{
			InitializeComponent();
		}

        protected override string GetFormatedValue(decimal value)
        {
            return value.ToString(LocalConfigurations.MONEY_FORMAT);
        }

        protected override decimal GetValue(string fromText)
        {
            // decimal.Parse uses the current culture and throws on empty or non-numeric text.
            return decimal.Parse(fromText);
        }

        protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
        }
		#endregion
	}
}
