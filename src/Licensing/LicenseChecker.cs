/*
 * Validates a license key file read from the common application data folder. Its contents are
 * Base64 decoded and TripleDES decrypted, then split into five fields. A string built from the
 * first field, a volume serial number from GetVolumeInformation and fixed text is encrypted and
 * Base64 encoded. The second field is decrypted repeatedly, and the two results are scored with
 * Levenshtein.iLD. When they differ, dates from the third and fourth fields decide whether the
 * process exits. Any failure inside ValidateLicense surfaces as one exception whose message comes
 * from the string table.
 */
using System;
using ConvertImagesToVideo4dots;
using ConvertImagesToVideo4dots.Properties;
using System.Text;
using System.Runtime.InteropServices;

using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Security.Cryptography;
using System.Web.UI;

namespace Licensing
{
	internal class LicenseChecker
	{
        [DllImport("kernel32.dll")]
        private static extern long GetVolumeInformation(string pvolumename, StringBuilder pvolumeserialnumber, uint nvolumeserialnumbersize, ref uint pdwvolumeserialnumber, ref uint pdwMaximumComponentLength, ref uint pdwFileSystemFlags, StringBuilder psFileSystemNameBuffer, uint nFileSystemNameSize);

		public static string CachedKey = "";
		public static string CachedLicense = "";

