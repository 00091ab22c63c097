using System.Diagnostics;
using ConvertImagesToVideo4dots;

namespace VideoGenerator
{
    public static class ffmpegAutostart
    {
        /// <summary>
        /// The encoder process the main window runs, while it runs; otherwise null.
        /// </summary>
        public static Process instance_process
        {
            get
            {
                try
                {
                    Process process = frmMain.Instance.psFFMpeg;
                    return process.HasExited ? null : process;
                }
                catch
                {
                    // No main window, no process yet, or a process already closed.
                    return null;
                }
            }
        }
    }
}
