using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;

namespace ConvertImagesToVideo4dots
{
    /// <summary>
    /// The sound output: plays sound files through winmm's MCI, one alias per file.
    /// </summary>
    internal class MsgPlayEngine
    {
        /// <summary>
        /// The output AudioTest plays through, once it has played something; otherwise null.
        /// </summary>
        public static MsgPlayEngine Instance = null;

        [DllImport("winmm.dll", EntryPoint = "mciSendString", CharSet = CharSet.Ansi)]
        public static extern int mciSendString(string command, StringBuilder returnValue, int returnLength, IntPtr winHandle);

        private List<string> aliases = new List<string>();

        public void Open(string alias, string filepath)
        {
            mciSendString("open \"" + filepath + "\" type mpegvideo alias " + alias, null, 0, IntPtr.Zero);
            aliases.Add(alias);
        }

        public void Play(string alias, bool repeat)
        {
            mciSendString("play " + alias + (repeat ? " repeat" : ""), null, 0, IntPtr.Zero);
        }

        public void Pause()
        {
            foreach (string alias in aliases)
                mciSendString("pause " + alias, null, 0, IntPtr.Zero);
        }

        public void Resume()
        {
            foreach (string alias in aliases)
                mciSendString("resume " + alias, null, 0, IntPtr.Zero);
        }

        public bool IsPlaying()
        {
            StringBuilder mode = new StringBuilder(128);
            foreach (string alias in aliases)
            {
                mciSendString("status " + alias + " mode", mode, mode.Capacity, IntPtr.Zero);
                if (mode.ToString() == "playing")
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Stops and closes every file, so none stays open (the recording can then be written again).
        /// </summary>
        public void Stop()
        {
            foreach (string alias in aliases)
                mciSendString("close " + alias, null, 0, IntPtr.Zero);
            aliases.Clear();
        }
    }
}
