/*
 * Collects the names of audio input devices through winmm. The constructor asks for the device
 * count, fills a WaveInCaps for each device id and stores the trimmed product name. Count and the
 * indexer then read that snapshot, which is not refreshed later.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace Licensing
{
    internal class WaveInDevices
    {
        [DllImport("winmm.dll", EntryPoint = "waveInGetNumDevs")]
        public static extern int WaveInGetNumDevs();

        [DllImport("winmm.dll", EntryPoint = "waveInGetDevCaps")]
        public static extern int WaveInGetDevCaps(int deviceId, ref WaveInCaps caps, int size);

        private ArrayList devices = new ArrayList();

        public WaveInDevices()
        {
            // A count of zero or less leaves the list empty.
            int deviceCount = WaveInGetNumDevs();
            if (deviceCount > 0)
            {
                for (int i = 0; i < deviceCount; i++)
                {
                    WaveInCaps caps = new WaveInCaps();
                    WaveInGetDevCaps(i, ref caps, Marshal.SizeOf(typeof(WaveInCaps)));
                    string name = new string(caps.ProductName);
                    // Keeps the text before the first NUL in the 32-character buffer, then trims
                    // whitespace. If the buffer has no NUL, IndexOf returns -1 and Remove throws
                    // ArgumentOutOfRangeException.
                    devices.Add(name.Remove(name.IndexOf('\0')).Trim());
                }
            }
        }

        public int Count
        {
            get
            {
                return devices.Count;
            }
        }

        public string this[int index]
        {
            get
            {
                // Index i is the name of device id i, in the order the devices were queried; an
                // index outside 0 to Count-1 throws.
                return (string)devices[index];
            }
        }

        /// <summary>
        /// The sequential layout, Pack 4 and the fixed 32-element name array set the size passed to
        /// waveInGetDevCaps, so the field order and sizes must stay as they are.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 4)]
        public struct WaveInCaps
        {
            public short ManufacturerId;
            public short ProductId;
            public int DriverVersion;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
            public char[] ProductName;
            public uint Formats;
            public short Channels;
            public short Reserved;
        }
    }
}
