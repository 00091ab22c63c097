/*
 * Window that shows a running video creation. Its constructor stores itself in Instance, which is
 * how other code reaches the window. Pause and Stop only change flags on frmMain.Instance. The
 * timer shows the time elapsed since the form was created. The timer is not started here; whoever
 * shows the form has to enable timTime.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Licensing;

namespace ConvertImagesToVideo4dots
{
    /// <summary>
    /// Shows the progress of a video creation: the bar, the output file, the elapsed time, and stop / pause.
    /// </summary>
    public class frmProgress : CustomForm
    {
        public static frmProgress Instance = null;

        public ProgressBar progressBar1;
        public Timer timTime;
        public Label lblOutputFile;
        public Label lblJoinNumber;
        private Label lblTime;
        private Button btnPause;
        private Button btnStop;
        /// <summary>
        /// Taken when the form is constructed, not when the timer starts.
        /// </summary>
        private DateTime startTime = DateTime.Now;
        private System.ComponentModel.IContainer components = null;

        public frmProgress()
        {
            InitializeComponent();
            Instance = this;
        }

        private void timTime_Tick(object sender, EventArgs e)
        {
            TimeSpan elapsed = DateTime.Now - startTime;
            // Using TotalHours keeps the count going past a day, for example 25:03:07, instead of
            // starting again at 00.
            lblTime.Text = ((int)elapsed.TotalHours).ToString("00") + ":" + elapsed.Minutes.ToString("00") + ":" + elapsed.Seconds.ToString("00");
        }

        private void btnPause_Click(object sender, EventArgs e)
        {
            frmMain.Instance.OperationPaused = !frmMain.Instance.OperationPaused;
            btnPause.Text = StringDecoder.Translate(frmMain.Instance.OperationPaused ? "Resume" : "Pause");
        }

        private void btnStop_Click(object sender, EventArgs e)
        {
            frmMain.Instance.OperationStopped = true;
            // Stopping also clears the pause flag, so the state reads stopped and not paused.
            frmMain.Instance.OperationPaused = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.progressBar1 = new ProgressBar();
            this.timTime = new Timer(this.components);
            this.lblOutputFile = new Label();
            this.lblJoinNumber = new Label();
            this.lblTime = new Label();
            this.btnPause = new Button();
            this.btnStop = new Button();
            this.SuspendLayout();

            this.lblOutputFile.Location = new Point(12, 12);
            this.lblOutputFile.Size = new Size(300, 20);
            this.lblJoinNumber.Location = new Point(320, 12);
            this.lblJoinNumber.Size = new Size(60, 20);
            this.progressBar1.Location = new Point(12, 40);
            this.progressBar1.Size = new Size(368, 23);
            this.lblTime.Location = new Point(12, 76);
            this.lblTime.Size = new Size(100, 20);
            this.lblTime.Text = "00:00:00";

            this.btnPause.Location = new Point(200, 72);
            this.btnPause.Size = new Size(85, 25);
            this.btnPause.Text = StringDecoder.Translate("Pause");
            this.btnPause.Click += new EventHandler(this.btnPause_Click);
            this.btnStop.Location = new Point(295, 72);
            this.btnStop.Size = new Size(85, 25);
            this.btnStop.Text = StringDecoder.Translate("Stop");
            this.btnStop.Click += new EventHandler(this.btnStop_Click);

            this.timTime.Interval = 1000;
            this.timTime.Tick += new EventHandler(this.timTime_Tick);

            this.ClientSize = new Size(392, 108);
            this.Controls.Add(this.lblOutputFile);
            this.Controls.Add(this.lblJoinNumber);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.lblTime);
            this.Controls.Add(this.btnPause);
            this.Controls.Add(this.btnStop);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = StringDecoder.Translate("Creating video");
            this.ResumeLayout(false);
        }
    }
}
