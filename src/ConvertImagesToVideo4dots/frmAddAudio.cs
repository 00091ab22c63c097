/*
 * Edits one slide's audio. The constructor copies the tile's file path and delay into the public
 * controls, Browse can replace the path, and the caller reads txtAudioFilepath, chkDelay and
 * nudDelayAudio after OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Licensing;

namespace ConvertImagesToVideo4dots
{
    /// <summary>
    /// Picks the audio file a slide plays and how long after the slide starts it begins. Opens on
    /// the tile's current choice; the tile stores the result on OK.
    /// </summary>
    public class frmAddAudio : CustomForm
    {
        public TextBox txtAudioFilepath;
        public CheckBox chkDelay;
        public NumericUpDown nudDelayAudio;
        private Label lblAudioFile;
        private Label lblSeconds;
        private Button btnBrowse;
        private Button btnOK;
        private Button btnCancel;

        public frmAddAudio(ucVideoImage owner)
        {
            InitializeComponent();
            txtAudioFilepath.Text = owner.AudioFilepath;
            // The box is ticked only for a nonzero delay, but the delay is copied either way, so
            // it must lie within the up-down's range of 0 to 100000 set in InitializeComponent.
            chkDelay.Checked = owner.AudioDelay != 0;
            nudDelayAudio.Value = owner.AudioDelay;
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = AppState.OpenAudioFilter;
            ofd.FileName = txtAudioFilepath.Text;
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                txtAudioFilepath.Text = ofd.FileName;
            }
        }

        private void InitializeComponent()
        {
            this.lblAudioFile = new Label();
            this.txtAudioFilepath = new TextBox();
            this.btnBrowse = new Button();
            this.chkDelay = new CheckBox();
            this.nudDelayAudio = new NumericUpDown();
            this.lblSeconds = new Label();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.nudDelayAudio)).BeginInit();
            this.SuspendLayout();

            this.lblAudioFile.Location = new Point(12, 12);
            this.lblAudioFile.AutoSize = true;
            this.lblAudioFile.Text = StringDecoder.Translate("Audio file") + ":";

            this.txtAudioFilepath.Location = new Point(12, 32);
            this.txtAudioFilepath.Size = new Size(330, 20);

            this.btnBrowse.Location = new Point(348, 31);
            this.btnBrowse.Size = new Size(30, 22);
            this.btnBrowse.Text = "...";
            this.btnBrowse.Click += new EventHandler(this.btnBrowse_Click);

            this.chkDelay.Location = new Point(12, 64);
            this.chkDelay.AutoSize = true;
            this.chkDelay.Text = StringDecoder.Translate("Delay audio by");

            this.nudDelayAudio.Location = new Point(160, 63);
            this.nudDelayAudio.Size = new Size(70, 20);
            this.nudDelayAudio.DecimalPlaces = 1;
            this.nudDelayAudio.Increment = 0.5m;
            this.nudDelayAudio.Maximum = 100000m;

            this.lblSeconds.Location = new Point(236, 66);
            this.lblSeconds.AutoSize = true;
            this.lblSeconds.Text = StringDecoder.Translate("seconds");

            this.btnOK.Location = new Point(202, 100);
            this.btnOK.Size = new Size(85, 25);
            this.btnOK.Text = StringDecoder.Translate("OK");
            this.btnOK.DialogResult = DialogResult.OK;

            this.btnCancel.Location = new Point(293, 100);
            this.btnCancel.Size = new Size(85, 25);
            this.btnCancel.Text = StringDecoder.Translate("Cancel");
            this.btnCancel.DialogResult = DialogResult.Cancel;

            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(390, 137);
            this.Controls.Add(this.lblAudioFile);
            this.Controls.Add(this.txtAudioFilepath);
            this.Controls.Add(this.btnBrowse);
            this.Controls.Add(this.chkDelay);
            this.Controls.Add(this.nudDelayAudio);
            this.Controls.Add(this.lblSeconds);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = StringDecoder.Translate("Slide audio");
            ((System.ComponentModel.ISupportInitialize)(this.nudDelayAudio)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
