/*
 * A one-row editor for how many portions of an optional component are requested, with a minus
 * button, a label and a plus button. The buttons change NumberOfPortions directly on the object
 * passed in and then refresh the label. A positive count shows as "count x name" on an
 * info-colored background, and zero shows just the name on the normal control color. The
 * constructor needs a non-null object, because UpdateUI reads its count and component name
 * straight away.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace Flex.PriroNex.Mobile
{
	public class RequestedOptionalComponentEditor : UserControl
	{
		private ProductRequestedOptionalComponent _requestedOptionalComponent;
        private System.Windows.Forms.Button but;
        private System.Windows.Forms.Label lblOption;
        private System.Windows.Forms.Button butPlus;
        private System.ComponentModel.IContainer components = null;

        
        public RequestedOptionalComponentEditor(ProductRequestedOptionalComponent opt)
            : base()
        {
            this.InitializeComponent();
            _requestedOptionalComponent = opt;
            this.UpdateUI();

        }


        /// <summary>
        /// The setter replaces the object without calling UpdateUI, so the label keeps its old text
        /// until a button is pressed.
        /// </summary>
        public ProductRequestedOptionalComponent RequestedOptionalOption
        {
            get
            {
                return _requestedOptionalComponent;
            }

            set
            {
                _requestedOptionalComponent = value;
            }
        }

        private void butPlus_Click(object sender, EventArgs e)
        {
            // No upper limit is applied to the count here.
            RequestedOptionalOption.NumberOfPortions++;
            this.UpdateUI();


        }

        private void but_Click(object sender, EventArgs e)
        {
            // Zero is the floor, so this control never pushes the count below zero.
            if (RequestedOptionalOption.NumberOfPortions == 0)
                return;

            RequestedOptionalOption.NumberOfPortions--;
            this.UpdateUI();
        }

        private void UpdateUI()
        {
            if (RequestedOptionalOption.NumberOfPortions > 0)
            {
                // With 3 portions the label reads "3 x " followed by the component name. The "N0"
                // format prints a whole number with group separators, so 1200 becomes "1,200"
                // under English culture settings.
                lblOption.Text = RequestedOptionalOption.NumberOfPortions.ToString("N0") + " x " + RequestedOptionalOption.OptionalComponent.Name;
                this.lblOption.BackColor = System.Drawing.SystemColors.Info;
            }
            else
            {
                lblOption.Text = RequestedOptionalOption.OptionalComponent.Name;
                this.lblOption.BackColor = System.Drawing.SystemColors.Control;
            }

           
        }
        #region Component Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            if ( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.but = new System.Windows.Forms.Button();
            this.lblOption = new System.Windows.Forms.Label();
            this.butPlus = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // but
            // 
            this.but.Dock = System.Windows.Forms.DockStyle.Left;
            this.but.Location = new System.Drawing.Point(0, 0);
            this.but.Name = "but";
            this.but.Size = new System.Drawing.Size(22, 18);
            this.but.TabIndex = 0;
            this.but.Text = "-";
            this.but.Click += new System.EventHandler(this.but_Click);
            // 
            // lblOption
            // 
            this.lblOption.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblOption.Location = new System.Drawing.Point(22, 0);
            this.lblOption.Name = "lblOption";
            this.lblOption.Size = new System.Drawing.Size(178, 18);
            // 
            // butPlus
            // 
            this.butPlus.Dock = System.Windows.Forms.DockStyle.Right;
            this.butPlus.Location = new System.Drawing.Point(178, 0);
            this.butPlus.Name = "butPlus";
            this.butPlus.Size = new System.Drawing.Size(22, 18);
            this.butPlus.TabIndex = 2;
            this.butPlus.Text = "+";
            this.butPlus.Click += new System.EventHandler(this.butPlus_Click);
            // 
            // RequestedOptionalComponentEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.butPlus);
            this.Controls.Add(this.lblOption);
            this.Controls.Add(this.but);
            this.Name = "OptionWithQuantitySupportEditor";
            this.Size = new System.Drawing.Size(200, 18);
            this.ResumeLayout(false);

        }

        #endregion

  }
}
