/*
 * Hands out the toolbar, menu and button pictures by name. Every property looks up its own key in
 * the resource manager of FlagResources and casts the result to Bitmap. Nothing is cached here, so
 * each get repeats the lookup. ResourceManager.GetObject uses the current UI culture's resource
 * set and falls back to the neutral one, so a localised set could supply a different picture under
 * the same key.
 */
namespace Licensing {
    /// <summary>
    ///   The images of the toolbars, menus and buttons, read from the resources of ConvertImagesToVideo4dots.Properties.
    /// </summary>
    internal class ImageResources {

        /// <summary>
        /// The class owns no manager of its own: whatever FlagResources.ResourceManager contains is
        /// what every property below reads, so adding or renaming a picture happens in that
        /// resource set.
        /// </summary>
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                return global::Licensing.FlagResources.ResourceManager;
            }
        }

        /// <summary>
        /// The string is the resource key and must match it exactly. The compiler does not check
        /// it, so renaming the property leaves the key as it was.
        /// </summary>
        internal static System.Drawing.Bitmap add {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("add")));
            }
        }

        /// <summary>
        /// add1 is a separate key from add, not a second size or state of it; the digit is part of
        /// the name.
        /// </summary>
        internal static System.Drawing.Bitmap add1 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("add1")));
            }
        }

        internal static System.Drawing.Bitmap arrow_down_green1 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("arrow_down_green1")));
            }
        }

        internal static System.Drawing.Bitmap arrow_up_green1 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("arrow_up_green1")));
            }
        }

        internal static System.Drawing.Bitmap audio_waveform_16 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("audio_waveform_16")));
            }
        }

        /// <summary>
        /// Lookups are case-sensitive by default, so the lower-case boldhs and the mixed-case
        /// ItalicHS and Underline below each have to be kept exactly as they are in the resource
        /// set.
        /// </summary>
        internal static System.Drawing.Bitmap boldhs {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("boldhs")));
            }
        }

        internal static System.Drawing.Bitmap brush2 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("brush2")));
            }
        }

        /// <summary>
        /// If the key is missing from the resource set, GetObject returns null and the cast passes
        /// that null on, so the caller gets no picture rather than an exception.
        /// </summary>
        internal static System.Drawing.Bitmap cart_icon_b_24 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("cart_icon_b_24")));
            }
        }

        internal static System.Drawing.Bitmap check {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("check")));
            }
        }

        internal static System.Drawing.Bitmap copy {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("copy")));
            }
        }

        internal static System.Drawing.Bitmap delete {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("delete")));
            }
        }

        /// <summary>
        /// delete1 is looked up under its own key and may hold a different picture from delete.
        /// </summary>
        internal static System.Drawing.Bitmap delete1 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("delete1")));
            }
        }

        internal static System.Drawing.Bitmap document_new {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("document_new")));
            }
        }

        internal static System.Drawing.Bitmap earth {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("earth")));
            }
        }

        internal static System.Drawing.Bitmap edit {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("edit")));
            }
        }

        internal static System.Drawing.Bitmap exit {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("exit")));
            }
        }

        internal static System.Drawing.Bitmap exit1 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("exit1")));
            }
        }

        /// <summary>
        /// As with every property here, a resource stored under this key as something other than a
        /// Bitmap, such as an icon, makes the cast throw InvalidCastException.
        /// </summary>
        internal static System.Drawing.Bitmap facebook_24 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("facebook_24")));
            }
        }

        internal static System.Drawing.Bitmap flash {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("flash")));
            }
        }

        internal static System.Drawing.Bitmap flash1 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("flash1")));
            }
        }

        internal static System.Drawing.Bitmap folder {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("folder")));
            }
        }

        internal static System.Drawing.Bitmap folder_add {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("folder_add")));
            }
        }

        internal static System.Drawing.Bitmap googleplus_24 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("googleplus_24")));
            }
        }

        internal static System.Drawing.Bitmap help2 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("help2")));
            }
        }

        internal static System.Drawing.Bitmap import1 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("import1")));
            }
        }

        /// <summary>
        /// ItalicHS keeps its upper-case letters; a key written in lower case would not be found.
        /// </summary>
        internal static System.Drawing.Bitmap ItalicHS {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("ItalicHS")));
            }
        }

        internal static System.Drawing.Bitmap key1 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("key1")));
            }
        }

        internal static System.Drawing.Bitmap linkedin_24 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("linkedin_24")));
            }
        }

        internal static System.Drawing.Bitmap mail {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("mail")));
            }
        }

        internal static System.Drawing.Bitmap media_pause {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("media_pause")));
            }
        }

        /// <summary>
        /// Each get calls GetObject again, so code that reads this property in a loop or a timer
        /// repeats the lookup every time; keep the result if it is needed often.
        /// </summary>
        internal static System.Drawing.Bitmap media_play {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("media_play")));
            }
        }

        internal static System.Drawing.Bitmap media_stop {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("media_stop")));
            }
        }

        internal static System.Drawing.Bitmap nav_plain_blue {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("nav_plain_blue")));
            }
        }

        internal static System.Drawing.Bitmap preferences {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("preferences")));
            }
        }

        /// <summary>
        /// The _16 suffix is part of the key; the property does not resize the picture.
        /// </summary>
        internal static System.Drawing.Bitmap strikethrough_transp_16 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("strikethrough_transp_16")));
            }
        }

        internal static System.Drawing.Bitmap twitter_24 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("twitter_24")));
            }
        }

        /// <summary>
        /// Underline starts with a capital letter, unlike most keys here; the property name and the
        /// key string must change together.
        /// </summary>
        internal static System.Drawing.Bitmap Underline {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Underline")));
            }
        }
    }
}
