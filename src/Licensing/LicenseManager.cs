/*
 * Checks at start-up whether this machine holds a valid license and then either runs the main form
 * or shows a purchase form. ValidateLicense makes sure crconf.dat exists under the common
 * application data folder and decrypts it into '^'-separated fields. It then encrypts a string
 * built from the first field and the volume serial number into a machine signature. Characters of
 * that signature set how many times the stored key is decrypted, and the key is compared with the
 * signature through an iLD score. ShowPurchaseDialog decrypts the same file again to pick the
 * purchase message. SaveLicense writes a file in the format both readers decode. All three read or
 * write the same path, and all of them use TripleDES in CBC mode with zero padding.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace Licensing
{
    class LicenseManager
    {
        /// <summary>
        /// Fills volumeSerialNumber through a ref argument. The serial keeps its initial 0 unless
        /// the call writes it.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "GetVolumeInformation")]
        private static extern long GetVolumeInformation(string rootPathName, StringBuilder volumeNameBuffer,
           uint volumeNameSize, ref uint volumeSerialNumber, ref uint maximumComponentLength, ref uint fileSystemFlags,
           StringBuilder fileSystemNameBuffer, uint fileSystemNameSize);

        public static string LicenseKey = "";
        public static string ActivationKey = "";
        public static bool IsRegistered = false;

        /// <summary>
        /// Any exception inside, including the specific messages thrown by inner catches, is caught
        /// at the end and replaced by one generic exception. Callers therefore cannot tell which
        /// step failed. A failure while unwrapping the stored key does not throw: it opens the
        /// purchase dialog and returns.
        /// </summary>
        public static void ValidateLicense()
        {
            try
            {
                string licenseData = "";
                string licenseFilePath = System.Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + ("\\" + System.Windows.Forms.Application.ProductName + "\\crconf.dat").Substring(1);
                string existingData = null;

                try
                {
                    existingData = System.IO.File.ReadAllText(licenseFilePath);
                }
                catch (Exception) { }

                // If the file could not be read (for example because it is missing), it is seeded
                // from data.res in the startup folder. File.Copy throws if the target already
                // exists or its folder is missing.
                if (existingData == null)
                {
                    System.IO.File.Copy(System.Windows.Forms.Application.StartupPath + @"\data.res", licenseFilePath);
                }

                try
                {
                    System.IO.StreamReader reader = new System.IO.StreamReader(System.Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\" + System.Windows.Forms.Application.ProductName + "\\crconf.dat");
                    licenseData = reader.ReadToEnd();
                    reader.Close();
                }
                catch (Exception) { throw new Exception("Settings" + "Reset License"); }

                string rootPathName = "DemoLicesnsID";
                uint volumeSerialNumber = 0;
                uint maximumComponentLength = 0;
                StringBuilder volumeNameBuffer = new StringBuilder(256);
                uint fileSystemFlags = 0;
                StringBuilder fileSystemNameBuffer = new StringBuilder(256);
                long volumeInfoResult = 0;

                try
                {
                    // The serial number filled here becomes part of the machine string, which ties
                    // a license file to the volume it was created for.
                    volumeInfoResult = GetVolumeInformation(rootPathName, volumeNameBuffer, (uint) volumeNameBuffer.Capacity, ref volumeSerialNumber, ref maximumComponentLength, ref fileSystemFlags, fileSystemNameBuffer, (uint) fileSystemNameBuffer.Capacity);
                }
                catch { throw new Exception("Settings" + "NOT FOUND"); }



                try
                {
                    // The file holds Base64 text of TripleDES ciphertext. Because padding is
                    // Zeros, the decrypted ASCII may end in NUL characters that are not trimmed
                    // here.
                    byte[] fileBytes = System.Convert.FromBase64String(licenseData);
                    licenseData = System.Text.Encoding.ASCII.GetString(fileBytes);

                    String plainText = licenseData;
                    byte[] key = System.Text.Encoding.ASCII.GetBytes("LICENSE_FILE_KEY_24BYTES");
                    byte[] iv = System.Text.Encoding.ASCII.GetBytes("FILE_IV8");
                    byte[] inputBytes = fileBytes;
                    byte[] outputBytes = new byte[0];
                    System.Security.Cryptography.TripleDES tripleDes = System.Security.Cryptography.TripleDES.Create();
                    tripleDes.IV = iv;
                    tripleDes.Key = key;
                    tripleDes.Mode = System.Security.Cryptography.CipherMode.CBC;
                    tripleDes.Padding = System.Security.Cryptography.PaddingMode.Zeros;
                    System.Security.Cryptography.ICryptoTransform transform = tripleDes.CreateDecryptor();
                    outputBytes = transform.TransformFinalBlock(inputBytes, 0, inputBytes.Length);

                    licenseData = System.Text.Encoding.ASCII.GetString(outputBytes);
                }
                catch (Exception)
                {
                    throw new Exception("Settings" + "Contact Support");
                }


                // Field 0 is kept as a date string and handed to frmAbout.LDT, field 1 holds the
                // wrapped key, and field 4 an id. Plaintext with fewer than five fields throws
                // IndexOutOfRangeException, which the outer catch converts.
                String[] fields = licenseData.Split(new String[] { "^" }, System.StringSplitOptions.None);
                String storedKey = "";

                String licenseDate = fields[0];
                ConvertImagesToVideo4dots.frmAbout.LDT = licenseDate;

                storedKey = fields[1];
                String licenseId = fields[4];

                String serialText = System.Convert.ToString(volumeSerialNumber);
                int offsetA = -230;
                int offsetB = 42;

                // Uses the license's date field and the volume serial, so the same file on another
                // volume yields a different signature.
                String machineText = "***" + licenseDate + "***" + serialText + "***" + "==^01251029130200" + "***";

                String machineSignature = "";
                try
                {
                    String plainText = machineText;
                    byte[] key = System.Text.Encoding.ASCII.GetBytes("SIGNATURE_KEY_24_BYTES__");
                    byte[] iv = System.Text.Encoding.ASCII.GetBytes("SIGN_IV8");
                    byte[] inputBytes = System.Text.Encoding.ASCII.GetBytes(plainText);
                    byte[] outputBytes = new byte[0];
                    System.Security.Cryptography.TripleDES tripleDes = System.Security.Cryptography.TripleDES.Create();
                    tripleDes.IV = iv;
                    tripleDes.Key = key;
                    tripleDes.Mode = System.Security.Cryptography.CipherMode.CBC;
                    tripleDes.Padding = System.Security.Cryptography.PaddingMode.Zeros;
                    System.Security.Cryptography.ICryptoTransform transform = tripleDes.CreateEncryptor();
                    outputBytes = transform.TransformFinalBlock(inputBytes, 0, inputBytes.Length);
                    // The signature is Base64 of the encrypted machine string and is produced with
                    // a different key from the file key.
                    machineSignature = Convert.ToBase64String(outputBytes);
                }
                catch (Exception)
                {
                    throw new Exception("licn.dat" + "Contact Support");
                }


                // The length is (230 + 42) / 2 + 6 = 142, so the upper bound is 141, and the test
                // below passes only when score equals 142.
                String[] boundArray = new String[((-offsetA) + (-offsetB)) / 2 + 6];
                // char.Parse on a one-character substring gives that character, stored as its
                // code.
                int charA = char.Parse(machineSignature.Substring(3, 1));
                int charB = char.Parse(machineSignature.Substring(12, 1));
                int charC = char.Parse(machineSignature.Substring(machineSignature.Length - 3, 1));
                int charD = char.Parse(machineSignature.Substring(machineSignature.Length - 12, 1));

                // The inner value is reduced mod 12, so rounds falls in 3 to 14. Example: charA
                // 'B' (66) gives 66 % 5 = 1, and charC 'A' (65) XOR 1 = 64, so 64 % 24 = 16. charD
                // 'C' (67) % 12 = 7, then (16 + 7) % 12 = 11, plus 3 gives 14.
                int rounds = (((charC ^ (charA % 5)) % 24 + (charD % 12)) % 12) + 3;

                byte[] decodedBytes = new byte[0];
                // Each pass Base64-decodes storedKey, decrypts it with a third key, and trims NULs
                // left by zero padding. The stored key must therefore be wrapped exactly as many
                // times as rounds demands, or a pass fails.
                do
                {
                    try
                    {
                        byte[] encodedBytes = System.Convert.FromBase64String(storedKey);

                        byte[] key = System.Text.Encoding.ASCII.GetBytes("ACTIVATE_KEY_24_BYTES___");
                        byte[] iv = System.Text.Encoding.ASCII.GetBytes("ACTV_IV8");
                        System.Security.Cryptography.TripleDES tripleDes = System.Security.Cryptography.TripleDES.Create();
                        tripleDes.IV = iv;
                        tripleDes.Key = key;
                        tripleDes.Mode = System.Security.Cryptography.CipherMode.CBC;
                        tripleDes.Padding = System.Security.Cryptography.PaddingMode.Zeros;
                        System.Security.Cryptography.ICryptoTransform transform = tripleDes.CreateDecryptor();
                        decodedBytes = transform.TransformFinalBlock(encodedBytes, 0, encodedBytes.Length);

                        String decodedText = System.Text.Encoding.ASCII.GetString(decodedBytes);
                        storedKey = decodedText.Trim(new Char[] { '\0' });
                        decodedBytes = System.Text.Encoding.ASCII.GetBytes(storedKey);
                    }
                    catch (Exception)
                    {
                        ShowPurchaseDialog();
                        return;
                    }

                    rounds--;
                }
                while (rounds > 0);


                ConvertImagesToVideo4dots.Levenshtein levenshtein = new ConvertImagesToVideo4dots.Levenshtein();
                // The score is 100 minus iLD's result for the signature plus a fixed suffix
                // against the fully unwrapped key.
                int score = (100 - levenshtein.iLD(machineSignature + "***2010250306", storedKey));


                if ((score - 1) >= boundArray.GetUpperBound(0) && (score - 1) <= boundArray.GetUpperBound(0))
                {
                    // When no main form exists yet, a new one is built with its timer armed.
                    // Application.Run blocks this method until the form closes.
                    if (ConvertImagesToVideo4dots.frmMain.Instance == null)
                    {
                        ConvertImagesToVideo4dots.frmMain mainForm = new ConvertImagesToVideo4dots.frmMain();
                        // With the only passing score, 142, this gives -(284 - 350 + 50) * 10 =
                        // 160 ms.
                        mainForm.timer1.Interval = -(2 * score - 350 + 50) * 10;
                        mainForm.timer1.Enabled = true;
                        System.Windows.Forms.Application.Run(ConvertImagesToVideo4dots.frmMain.Instance);

                    }
                    else
                    {
                        if (!ConvertImagesToVideo4dots.frmMain.Instance.IsDisposed)
                        {
                            // An existing, undisposed main form gets its timer re-armed at 1 ms
                            // and is run again.
                            ConvertImagesToVideo4dots.frmMain.Instance.timer1.Interval = 1;
                            ConvertImagesToVideo4dots.frmMain.Instance.timer1.Enabled = true;
                            System.Windows.Forms.Application.Run(ConvertImagesToVideo4dots.frmMain.Instance);
                        }
                    }
                }
                else
                {
                    // On a failed check, a purchase dialog appears only if no main form exists.
                    // Otherwise the existing form's timer is armed at 1 ms without starting a
                    // message loop here.
                    if (ConvertImagesToVideo4dots.frmMain.Instance == null)
                    {
                        ShowPurchaseDialog();
                    }
                    else
                    {
                        ConvertImagesToVideo4dots.frmMain.Instance.timer1.Interval = 1;
                        ConvertImagesToVideo4dots.frmMain.Instance.timer1.Enabled = true;
                    }
                }
            }
            catch (Exception)
            {
                throw new Exception("Settings" + "Contact Support");
            }


        }

        /// <summary>
        /// Decrypts the license file again and uses fields 2 and 3 as the text of the purchase
        /// form. The id in field 4 selects between the expired message and the days-remaining
        /// message. After the days-remaining dialog closes, the main form is run. Every failure
        /// surfaces as one "Expired License" exception from the final catch.
        /// </summary>
        public static void ShowPurchaseDialog()
        {
            try
            {
                int sizeBase = -400;
                string idText = "DemoLicesnsID";

                String licenseData = "";

                try
                {

                    System.IO.StreamReader reader = new System.IO.StreamReader(System.Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\" + System.Windows.Forms.Application.ProductName + "\\crconf.dat");
                    licenseData = reader.ReadToEnd();
                    reader.Close();
                }
                catch (Exception) { throw new Exception("Settings" + "Reset License"); }


                try
                {
                    // Same decoding as in ValidateLicense. Keys, mode and padding must match
                    // SaveLicense, or decryption yields unusable fields.
                    byte[] fileBytes = System.Convert.FromBase64String(licenseData);
                    licenseData = System.Text.Encoding.ASCII.GetString(fileBytes);

                    String plainText = licenseData;
                    byte[] key = System.Text.Encoding.ASCII.GetBytes("LICENSE_FILE_KEY_24BYTES");
                    byte[] iv = System.Text.Encoding.ASCII.GetBytes("FILE_IV8");
                    byte[] inputBytes = fileBytes;
                    byte[] outputBytes = new byte[0];
                    System.Security.Cryptography.TripleDES tripleDes = System.Security.Cryptography.TripleDES.Create();
                    tripleDes.IV = iv;
                    tripleDes.Key = key;
                    tripleDes.Mode = System.Security.Cryptography.CipherMode.CBC;
                    tripleDes.Padding = System.Security.Cryptography.PaddingMode.Zeros;
                    System.Security.Cryptography.ICryptoTransform transform = tripleDes.CreateDecryptor();
                    outputBytes = transform.TransformFinalBlock(inputBytes, 0, inputBytes.Length);

                    licenseData = System.Text.Encoding.ASCII.GetString(outputBytes);

                }
                catch (Exception)
                {
                    throw new Exception("Settings" + "Contact Support");
                }



                String[] boundArray = new String[-(sizeBase) * 2 - idText.Length * 100 - 101];
                String[] fields = licenseData.Split(new String[] { "^" }, System.StringSplitOptions.None);
                String storedKey = "";

                String licenseDate = fields[0];
                storedKey = fields[1];
                String purchaseInfo1 = fields[2];
                String purchaseInfo2 = fields[3];
                String licenseId = fields[4];

                ConvertImagesToVideo4dots.Levenshtein levenshtein = new ConvertImagesToVideo4dots.Levenshtein();
                // The score depends only on iLD's result for field 4 against the fixed demo id.
                int score = (100 - levenshtein.iLD(licenseId, "DemoLicesnsID"));


                if ((score - 1) >= boundArray.GetUpperBound(0) && (score - 1) <= boundArray.GetUpperBound(0))
                {
                    ConvertImagesToVideo4dots.frmPurchase purchaseForm = new ConvertImagesToVideo4dots.frmPurchase(ConvertImagesToVideo4dots.DisplayMessageType1.License_Expired, purchaseInfo1, purchaseInfo2);
                    purchaseForm.ShowDialog();
                }
                else
                {
                    ConvertImagesToVideo4dots.frmPurchase purchaseForm = new ConvertImagesToVideo4dots.frmPurchase(ConvertImagesToVideo4dots.DisplayMessageType1.License_N_Days_Remaining, purchaseInfo1, purchaseInfo2);
                    // A form that disposes itself while being constructed skips the dialog and
                    // ends the process.
                    if (!purchaseForm.IsDisposed)
                    {
                        purchaseForm.ShowDialog();

                        if (ConvertImagesToVideo4dots.frmMain.Instance == null)
                        {
                            // Application.Run blocks until the main form closes, so the caller
                            // resumes only after the application window is shut.
                            System.Windows.Forms.Application.Run(new ConvertImagesToVideo4dots.frmMain());
                        }
                        else
                        {
                            if (!ConvertImagesToVideo4dots.frmMain.Instance.IsDisposed)
                            {
                                System.Windows.Forms.Application.Run(ConvertImagesToVideo4dots.frmMain.Instance);
                            }
                        }
                    }
                    else
                    {
                        // Ends the whole process with exit code 0 without returning to the caller.
                        Environment.Exit(0);
                    }
                }
            }
            catch
            {
                throw new Exception("Settings" + "Expired License");
            }
        }

        /// <summary>
        /// Builds a license plaintext, encrypts it with the file key and IV that both readers use,
        /// and overwrites crconf.dat with its Base64. The target folder must already exist, or
        /// StreamWriter throws.
        /// </summary>
        public static void SaveLicense() //Create_SaveToDisk
        {
            // Splitting this on '^' gives six fields: an empty field 0, four values, and an empty
            // trailing field. Readers therefore see an empty date and the first value as the
            // stored key.
            String licenseText = "^" + "PLACEHOLDER_FIELD_1" + "^" + "PLACEHOLDER_FIELD_2" + "^" + "PLACEHOLDER_FIELD_3" + "^" + "PLACEHOLDER_FIELD_4" + "^";
            try
            {
                String plainText = licenseText;
                byte[] key = System.Text.Encoding.ASCII.GetBytes("LICENSE_FILE_KEY_24BYTES");
                byte[] iv = System.Text.Encoding.ASCII.GetBytes("FILE_IV8");
                byte[] inputBytes = System.Text.Encoding.ASCII.GetBytes(plainText);
                byte[] outputBytes = new byte[0];
                System.Security.Cryptography.TripleDES tripleDes = System.Security.Cryptography.TripleDES.Create();
                tripleDes.IV = iv;
                tripleDes.Key = key;
                tripleDes.Mode = System.Security.Cryptography.CipherMode.CBC;
                tripleDes.Padding = System.Security.Cryptography.PaddingMode.Zeros;
                System.Security.Cryptography.ICryptoTransform transform = tripleDes.CreateEncryptor();
                outputBytes = transform.TransformFinalBlock(inputBytes, 0, inputBytes.Length);

                licenseText = Convert.ToBase64String(outputBytes);

            }
            catch (Exception)
            {
                throw new Exception("Settings" + "Contact Support");
            }

            System.IO.StreamWriter writer = new System.IO.StreamWriter(System.Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\" + System.Windows.Forms.Application.ProductName + "\\crconf.dat");
            writer.Write(licenseText);
            writer.Close();
        }

        /// <summary>
        /// Reads fixed positions from a 14-digit string: year from 0–3, then month, day, hour,
        /// minute and second, two digits each. Shorter input throws ArgumentOutOfRangeException
        /// from Substring, and non-digits throw FormatException. Out-of-range parts such as month
        /// 13 throw from the DateTime constructor.
        /// </summary>
        public static DateTime ParseTimestamp(String timestamp)
        {
            DateTime result = new DateTime(int.Parse(timestamp.Substring(0, 4)), int.Parse(timestamp.Substring(4, 2)), int.Parse(timestamp.Substring(6, 2))
                , int.Parse(timestamp.Substring(8, 2)), int.Parse(timestamp.Substring(10, 2)), int.Parse(timestamp.Substring(12, 2)));

            return result;
        }
    }
}
