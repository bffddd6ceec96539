/*
 * Ties activation to one machine by deriving a code from its BIOS serial number and storing that
 * code in the registry under the local machine hive. GetActivationCode builds the code from
 * GetIdentifier, which adds fixed characters to the serial read by MotherBoardID and hashes the
 * result. ActivateCopy writes the code, and IsActivated recomputes it and compares it with the
 * stored value. Both go through GetKey, and writing needs administrative rights.
 */
using System;
using System.Management;
using System.Security.Cryptography;
using System.Text;
using Microsoft.Win32;
using System.Web;
using System.Windows.Forms;
namespace ImageOptimizer.Desktop
{
    static class ActivationManager
    {
        private const string ACTIVATION_KEY = "ImageOptimizerActivationKey";

        /// <summary>
        /// Returns null when the subkey is absent or opening it throws, for example when write
        /// access is refused, so callers treat null as meaning the registry cannot be used.
        /// </summary>
        private static RegistryKey GetKey(bool writable)
        {
            RegistryKey key = null;
            try
            {
                var sk = Registry.LocalMachine.OpenSubKey("Software");
                key = sk.OpenSubKey("Seltavan Ltd", writable);
            }
            catch
            {
                if (key != null)
                {
                    try
                    {
                        key.Close();
                    }
                    catch
                    {
                        //ignore exception if cannot close registry key
                    }
                    finally
                    {
                        key = null;
                    }
                }
            }
            return key;
        }

        internal static bool IsActivated()
        {
            var key = GetKey(false);
            if (key == null)
            {
                return false;
            }

            // A missing value yields an empty string, which never equals the 20-character code, so
            // the check fails.
            var regValue = key.GetValue(ACTIVATION_KEY, string.Empty) as string;
            key.Close();

            return GetActivationCode() == regValue;
        }

        internal static void ActivateCopy()
        {
            // Opening the local machine hive for writing normally needs elevation, hence the
            // permission message on failure.
            var key = GetKey(true);
            if (key == null)
            {
                MessageBox.Show("You need administrative permissions to activate image optimizer. Please contact your system administrator.");
                return;
            }

            try
            {
                key.SetValue(ACTIVATION_KEY, GetActivationCode());
                key.Flush();
                key.Close();
            }
            catch
            {
                MessageBox.Show("You need administrative permissions to activate image optimizer. Please contact your system administrator.");
            }
        }

        internal static string GetIdentifier()
        {

            // Each Insert offset counts the characters already inserted, so the serial needs at
            // least four characters or Insert throws.
            string result = MotherBoardID.Insert(1, "/)").Insert(4, "&£").Insert(8, "*");

            return Hash(result);
        }

        private static string Hash(string original)
        {
            var md5 = MD5.Create();
            var input = Encoding.UTF8.GetBytes(original);
            var output = md5.ComputeHash(input);

            // An MD5 digest is 16 bytes, so the Base64 text is always 24 characters.
            var result = Convert.ToBase64String(output);

            return result;
        }

        internal static string GetActivationCode()
        {
            string id = GetIdentifier();

            string transformed = string.Empty;

            foreach (var character in id)
            {
                var x = (int)character;
                var transposition = 0;
                // Code values ending in 0 match no case and keep a shift of 0. For example 'A' is
                // 65, 65 % 10 is 5, so it shifts by 7 to 72, which is 'H'.
                switch (x % 10)
                {
                    case 1: transposition = 4; break;
                    case 2: transposition = 2; break;
                    case 3: transposition = 8; break;
                    case 4: transposition = 5; break;
                    case 5: transposition = 7; break;
                    case 6: transposition = 0; break;
                    case 7: transposition = 1; break;
                    case 8: transposition = 1; break;
                    case 9: transposition = 4; break;
                }

                var transform = (char)(x + transposition);
                transformed += transform;
            }

            transformed = Hash(transformed);

            // This is always true here because Hash returns 24 characters, so only the first 20
            // are kept.
            if (transformed.Length > 20)
            {
                transformed = transformed.Substring(0, 20);
            }

            return transformed;
        }

        internal static string MotherBoardID
        {
            get
            {
                ManagementClass mc =
                    new ManagementClass("Win32_BIOS");

                string mbInfo = "";

                ManagementObjectCollection moc = mc.GetInstances();
                // With several BIOS instances only the last serial is kept, and with none the
                // result stays empty.
                foreach (ManagementObject mo in moc)
                {
                    PropertyData serial = mo.Properties["SerialNumber"];
                    mbInfo = serial.Value.ToString();
                }

                return mbInfo;
            }
        }
    }
}
