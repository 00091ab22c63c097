using System;
using System.Drawing;
using System.Windows.Forms;

namespace ConvertImagesToVideo4dots
{
    /// <summary>
    /// Base of the editor's effect dialogs. A dialog only says what it does (GetChanges, Apply);
    /// this class previews Apply on a copy of the editor's picture whenever one of the dialog's
    /// controls changes, and on OK hands the result to the editor. The rows and buttons come from
    /// EffectDialog.
    /// </summary>
    public abstract class IWorkForm : EffectDialog
    {
        /// <summary>
        /// True until the dialog's Load handlers have run.
        /// </summary>
        protected bool InLoading = true;

        protected abstract void GetChanges();

        protected abstract Bitmap Apply(Bitmap bmp);

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            InLoading = false;
            // Hooked after the dialog's own Load handler, so the values it sets there start no preview.
            HookChanges(Controls);
        }

        private void HookChanges(Control.ControlCollection controls)
        {
            foreach (Control c in controls)
            {
                if (c is TrackBar) ((TrackBar)c).ValueChanged += OnWorkChanged;
                else if (c is NumericUpDown) ((NumericUpDown)c).ValueChanged += OnWorkChanged;
                else if (c is ComboBox) ((ComboBox)c).SelectedIndexChanged += OnWorkChanged;
                else if (c is CheckBox) ((CheckBox)c).CheckedChanged += OnWorkChanged;
                else if (c is RadioButton) ((RadioButton)c).CheckedChanged += OnWorkChanged;
                HookChanges(c.Controls);
            }
        }

        /// <summary>
        /// Shows the dialog's result in the editor as its work picture; the picture itself stays.
        /// </summary>
        protected void OnWorkChanged(object sender, EventArgs e)
        {
            GetChanges();
            frmMain.Instance.MainImageArgs.WorkBmp = ApplyToCopy();
            frmImage.Instance.picMain.Invalidate();
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            frmMain.Instance.MainImageArgs.WorkBmp = null;
            if (DialogResult == DialogResult.OK)
            {
                GetChanges();
                // An edit of the editor's picture alone, so an undo leaves the other thumbnails.
                frmImage.Instance.LastAppliedToAll = false;
                frmMain.Instance.LoadNewImage(ApplyToCopy());
            }
            frmImage.Instance.picMain.Invalidate();
            base.OnFormClosed(e);
        }

        private Bitmap ApplyToCopy()
        {
            // Apply gets a copy, so the picture stays as it is whatever Apply does with its bitmap.
            Bitmap copy = (Bitmap)frmMain.Instance.MainImageArgs.Bmp.Clone();
            Bitmap result = Apply(copy);
            if (result != copy) copy.Dispose();
            return result;
        }
    }
}
