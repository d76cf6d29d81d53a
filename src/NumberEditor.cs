/*
 * Builds a digit string on a touch keypad inside a read-only text box. Each digit button appends
 * its own caption, and the back button removes the last character. Each text change goes through
 * txtNumber_TextChanged, which enables the back button only while text exists and raises
 * NumberChanged.
 */
namespace Flex.PriroNex.Mobile
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class NumberEditor : UserControl
    {
        /// <summary>
        /// Backing delegate for NumberChanged; it stays null until something subscribes.
        /// </summary>
        private EventHandler _NumberChanged;
        private TextBox txtNumber;
        private SafeButton butEatOneNumber;
        private SafeButton butZero;
        private SafeButton butNine;
        private SafeButton butEight;
        private SafeButton butSeven;
        private SafeButton butSix;
        private SafeButton butFive;
        private SafeButton butFour;
        private SafeButton butThree;
        private SafeButton butTwo;
        private SafeButton butOne;
        private IContainer components = null;

        public NumberEditor()
        {
            this.InitializeComponent();
        }

        private void txtNumber_TextChanged(object sender, EventArgs e)
        {
            // This is rechecked on every change, so deleting the only digit disables the back
            // button.
            this.butEatOneNumber.Enabled = this.txtNumber.Text.Length > 0;
            this.OnNumberChanged();
        }

        private void butEatOneNumber_Click(object sender, EventArgs e)
        {
            if (this.txtNumber.Text.Length > 0)
            {
                // Drops the final character, so "123" becomes "12". Setting Text re-enters
                // txtNumber_TextChanged.
                this.txtNumber.Text = this.txtNumber.Text.Substring(0, this.txtNumber.Text.Length - 1);
            }
        }

        private void Number_Click(object sender, EventArgs e)
        {
            // The digit appended is the clicked button's caption, so each digit button's Text must
            // hold its digit. The sender must also be a Button or the cast throws.
            this.txtNumber.Text = this.txtNumber.Text + ((Button) sender).Text;
        }

        public event EventHandler NumberChanged
        {
            add { this._NumberChanged += value; }
            remove { this._NumberChanged -= value; }
        }

        protected virtual void OnNumberChanged()
        {
            // Raised only when there are subscribers.
            if (this._NumberChanged != null)
            {
                this._NumberChanged(this, EventArgs.Empty);
            }
        }

        public string Number
        {
            get { return this.txtNumber.Text; }
        }

        public void ClearNumber()
        {
            // Clearing non-empty text fires TextChanged, which disables the back button and raises
            // NumberChanged.
            this.txtNumber.Text = string.Empty;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.txtNumber = new TextBox();
            this.butEatOneNumber = new SafeButton();
            this.butZero = new SafeButton();
            this.butNine = new SafeButton();
            this.butEight = new SafeButton();
            this.butSeven = new SafeButton();
            this.butSix = new SafeButton();
            this.butFive = new SafeButton();
            this.butFour = new SafeButton();
            this.butThree = new SafeButton();
            this.butTwo = new SafeButton();
            this.butOne = new SafeButton();
            this.SuspendLayout();
            // 
            // txtNumber
            // 
            this.txtNumber.Font = new Font("Tahoma", 10F, FontStyle.Bold);
            this.txtNumber.Location = new Point(61, 4);
            this.txtNumber.Multiline = true;
            this.txtNumber.Name = "txtNumber";
            this.txtNumber.ReadOnly = true;
            this.txtNumber.Size = new Size(96, 34);
            this.txtNumber.TabIndex = 30;
            this.txtNumber.TextChanged += new EventHandler(this.txtNumber_TextChanged);
            // 
            // butEatOneNumber
            // 
            this.butEatOneNumber.Enabled = false;
            this.butEatOneNumber.Font = new Font("Tahoma", 10F, FontStyle.Bold);
            this.butEatOneNumber.Location = new Point(166, 3);
            this.butEatOneNumber.Name = "butEatOneNumber";
            this.butEatOneNumber.Size = new Size(40, 35);
            this.butEatOneNumber.TabIndex = 29;
            this.butEatOneNumber.Text = "<-";
            this.butEatOneNumber.Click += new EventHandler(this.butEatOneNumber_Click);
            // 
            // butZero
            // 
            this.butZero.Font = new Font("Tahoma", 10F, FontStyle.Bold);
            this.butZero.Location = new Point(2, 4);
            this.butZero.Name = "butZero";
            this.butZero.Size = new Size(40, 35);
            this.butZero.TabIndex = 26;
            this.butZero.Text = "0";
            this.butZero.Click += new EventHandler(this.Number_Click);
            // 
            // butNine
            // 
            this.butNine.Font = new Font("Tahoma", 10F, FontStyle.Bold);
            this.butNine.Location = new Point(120, 125);
            this.butNine.Name = "butNine";
            this.butNine.Size = new Size(40, 35);
            this.butNine.TabIndex = 25;
            this.butNine.Text = "9";
            this.butNine.Click += new EventHandler(this.Number_Click);
            // 
            // butEight
            // 
            this.butEight.Font = new Font("Tahoma", 10F, FontStyle.Bold);
            this.butEight.Location = new Point(61, 125);
            this.butEight.Name = "butEight";
            this.butEight.Size = new Size(40, 35);
            this.butEight.TabIndex = 24;
            this.butEight.Text = "8";
            this.butEight.Click += new EventHandler(this.Number_Click);
            // 
            // butSeven
            // 
            this.butSeven.Font = new Font("Tahoma", 10F, FontStyle.Bold);
            this.butSeven.Location = new Point(2, 125);
            this.butSeven.Name = "butSeven";
            this.butSeven.Size = new Size(40, 35);
            this.butSeven.TabIndex = 23;
            this.butSeven.Text = "7";
            this.butSeven.Click += new EventHandler(this.Number_Click);
            // 
            // butSix
            // 
            this.butSix.Font = new Font("Tahoma", 10F, FontStyle.Bold);
            this.butSix.Location = new Point(120, 84);
            this.butSix.Name = "butSix";
            this.butSix.Size = new Size(40, 35);
            this.butSix.TabIndex = 22;
            this.butSix.Text = "6";
            this.butSix.Click += new EventHandler(this.Number_Click);
            // 
            // butFive
            // 
            this.butFive.Font = new Font("Tahoma", 10F, FontStyle.Bold);
            this.butFive.Location = new Point(61, 84);
            this.butFive.Name = "butFive";
            this.butFive.Size = new Size(40, 35);
            this.butFive.TabIndex = 21;
            this.butFive.Text = "5";
            this.butFive.Click += new EventHandler(this.Number_Click);
            // 
            // butFour
            // 
            this.butFour.Font = new Font("Tahoma", 10F, FontStyle.Bold);
            this.butFour.Location = new Point(2, 84);
            this.butFour.Name = "butFour";
            this.butFour.Size = new Size(40, 35);
            this.butFour.TabIndex = 20;
            this.butFour.Text = "4";
            this.butFour.Click += new EventHandler(this.Number_Click);
            // 
            // butThree
            // 
            this.butThree.Font = new Font("Tahoma", 10F, FontStyle.Bold);
            this.butThree.Location = new Point(120, 44);
            this.butThree.Name = "butThree";
            this.butThree.Size = new Size(40, 35);
            this.butThree.TabIndex = 19;
            this.butThree.Text = "3";
            this.butThree.Click += new EventHandler(this.Number_Click);
            // 
            // butTwo
            // 
            this.butTwo.Font = new Font("Tahoma", 10F, FontStyle.Bold);
            this.butTwo.Location = new Point(61, 44);
            this.butTwo.Name = "butTwo";
            this.butTwo.Size = new Size(40, 35);
            this.butTwo.TabIndex = 18;
            this.butTwo.Text = "2";
            this.butTwo.Click += new EventHandler(this.Number_Click);
            // 
            // butOne
            // 
            this.butOne.Font = new Font("Tahoma", 10F, FontStyle.Bold);
            this.butOne.Location = new Point(2, 44);
            this.butOne.Name = "butOne";
            this.butOne.Size = new Size(40, 35);
            this.butOne.TabIndex = 17;
            this.butOne.Text = "1";
            this.butOne.Click += new EventHandler(this.Number_Click);
            // 
            // NumberEditor
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.Controls.Add(this.txtNumber);
            this.Controls.Add(this.butEatOneNumber);
            this.Controls.Add(this.butZero);
            this.Controls.Add(this.butNine);
            this.Controls.Add(this.butEight);
            this.Controls.Add(this.butSeven);
            this.Controls.Add(this.butSix);
            this.Controls.Add(this.butFive);
            this.Controls.Add(this.butFour);
            this.Controls.Add(this.butThree);
            this.Controls.Add(this.butTwo);
            this.Controls.Add(this.butOne);
            this.Name = "NumberEditor";
            this.Size = new Size(210, 164);
            this.ResumeLayout(false);
        }
    }
}
