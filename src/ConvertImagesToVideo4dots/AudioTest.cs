using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using ConvertImagesToVideo4dots.Properties;
using Licensing;

namespace ConvertImagesToVideo4dots
{
    /// <summary>
    /// Recording and playback for frmNarrate: records from the chosen device through winmm's MCI
    /// (alias "recsound") while the background music and the slide audio play through
    /// MsgPlayEngine.Instance.
    /// </summary>
    internal static class AudioTest
    {
        public static string RecordingDevice = "";
        public static string RecordingFilepath = "";
        public static string RecordingFile = "";

        private static bool paused = false;
        private static Timer slideAudioTimer = null;
        private static List<int> slidesPlayed = new List<int>();

        private static void Send(string command)
        {
            MsgPlayEngine.mciSendString(command, null, 0, IntPtr.Zero);
        }

        private static MsgPlayEngine Output
        {
            get
            {
                if (MsgPlayEngine.Instance == null)
                    MsgPlayEngine.Instance = new MsgPlayEngine();
                return MsgPlayEngine.Instance;
            }
        }

        public static void RecordAudioStart()
        {
            Send("open new type waveaudio alias recsound");
            // The device ID is the position of the chosen name in the winmm list.
            WaveInDevices devices = new WaveInDevices();
            for (int n = 0; n < devices.Count; n++)
            {
                if (devices[n] == RecordingDevice)
                    Send("set recsound input " + n);
            }
            Send("record recsound");
            paused = false;
        }

        /// <summary>
        /// Ends the recording and writes what was recorded to filepath.
        /// </summary>
        public static void SaveRecording(string filepath)
        {
            Send("stop recsound");
            Send("save recsound \"" + filepath + "\"");
        }

        public static void RecordAudioClose()
        {
            Send("close recsound");
        }

        /// <summary>
        /// Stops and closes the recording device if it is still open.
        /// </summary>
        public static void RecordAudioStop()
        {
            Send("stop recsound");
            Send("close recsound");
        }

        /// <summary>
        /// Starts the background music and the slide audio (each at its slide's time on
        /// frmNarrate's stopwatch); after PauseAllMusic it resumes them and the recording.
        /// </summary>
        public static void PlayAllMusic()
        {
            if (paused)
            {
                Send("resume recsound");
                Output.Resume();
                paused = false;
                return;
            }
            if (Settings.Default.BackgroundMusic != string.Empty && File.Exists(Settings.Default.BackgroundMusic))
            {
                Output.Open("music", Settings.Default.BackgroundMusic);
                Output.Play("music", Settings.Default.LoopBackgroundMusic);
            }
            slidesPlayed.Clear();
            slideAudioTimer = new Timer();
            slideAudioTimer.Interval = 100;
            slideAudioTimer.Tick += new EventHandler(PlaySlideAudio);
            slideAudioTimer.Start();
        }

        private static void PlaySlideAudio(object sender, EventArgs e)
        {
            decimal elapsed = (decimal)frmNarrate.Instance.stopWatch.Elapsed.TotalSeconds;
            for (int n = 0; n < frmMain.Instance.fplVideoImages.Controls.Count && n < frmNarrate.Instance.slideTimes.Count; n++)
            {
                ucVideoImage uc = (ucVideoImage)frmMain.Instance.fplVideoImages.Controls[n];
                if (uc.AudioFilepath != string.Empty && !slidesPlayed.Contains(n) && elapsed >= frmNarrate.Instance.slideTimes[n] + uc.AudioDelay)
                {
                    slidesPlayed.Add(n);
                    Output.Open("slide" + n, uc.AudioFilepath);
                    Output.Play("slide" + n, false);
                }
            }
        }

        public static void PauseAllMusic()
        {
            Send("pause recsound");
            Output.Pause();
            paused = true;
        }

        public static void StopAllMusic()
        {
            if (slideAudioTimer != null)
                slideAudioTimer.Stop();
            Output.Stop();
        }

        public static void StopPlayback()
        {
            StopAllMusic();
        }

        /// <summary>
        /// Opens RecordingFile for playback.
        /// </summary>
        public static void OpenRecording()
        {
            Output.Open("recording", RecordingFile);
        }

        public static void PlayRecording()
        {
            Output.Play("recording", false);
        }

        public static bool IsMusicPlaying()
        {
            return Output.IsPlaying();
        }
    }
}
