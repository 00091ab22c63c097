using System;
using System.Windows.Forms;
using VideoGenerator;
using System.Web;
using System.Diagnostics;
using ConvertImagesToVideo4dots;

namespace Licensing
{

    static class Launcher
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            Functions.SetSecurityProtocol();

            // On exit, stop the ffmpeg process and the wave output if either was started.
            // Otherwise they would keep running after the application ends.
            AppDomain.CurrentDomain.ProcessExit += (s, e) =>
            {
                var process = ffmpegAutostart.instance_process;

                if (process != null)
                    process.Kill();

                var waveOut = MsgPlayEngine.instance_waveOut;
                if (waveOut != null)
                    waveOut.Stop();
            };
            frmLanguage.SetLanguages();

            frmLanguage.SetLanguage();

            // A "/mailto:" first argument only opens a mail message, then exits before the license
            // check runs.
            if (args.Length > 0 && args[0].StartsWith("/mailto:"))
            {
                Process.Start("mailto:" + HttpUtility.UrlEncode(AppState.mirror));
                return;
            }

            AppState.args = args;
            LicenseManager.ValidateLicense();
        }
    }
}
