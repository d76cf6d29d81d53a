namespace Flex.PriroNex.Mobile
{
    partial class TransactionClosingMethodSelector_SingleBillNoteUseCase
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.butCancel = new SafeButton();
            this.pnlClosingMethods = new System.Windows.Forms.Panel();
            this.safeButton5 = new SafeButton();
            this.safeButton6 = new SafeButton();
            this.safeButton3 = new SafeButton();
            this.safeButton4 = new SafeButton();
            this.safeButton2 = new SafeButton();
            this.safeButton1 = new SafeButton();
            this.panel1.SuspendLayout();
            this.pnlClosingMethods.SuspendLayout();
            this.SuspendLayout();
            //
            // panel1
            //
            this.panel1.Controls.Add(this.butCancel);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 259);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(240, 35);
            //
            // butCancel
            //
            this.butCancel.Location = new System.Drawing.Point(6, 8);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new System.Drawing.Size(72, 20);
            this.butCancel.TabIndex = 0;
            this.butCancel.Text = "Renunta";
            this.butCancel.Click += new System.EventHandler(this.butCancel_Click);
            //
            // pnlClosingMethods
            //
            this.pnlClosingMethods.Controls.Add(this.safeButton5);
            this.pnlClosingMethods.Controls.Add(this.safeButton6);
            this.pnlClosingMethods.Controls.Add(this.safeButton3);
            this.pnlClosingMethods.Controls.Add(this.safeButton4);
            this.pnlClosingMethods.Controls.Add(this.safeButton2);
            this.pnlClosingMethods.Controls.Add(this.safeButton1);
            this.pnlClosingMethods.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlClosingMethods.Location = new System.Drawing.Point(0, 0);
            this.pnlClosingMethods.Name = "pnlClosingMethods";
            this.pnlClosingMethods.Size = new System.Drawing.Size(240, 259);
            //
            // safeButton5
            //
            this.safeButton5.Location = new System.Drawing.Point(18, 197);
            this.safeButton5.Name = "safeButton5";
            this.safeButton5.Size = new System.Drawing.Size(196, 20);
            this.safeButton5.TabIndex = 5;
            this.safeButton5.Text = "safeButton5";
            this.safeButton5.Click += new System.EventHandler(this.safeButton1_Click);
            //
            // safeButton6
            //
            this.safeButton6.Location = new System.Drawing.Point(18, 160);
            this.safeButton6.Name = "safeButton6";
            this.safeButton6.Size = new System.Drawing.Size(196, 20);
            this.safeButton6.TabIndex = 4;
            this.safeButton6.Text = "safeButton6";
            this.safeButton6.Click += new System.EventHandler(this.safeButton1_Click);
            //
            // safeButton3
            //
            this.safeButton3.Location = new System.Drawing.Point(18, 124);
            this.safeButton3.Name = "safeButton3";
            this.safeButton3.Size = new System.Drawing.Size(196, 20);
            this.safeButton3.TabIndex = 3;
            this.safeButton3.Text = "safeButton3";
            this.safeButton3.Click += new System.EventHandler(this.safeButton1_Click);
            //
            // safeButton4
            //
            this.safeButton4.Location = new System.Drawing.Point(18, 87);
            this.safeButton4.Name = "safeButton4";
            this.safeButton4.Size = new System.Drawing.Size(196, 20);
            this.safeButton4.TabIndex = 2;
            this.safeButton4.Text = "safeButton4";
            this.safeButton4.Click += new System.EventHandler(this.safeButton1_Click);
            //
            // safeButton2
            //
            this.safeButton2.Location = new System.Drawing.Point(18, 50);
            this.safeButton2.Name = "safeButton2";
            this.safeButton2.Size = new System.Drawing.Size(196, 20);
            this.safeButton2.TabIndex = 1;
            this.safeButton2.Text = "safeButton2";
            this.safeButton2.Click += new System.EventHandler(this.safeButton1_Click);
            //
            // safeButton1
            //
            this.safeButton1.Location = new System.Drawing.Point(18, 13);
            this.safeButton1.Name = "safeButton1";
            this.safeButton1.Size = new System.Drawing.Size(196, 20);
            this.safeButton1.TabIndex = 0;
            this.safeButton1.Text = "safeButton1";
            this.safeButton1.Click += new System.EventHandler(this.safeButton1_Click);
            //
            // TransactionClosingMethodSelector_SingleBillNoteUseCase
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.Controls.Add(this.pnlClosingMethods);
            this.Controls.Add(this.panel1);
            this.MinimizeBox = false;
            this.Name = "TransactionClosingMethodSelector_SingleBillNoteUseCase";
            this.Text = "Inchidere nota";
            this.panel1.ResumeLayout(false);
            this.pnlClosingMethods.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.Panel panel1;
        private SafeButton butCancel;
        private System.Windows.Forms.Panel pnlClosingMethods;
        private SafeButton safeButton1;
        private SafeButton safeButton5;
        private SafeButton safeButton6;
        private SafeButton safeButton3;
        private SafeButton safeButton4;
        private SafeButton safeButton2;
    }
}
