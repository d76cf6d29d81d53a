/*
 * A small borderless, always-on-top panel shown while a network connection is being made.
 * ShowAndStartAnimation and HideAndStopAnimation pair showing with the 500 ms timer that cycles
 * the dots after the label text. The panel can be dragged by the pointer. Its close button asks
 * the network connection manager to hide the wait display rather than hiding the form itself.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace Flex.PriroNex.Mobile
{
    public class WaitForNetworkConnectionForm : Form
    {
        #region Private attributes

        private int _currentProgress = 0;
        #endregion

        #region Constructors

        public WaitForNetworkConnectionForm()
        {
            InitializeComponent();
        }

        #endregion

        #region Event Handlers

        private void WaitForm_Paint(object sender, PaintEventArgs e)
        {
            Pen pen = new Pen(Color.Black, 4f);
            try
            {
                Rectangle rect = ClientRectangle;
                // Insetting by 3 pixels keeps the 4-pixel pen's stroke inside the client area,
                // which has no border of its own.
                rect.Inflate(-3, -3);

                e.Graphics.DrawRectangle(pen, rect);
            }
            finally
            {
                pen.Dispose();
            }
        }
        #endregion
        #region Public methods

        public void ShowAndStartAnimation()
        {
            Show();
            timer1.Enabled = true;
        }
        public void HideAndStopAnimation()
        {
            timer1.Enabled = false;
            Hide();
        }
        #endregion

        private void timer1_Tick(object sender, EventArgs e)
        {
            DisplayProgress();
            // The counter cycles 0, 1, 2, 3, 0, so successive ticks show no dots, then one, two
            // and three; one full cycle takes 2 seconds.
            if (_currentProgress == 3) _currentProgress = 0;
            else _currentProgress++;
        }

        private void DisplayProgress()
        {
            label1.Text = "Se conecteaza" + new string('.', _currentProgress);
        }

        #region Designer code
        private Label label1;
        private Timer timer1;
        private IContainer components = null;
        private Button butHide;
        /// <summary>
        /// Pointer position in client coordinates at the last MouseDown, used as the drag anchor.
        /// </summary>
        private Point mouseDownPos;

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

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer();
            this.butHide = new System.Windows.Forms.Button();
            this.SuspendLayout();
            //
            // label1
            //
            this.label1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label1.Location = new System.Drawing.Point(14, 25);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(162, 20);
            this.label1.Text = "Se conecteaza";
            //
            // timer1
            //
            this.timer1.Interval = 500;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // butHide
            // 
            this.butHide.BackColor = System.Drawing.SystemColors.Info;
            this.butHide.Location = new System.Drawing.Point(164, 1);
            this.butHide.Name = "butHide";
            this.butHide.Size = new System.Drawing.Size(15, 16);
            this.butHide.TabIndex = 1;
            this.butHide.Text = "x";
            this.butHide.Click += new System.EventHandler(this.butHide_Click);
            // 
            // WaitForNetworkConnectionForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.SystemColors.Info;
            this.ClientSize = new System.Drawing.Size(180, 67);
            this.ControlBox = false;
            this.Controls.Add(this.butHide);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MinimizeBox = false;
            this.Name = "WaitForNetworkConnectionForm";
            this.TopMost = true;
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.WaitForm_Paint);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.WaitForNetworkConnectionForm_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.WaitForNetworkConnectionForm_MouseMove);
            this.ResumeLayout(false);

        }

        private void WaitForNetworkConnectionForm_MouseDown(object sender, MouseEventArgs e)
        {
            mouseDownPos = new Point(e.X, e.Y);
        }

        private void WaitForNetworkConnectionForm_MouseMove(object sender, MouseEventArgs e)
        {
            // Moves the form by the pointer's offset from the anchor: pressed at (10,10) and moved
            // to (15,12), the form shifts 5 right and 2 down, which puts the anchor back under the
            // pointer.
            Location = new Point(Location.X + (e.X - mouseDownPos.X), Location.Y + (e.Y - mouseDownPos.Y));
        }

        #endregion

        private void butHide_Click(object sender, EventArgs e)
        {
            // Hiding goes through the connection manager so that it also decides what happens to
            // the wait display, not just this form.
            ServicesFactory.GetService<INetworkConnectionManager>().HideWait();
        }
    }
}