		/// <summary>
		/// The throws nested inside are caught by the outer catch, so callers see only its message.
		/// Environment.Exit ends the process without reaching it.
		/// </summary>
		public static void ValidateLicense() {
			try {
				#region xmlkey
				string xmlkey = "";
                try {

                    // A missing or unreadable file ends up as the outer exception.
                    StreamReader keyReader = new StreamReader(
                        Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) +
                            StringDecoder.Decode(StringTable.Get(748)));

                    using (keyReader) {
                        xmlkey = keyReader.ReadToEnd();
                    }

                } catch (Exception ex) {
                    throw new Exception(StringDecoder.Decode(StringTable.Get(796)) + StringTable.Get(821));
                }

                string volumename = StringDecoder.Decode(StringTable.Get(846));

                uint serialnumber = 0;
                uint maximumComponentLength = 0;
                uint flags = 0;

                StringBuilder volumelabel = new StringBuilder(256);
                StringBuilder volumeserialnumberBuffer = new StringBuilder(256);

                long hresult = 0;
                try {
                    // Only the serial number output is used later; the label and file system name
                    // buffers are passed their capacity of 256.
                    hresult = GetVolumeInformation(volumename, volumelabel, (uint)volumelabel.Capacity, ref serialnumber, ref maximumComponentLength, ref flags, volumeserialnumberBuffer, (uint)volumeserialnumberBuffer.Capacity);
                } catch { throw new Exception(StringDecoder.Decode(StringTable.Get(796)) + StringTable.Get(881)); }

                try {

                    //Hop 1
                    byte[] Data = Convert.FromBase64String(xmlkey);
                    xmlkey = System.Text.Encoding.ASCII.GetString(Data);

                    //Hop 2
                    string _Data = xmlkey;
                    byte[] Key64 =
                      Encoding.ASCII.GetBytes(StringDecoder.Decode(StringTable.Get(904)));

                    byte[] IV64 = Encoding.ASCII.GetBytes(StringDecoder.Decode(StringTable.Get(933)));
                    // Decryption runs on the raw Base64-decoded bytes. Zeros padding means no
                    // padding check is made, so the plaintext may end in NUL characters.
                    byte[] dataBytes = Data;
                    byte[] encryptbytes = new byte[0];

                    TripleDES tdes = TripleDES.Create();
                    tdes.IV = IV64;
                    tdes.Key = Key64;
                    tdes.Mode = CipherMode.CBC;
                    tdes.Padding = PaddingMode.Zeros;

                    ICryptoTransform crypt = tdes.CreateDecryptor();
                    encryptbytes = crypt.TransformFinalBlock(dataBytes, 0,
                      dataBytes.Length);
                    xmlkey = System.Text.Encoding.ASCII.GetString(encryptbytes);
                } catch (Exception ex) {
                    throw new Exception(StringDecoder.Decode(StringTable.Get(796)) + StringTable.Get(978));
                }
                #endregion

                // Fewer than five parts throws IndexOutOfRangeException, which the outer catch
                // handles. Index 2 feeds key4 and index 3 feeds key3, and frmAbout.LDT receives
                // field 0.
                var splitkey = xmlkey.Split(new string[] { StringDecoder.Decode(StringTable.Get(1001)) }, StringSplitOptions.None);
					var key1 = splitkey[0];
                  frmAbout.LDT = key1;
					var key2 = splitkey[1];
					// The serial from GetVolumeInformation, as decimal text, takes the second
					// field's place in the string to encrypt.
					var key2value = Convert.ToString(serialnumber);
					var key4 = splitkey[2];
					var key3 = splitkey[3];
					var key5 = splitkey[4];

				// Each piece is wrapped in the same separator string from the table, so the
				// encrypted result depends on field 0 and the serial.
				string Key1key2key5 = StringDecoder.Decode(StringTable.Get(1040)) + key1 + StringDecoder.Decode(StringTable.Get(1040)) + key2value + StringDecoder.Decode(StringTable.Get(1040)) + StringDecoder.Decode(StringTable.Get(1065)) + StringDecoder.Decode(StringTable.Get(1040));

				string output = "";
				 try {
					 
					//Hop 2
					string _Data = Key1key2key5;
					byte[] Key64 = Encoding.ASCII.GetBytes(StringDecoder.Decode(StringTable.Get(1096)));
					
					byte[] IV64 = Encoding.ASCII.GetBytes(StringDecoder.Decode(StringTable.Get(1133)));
					// Zeros padding fills these ASCII bytes out to the 8-byte block size before
					// encryption.
					byte[] dataBytes = Encoding.ASCII.GetBytes(_Data);
					byte[] encryptbytes = new byte[0];
			
					TripleDES tdes = TripleDES.Create();
					tdes.IV = IV64;
					tdes.Key = Key64;
					tdes.Mode = CipherMode.CBC;
					tdes.Padding = PaddingMode.Zeros;
			
					ICryptoTransform crypt = tdes.CreateEncryptor();
					encryptbytes = crypt.TransformFinalBlock(dataBytes, 0,dataBytes.Length);
					output = Convert.ToBase64String(encryptbytes);
				} catch (Exception ex){
                    throw new Exception(StringDecoder.Decode(StringTable.Get(66551)));
				} 
				

				int fourteen = -230;
				int twenty = 42;
				// fourteen + twenty is -188, so the length is 94 + 6 = 100 and GetUpperBound(0)
				// below is 99.
				string[] Partitionvalue = new string[-(fourteen + twenty)/2 + 6];

				// char.Parse of a one-character substring yields that character, and its code
				// becomes the int. The four picks read positions 3 and 12 from the start of output
				// and 3 and 12 from its end.
				int _3rdindex = char.Parse(output.Substring(3, 1));
				int _6thindex = char.Parse(output.Substring(12, 1));
				int _12thindex = char.Parse(output.Substring(output.Length - 3, 1));
				int _22ndindex = char.Parse(output.Substring(output.Length - 12, 1));

				// % binds tighter than ^, and every term is non-negative, so the value before + 3
				// is 0 to 11 and the loop below runs 3 to 14 passes.
				int whileloopindex = ((_12thindex ^ _3rdindex % 5) % 24 + _22ndindex % 12) % 12 + 3;
				bool Corruption = true;
				byte[] results = new byte[0];

				// Each pass Base64 decodes and decrypts key2, trims NUL padding and feeds the text
				// to the next pass. key2 is thus unwrapped as many times as whileloopindex counts.
				while (1 == 1) {
					try {
					   
						byte[] Data = Convert.FromBase64String(key2);
						Corruption = false;

						//Hop 2
						byte[] Key64 = Encoding.ASCII.GetBytes(StringDecoder.Decode(StringTable.Get(1205)));

						byte[] IV64 = Encoding.ASCII.GetBytes(StringDecoder.Decode(StringTable.Get(1244)));

						TripleDES tdes = TripleDES.Create();
						tdes.IV = IV64;
						tdes.Key = Key64;
						tdes.Mode = CipherMode.CBC;
						tdes.Padding = PaddingMode.Zeros;

						ICryptoTransform crypt = tdes.CreateDecryptor();
						results = crypt.TransformFinalBlock(Data, 0, Data.Length);

						key2 = Encoding.ASCII.GetString(results).Trim('\0');
						results = Encoding.ASCII.GetBytes(key2);


					} catch (Exception ex) {
						// Any failure, such as text that is not Base64, replaces key2 with a table
						// string and ends the loop, so the comparison below still runs.
						key2 = StringTable.Get(48015);
						break;
					}
					// Math.Sin(0) + 1 is 1, so this subtracts one per pass and the loop ends when
					// the count reaches 0.
					whileloopindex -= (int)Math.Min(115600,Math.Sin ( 0 )+1);
					if (whileloopindex <= Math.Sin(0))
						break;
				}
					
				var myoutput = new Levenshtein();
				// Percentage is 100 minus the value iLD returns for the encrypted string plus a
				// suffix against the unwrapped key2.
				int Percentage = 100 - myoutput.iLD(output + StringDecoder.Decode(StringTable.Get(1277)), key2);

                // Partitionvalue's upper bound is 99, so the date checks run exactly when
                // Percentage is not 100, that is when iLD returns anything but 0.
                if (Percentage - 1 != Partitionvalue.GetUpperBound(0)) {
						DateTime CopiedDateTime = DateTime.Now;
						// If a date fails to parse, the process exits only when the registry
						// subkey named by the table string exists under the current user;
						// otherwise the date stays at now.
						try {
                            CopiedDateTime = ParseDate(key4);
						} catch {
							RegistryKey rk69 = Registry.CurrentUser;
							rk69 = rk69.OpenSubKey(StringDecoder.Decode(StringTable.Get(59939)));
							if (rk69 != null) {
								Environment.Exit(0);
							}
						}

						DateTime GenDateTime = DateTime.Now;
						try {
                            GenDateTime = ParseDate(key3);
						} catch {
							RegistryKey rk69 = Registry.CurrentUser;
							rk69 = rk69.OpenSubKey(StringDecoder.Decode(StringTable.Get(59939)));
							if (rk69 != null) {
								Environment.Exit(0);
							}
						}

						// The process sets RenMove and exits when the current time is before the
						// key4 date, before the key3 date, or past the key4 date plus a day count
						// from the table.
						DateTime dt = System.DateTime.Now;
						int result69 = dt.CompareTo(CopiedDateTime);
						if (result69 < 0) {
                            ConvertImagesToVideo4dots.SettingsHelper.RenMove = true;
							Environment.Exit(0);
						} else {
							DateTime dt69 = System.DateTime.Now;
							int result691 = dt69.CompareTo(GenDateTime);
							if (result691 < 0) {
                                ConvertImagesToVideo4dots.SettingsHelper.RenMove = true;
								Environment.Exit(0);
							} else {
								DateTime dt3 = CopiedDateTime.AddDays(Int32.Parse(StringDecoder.Decode(StringTable.Get(59960))));
								if (dt3.CompareTo(DateTime.Now) < 0) {
                                    ConvertImagesToVideo4dots.SettingsHelper.RenMove = true;
                                    Environment.Exit(0);
								}
							}
						}
					}
			} catch {
                throw new Exception(StringDecoder.Decode(StringTable.Get(796)) + StringTable.Get(1337));
			}
		}

        /// <summary>
        /// Reads a 14-digit string as year (4 digits), then month, day, hour, minute and second (2
        /// digits each). A shorter string throws ArgumentOutOfRangeException, and out-of-range
        /// parts make the DateTime constructor throw; the callers' catch blocks handle both.
        /// </summary>
        private static DateTime ParseDate(string dateString) {
			return new DateTime(
				Int32.Parse(dateString.Substring(0, 4)),
				Int32.Parse(dateString.Substring(4, 2)),
				Int32.Parse(dateString.Substring(6, 2)),
				Int32.Parse(dateString.Substring(8, 2)),
				Int32.Parse(dateString.Substring(10, 2)),
				Int32.Parse(dateString.Substring(12, 2)));
		}

	}
}
