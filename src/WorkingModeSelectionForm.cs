/*
 * Full-screen form that closes as soon as the user picks online or offline. After that,
 * SelectedWorkingMode reports the choice by reading the online radio button. Offline is refused
 * with a message while no menu has been saved locally, and the form then stays open.
 */
using System;
using System.Windows.Forms;

namespace Flex.PriroNex.Mobile
{
	public class WorkingModeSelectionForm : FormBase
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.RadioButton rbtOnline;
		private System.Windows.Forms.RadioButton rbtOffline;
        private System.ComponentModel.IContainer components = null;

		public WorkingModeSelectionForm()
		{
			InitializeComponent();
		}

        public WorkingMode SelectedWorkingMode
        {
            get
            {
                // Anything other than online, including no selection at all, counts as offline.
                if (rbtOnline.Checked) return WorkingMode.OnLine;
                return WorkingMode.OffLine;
            }
        }

        /// <summary>
        /// Both radio buttons share this handler, so it closes the form on whichever event arrives,
        /// unless offline is checked while no local menu file exists.
        /// </summary>
        private void CheckedChangedHandler(object sender, EventArgs e)
        {
            if (rbtOffline.Checked && !LocalMenuPersister.IsMenuLocallySaved)
            {
                MessageBox.Show("Fisierul cu meniul nu a fost salvat in prealabil local. Intrati mai intai in modul de lucru On-line si salvati meniul local din optiunea Demo -> Salveaza meniul local");
                return;
            }

            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

		#region Component Designer generated code
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.rbtOnline = new System.Windows.Forms.RadioButton();
            this.rbtOffline = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(3, 39);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(159, 20);
            this.label1.Text = "Selectati modul de lucru";
            // 
            // rbtOnline
            // 
            this.rbtOnline.Location = new System.Drawing.Point(75, 86);
            this.rbtOnline.Name = "rbtOnline";
            this.rbtOnline.Size = new System.Drawing.Size(100, 20);
            this.rbtOnline.TabIndex = 1;
            this.rbtOnline.Text = "On-line";
            this.rbtOnline.CheckedChanged += new System.EventHandler(CheckedChangedHandler);
            // 
            // rbtOffline
            // 
            this.rbtOffline.Location = new System.Drawing.Point(75, 127);
            this.rbtOffline.Name = "rbtOffline";
            this.rbtOffline.Size = new System.Drawing.Size(100, 20);
            this.rbtOffline.TabIndex = 2;
            this.rbtOffline.Text = "Off-line";
            this.rbtOffline.CheckedChanged += new System.EventHandler(CheckedChangedHandler);
            // 
            // WorkingModeSelectionForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.ControlBox = false;
            this.Controls.Add(this.rbtOffline);
            this.Controls.Add(this.rbtOnline);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Location = new System.Drawing.Point(0, 0);
            this.MinimizeBox = false;
            this.Name = "WorkingModeSelectionForm";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.ResumeLayout(false);

        }
		#endregion
	}
}
