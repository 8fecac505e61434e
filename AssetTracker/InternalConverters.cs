using System;
using System.Globalization;
using System.Security.Cryptography;
using System.Text;
using ATSilentUpdater;

namespace AssetTracker
{
    /// <summary>
    /// Conversions of values read from the asset files and the config.
    /// </summary>
    public static class InternalConverters
    {
        /// <summary>
        /// Decodes a DigitalProductId, written as its bytes in decimal separated by commas, into
        /// the product key. The key is the 15 bytes from index 52 read as one number and written
        /// in base 24 over the digits below: 25 characters in five groups of five. A value that
        /// is no such list throws (FormatException, OverflowException or IndexOutOfRangeException).
        /// </summary>
        public static string DecodeMSKey(string value)
        {
            string[] split = value.Split(',');
            byte[] keyBytes = new byte[15];
            for (int i = 0; i < 15; i++)
            {
                keyBytes[i] = byte.Parse(split[52 + i]);
            }

            const string digits = "BCDFGHJKMPQRTVWXY2346789";
            char[] decoded = new char[25];
            // Each pass divides the whole number by 24; the remainder is the next digit from
            // the right.
            for (int i = 24; i >= 0; i--)
            {
                int remainder = 0;
                for (int j = 14; j >= 0; j--)
                {
                    int current = (remainder << 8) | keyBytes[j];
                    keyBytes[j] = (byte)(current / 24);
                    remainder = current % 24;
                }
                decoded[i] = digits[remainder];
            }

            StringBuilder key = new StringBuilder();
            for (int i = 0; i < 25; i++)
            {
                if (i > 0 && i % 5 == 0)
                {
                    key.Append('-');
                }
                key.Append(decoded[i]);
            }
            return key.ToString();
        }

        /// <summary>
        /// Names the language of a Windows LCID, for example "1031" gives "German (Germany)".
        /// Any other value (not a number, or no known LCID) is given back unchanged.
        /// </summary>
        public static string languageCode2Name(string code)
        {
            try
            {
                return new CultureInfo(int.Parse(code)).EnglishName;
            }
            catch
            {
                return code;
            }
        }

        //fixed values for encryption, the same as in ATSilentUpdaterService.decryptPass
        const string passPharse = "PASSPHRASE_PLACEHOLDER";					//can be any string
        const string saltValue = "SALT_PLACEHOLDER";						//can be any string
        const string hashAlgorithm = "SHA1";						//can be "MD5"
        const int passwordIterations = 3;							//can be any number
        const string initVector = "IV_PLACEHOLDER16";		//must be exactly 16 bytes long
        const int keySize = 256;												//can be 192 or 128

        /// <summary>
        /// Encrypts the password for config.cfg with the same values that
        /// ATSilentUpdaterService.decryptPass decrypts it with.
        /// </summary>
        public static string encryptPass(string pwd)
        {
            return RijndaelCrypt.Encrypt(pwd, passPharse, saltValue, hashAlgorithm, passwordIterations, initVector, keySize);
        }

        /// <summary>
        /// Decrypts a password stored by encryptPass.
        /// </summary>
        public static string decryptPass(string pwd)
        {
            return RijndaelCrypt.Decrypt(pwd, passPharse, saltValue, hashAlgorithm, passwordIterations, initVector, keySize);
        }

        /// <summary>
        /// Returns the MD5 hash of the UTF-8 bytes as 32 lowercase hex characters, two per byte.
        /// </summary>
        public static string encryptLicense(string password)
        {
            MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
            byte[] data = System.Text.Encoding.UTF8.GetBytes(password);
            data = md5.ComputeHash(data);
            StringBuilder build = new StringBuilder();
            foreach (byte d in data)
            {
                build.Append(d.ToString("x2").ToLower());
            }
            password = build.ToString();
            return password;
        }
    }
}
