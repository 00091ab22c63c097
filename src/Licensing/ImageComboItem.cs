/*
 * Pairs display text with an ImageList index for ImageComboBox. An index of -1, the default, means
 * text only, and ToString returns the text so the combo's fallback drawing still shows it.
 */
using System.Windows.Forms;


namespace Licensing
{
	internal class ImageComboItem
	{
		public ImageComboItem()
			: this("") {
		}

		public ImageComboItem(string text)
			: this(text, -1) {
		}
		
		public ImageComboItem(string text, int imageIndex) {
            _text = text;
			_imageIndex = imageIndex;
		}

        #region Properties
        private string _text = "";
        public string Text
		{
            get {
                return _text;
            }
            set {
                _text = value;
            }
        }

        private int _imageIndex = -1;
        public int ImageIndex
        {
            get {
                return _imageIndex;
            }
            set {
                _imageIndex = value;
            }
        }
		#endregion
		
		public override string ToString() {
			return this._text;
		}
	}

}
