/*
 * A drop-down-only combo box that draws each item itself. When an item is an ImageComboItem with
 * an image index, it places that icon from its ImageList to the left of the item text.
 */
#region Using Directives

using System;
using System.Drawing;
using System.Windows.Forms;

#endregion

namespace Licensing
{
	internal class ImageComboBox : ComboBox
	{
        /// <summary>
        /// Initializes a new instance of the ImageComboBox class.
        /// </summary>
        public ImageComboBox() {
            // Fixed-height owner drawing makes OnDrawItem run for each item; DropDownList keeps
            // the text from being edited.
            DrawMode = DrawMode.OwnerDrawFixed;
            DropDownStyle = ComboBoxStyle.DropDownList;
        }
 
        private ImageList imageList = null;
        
		
		/// <summary>
        /// Sets the ImageCombo ImageList.
        /// </summary>
        public ImageList Images
        {
            get
            {
                return imageList;
            }
            set
            {
                imageList = value;
            }
        }

        protected override void OnDrawItem(DrawItemEventArgs ea) {
            ea.DrawBackground();
            ea.DrawFocusRectangle();

            // Images must be set before any item is drawn, because this line runs outside the try.
            int w = this.imageList.ImageSize.Width;
            Rectangle r = ea.Bounds;
            SolidBrush brush = new SolidBrush(ea.ForeColor);

            try {
                // The cast fails for items that are not ImageComboItem, and Items[-1] fails when
                // nothing is selected; both fall through to the catch.
                ImageComboItem item = (ImageComboItem)(Items[ea.Index]);
                if (item.ImageIndex != -1) {
                    // Text is shifted right by the image width so it starts beside the icon.
                    this.imageList.Draw(ea.Graphics, r.Left, r.Top, item.ImageIndex);
                    ea.Graphics.DrawString(item.Text, ea.Font, brush, r.Left + w, r.Top);
                } else {
                    ea.Graphics.DrawString(item.Text, ea.Font, brush, ea.Bounds.Left, ea.Bounds.Top);
                }
            } catch {
                // Index -1 means no item, so the combo's own Text is drawn.
                if (ea.Index != -1) {
                    ea.Graphics.DrawString(Items[ea.Index].ToString(), ea.Font, brush, ea.Bounds.Left, ea.Bounds.Top);
                } else {
                    ea.Graphics.DrawString(Text, ea.Font, brush, ea.Bounds.Left, ea.Bounds.Top);
                }
            }
            brush.Dispose();

            base.OnDrawItem(ea);
        }
	}
}
