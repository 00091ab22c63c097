using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace ConvertImagesToVideo4dots
{
    /// <summary>
    /// What the whole program shares: its start arguments, paths and message boxes.
    /// </summary>
    public static class AppState
    {
        public static string[] args = new string[0];

        /// <summary>
        /// The address a "/mailto:" start argument writes to.
        /// </summary>
        public static string MailAddress = "";

        public static string Version = Application.ProductVersion;

        /// <summary>
        /// The folder the last video was written to.
        /// </summary>
        public static string CurrentFolder = "";

        /// <summary>
        /// The option lists of the output format dialog, beside the program.
        /// </summary>
        public static string DataPath = Path.Combine(Application.StartupPath, "data.xml");

        /// <summary>
        /// The output format profiles, beside the program.
        /// </summary>
        public static string ProfilesPath = Path.Combine(Application.StartupPath, "profiles.xml");

        public static string OpenImagesFilter = "Images (*.jpg;*.jpeg;*.png;*.bmp;*.gif;*.tif;*.tiff)|*.jpg;*.jpeg;*.png;*.bmp;*.gif;*.tif;*.tiff|All files (*.*)|*.*";

        /// <summary>
        /// The music and slide audio files the file dialogs offer.
        /// </summary>
        public static string OpenAudioFilter = "Audio files (*.mp3;*.wav;*.wma;*.ogg;*.m4a;*.aac;*.flac)|*.mp3;*.wav;*.wma;*.ogg;*.m4a;*.aac;*.flac|All files (*.*)|*.*";

        /// <summary>
        /// The pictures the image editor wrote.
        /// </summary>
        public static List<string> FileGenerationHelperFiles = new List<string>();

        /// <summary>
        /// Shown on the main window's thread, also when the video worker calls it.
        /// </summary>
        public static void ShowError(string message)
        {
            if (frmMain.Instance != null && frmMain.Instance.InvokeRequired)
            {
                frmMain.Instance.Invoke(new MethodInvoker(delegate { ShowError(message); }));
                return;
            }
            MessageBox.Show(message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static void ShowInfo(string message)
        {
            MessageBox.Show(message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static DialogResult AskQuestion(string text, string caption)
        {
            return MessageBox.Show(text, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }

        public static DialogResult ShowQuestionDialog(string text, string caption)
        {
            return AskQuestion(text, caption);
        }
    }
}
