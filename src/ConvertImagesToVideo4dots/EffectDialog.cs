using System.Drawing;
using System.Windows.Forms;

namespace ConvertImagesToVideo4dots
{
    /// <summary>
    /// Base of the editor's effect dialogs: the rows, buttons and form settings they share. A dialog
    /// that previews its effect derives from IWorkForm; one after which the editor filters the
    /// picture itself derives from this class directly.
    /// </summary>
    public class EffectDialog : Form
    {
        // The layout the effect dialogs share: a caption at x 12, the control at x 100, a TrackBar's
        // value at x 370, and the OK and Cancel buttons below the rows.

        /// <summary>
        /// Adds the dialog's first row: a caption and a drop-down list of the items, with the item at
        /// selectedIndex chosen when the dialog loads.
        /// </summary>
        protected ComboBox AddComboBoxRow(string caption, int selectedIndex, params object[] items)
        {
            Controls.Add(new Label { Text = caption, Location = new Point(12, 18), AutoSize = true });
            ComboBox cmb = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(100, 15), Size = new Size(120, 24) };
            cmb.Items.AddRange(items);
            Controls.Add(cmb);
            Load += delegate { cmb.SelectedIndex = selectedIndex; };
            return cmb;
        }

        /// <summary>
        /// Adds ticked R, G and B check boxes to the first row, right of its drop-down list.
        /// </summary>
        protected void AddChannelCheckBoxes(out CheckBox chkR, out CheckBox chkG, out CheckBox chkB)
        {
            chkR = AddCheckBox("R", new Point(240, 17));
            chkG = AddCheckBox("G", new Point(290, 17));
            chkB = AddCheckBox("B", new Point(340, 17));
        }

        private CheckBox AddCheckBox(string text, Point location)
        {
            CheckBox chk = new CheckBox { Text = text, Location = location, AutoSize = true, Checked = true };
            Controls.Add(chk);
            return chk;
        }

        /// <summary>
        /// Adds a row whose TrackBar's top is at y (see the other overload).
        /// </summary>
        protected TrackBar AddTrackBarRow(string caption, int y, int min, int max, int value, out Label lblValue)
        {
            return AddTrackBarRow(caption, new Point(12, y + 6), new Point(100, y), 260, 370, min, max, value, out lblValue);
        }

        /// <summary>
        /// Adds a row of a caption, a TrackBar from min to max set at value, and a label, level with
        /// the caption, that shows the value.
        /// </summary>
        protected TrackBar AddTrackBarRow(string caption, Point captionAt, Point trackAt, int trackWidth, int valueLeft, int min, int max, int value, out Label lblValue)
        {
            Controls.Add(new Label { Text = caption, Location = captionAt, AutoSize = true });
            TrackBar trc = new TrackBar { Location = trackAt, Width = trackWidth, Minimum = min, Maximum = max, Value = value, TickStyle = TickStyle.None };
            lblValue = new Label { Text = value.ToString(), Location = new Point(valueLeft, captionAt.Y), AutoSize = true };
            Controls.Add(trc);
            Controls.Add(lblValue);
            return trc;
        }

        /// <summary>
        /// Adds the OK and Cancel buttons at y (see the other overload).
        /// </summary>
        protected void AddOkCancel(int y, out Button btnOK, out Button btnCancel)
        {
            AddOkCancel(new Rectangle(100, y, 120, 29), 240, out btnOK, out btnCancel);
        }

        /// <summary>
        /// Adds the OK button at ok and a Cancel button of its size beside it at cancelLeft. Each sets
        /// the DialogResult, which ends a modal dialog; a modeless one is closed as well.
        /// </summary>
        protected void AddOkCancel(Rectangle ok, int cancelLeft, out Button btnOK, out Button btnCancel)
        {
            btnOK = AddButton("OK", ok, DialogResult.OK);
            btnCancel = AddButton("Cancel", new Rectangle(cancelLeft, ok.Y, ok.Width, ok.Height), DialogResult.Cancel);
        }

        private Button AddButton(string text, Rectangle bounds, DialogResult result)
        {
            Button btn = new Button { Text = text, Bounds = bounds };
            btn.Click += delegate
            {
                DialogResult = result;
                if (!Modal) Close();
            };
            Controls.Add(btn);
            return btn;
        }

        /// <summary>
        /// The modal dialogs' settings: 420 wide, no maximise or minimise box, centred on the editor.
        /// </summary>
        protected void SetUpDialog(string text, int clientHeight)
        {
            ClientSize = new Size(420, clientHeight);
            MaximizeBox = false;
            MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = text;
        }

        /// <summary>
        /// The modeless dialogs' settings: a tool window centred on the editor.
        /// </summary>
        protected void SetUpToolWindow(string text, Size clientSize)
        {
            Text = text;
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = clientSize;
        }
    }
}
