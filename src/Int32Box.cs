using System;
using System.ComponentModel;

namespace Flex.PriroNex.Mobile
{
    public class Int32Box:NumericTextBox<int>
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public Int32Box()
            : base()
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();
        }
        
        protected override string GetFormatedValue(int value)
        {
            // The plain ToString has no group separators, so the result parses back through
            // GetValue.
            return value.ToString();
        }

        protected override int GetValue(string fromText)
        {
            // Parses with the current culture. Empty or non-numeric text throws FormatException,
            // and values outside the Int32 range throw OverflowException.
            return Int32.Parse(fromText);

        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
        }
        #endregion
    }
}
