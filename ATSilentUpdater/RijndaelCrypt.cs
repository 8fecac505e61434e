/*
 * Encrypts and decrypts strings with Rijndael in CBC mode, producing and taking base64 text. Both
 * methods derive the key from the pass phrase, salt, hash name and iteration count through
 * PasswordDeriveBytes, so Decrypt only recovers the text when given the same seven parameters
 * Encrypt used. No state is shared; each call builds its own transform and streams.
 */
using System;
using System.Security.Cryptography;
using System.IO;
using System.Text;

namespace ATSilentUpdater
{
    public class RijndaelCrypt
    {
        public static string Encrypt(string plainText, string passPhrase, string saltValue, string hashAlgorithm, int passwordIterations, string initVector, int keySize)
        {
            //load the parameters from the arguments
            byte[] initVectorBytes = Encoding.ASCII.GetBytes(initVector);
            byte[] saltValueBytes = Encoding.ASCII.GetBytes(saltValue);
            byte[] plainTextBytes = Encoding.UTF8.GetBytes(plainText);

            //we need a passwod, so generate one with the given values
            PasswordDeriveBytes password = new PasswordDeriveBytes(passPhrase, saltValueBytes, hashAlgorithm, passwordIterations);
            // keySize is given in bits, so dividing by 8 gives the byte count, e.g. 256 yields a
            // 32-byte key.
            byte[] keyBytes = password.GetBytes(keySize / 8);

            //make a crypto algorith and set the mode
            RijndaelManaged Rijndael = new RijndaelManaged();
            // CBC chains each block to the one before, starting from the IV, so decryption needs
            // the same IV bytes.
            Rijndael.Mode = CipherMode.CBC;

            //encrypt the text block
            ICryptoTransform encryptor = Rijndael.CreateEncryptor(keyBytes, initVectorBytes);

            //write the encrypted text into a memorystream
            MemoryStream myMemoryStream = new MemoryStream();
            // In Write mode the CryptoStream encrypts whatever is written and passes the
            // ciphertext into myMemoryStream.
            CryptoStream myCryptoStream = new CryptoStream(myMemoryStream, encryptor, CryptoStreamMode.Write);
            myCryptoStream.Write(plainTextBytes, 0, plainTextBytes.Length);
            // FlushFinalBlock pads and writes the last block; without it the final bytes would be
            // missing before ToArray.
            myCryptoStream.FlushFinalBlock();

            //and convert the result to base64
            byte[] cipherTextBytes = myMemoryStream.ToArray();

            myMemoryStream.Close();
            myCryptoStream.Close();

            // Convert encrypted data into a base64-encoded string.
            string cipherText = Convert.ToBase64String(cipherTextBytes);

            return cipherText;
        }

        //the same than before, but at the end the other way around
        public static string Decrypt(string cipherText, string passPhrase, string saltValue, string hashAlgorithm, int passwordIterations, string initVector, int keySize)
        {
            //load the given parameters
            byte[] initVectorBytes = Encoding.ASCII.GetBytes(initVector);
            byte[] saltValueBytes = Encoding.ASCII.GetBytes(saltValue);
            // Throws FormatException if the input is not valid base64.
            byte[] cipherTextBytes = Convert.FromBase64String(cipherText);

            //make a password with the given values
            PasswordDeriveBytes password = new PasswordDeriveBytes(passPhrase, saltValueBytes, hashAlgorithm, passwordIterations);
            byte[] keyBytes = password.GetBytes(keySize / 8);

            //make the crypto algorithm, set the mode
            RijndaelManaged Rijndael = new RijndaelManaged();
            Rijndael.Mode = CipherMode.CBC;
            ICryptoTransform decryptor = Rijndael.CreateDecryptor(keyBytes, initVectorBytes);

            MemoryStream myMemoryStream = new MemoryStream(cipherTextBytes);
            CryptoStream myCryptoStream = new CryptoStream(myMemoryStream, decryptor, CryptoStreamMode.Read);

            //decrypt the blocks
            byte[] plainTextBytes = new byte[cipherTextBytes.Length];
            // The buffer is sized to the ciphertext, which is never shorter than the plaintext
            // because padding only adds bytes; decryptedByteCount holds the real length, so only
            // that many bytes are decoded below.
            int decryptedByteCount = myCryptoStream.Read(plainTextBytes, 0, plainTextBytes.Length);

            myMemoryStream.Close();
            myCryptoStream.Close();

            //convert to text
            string plainText = Encoding.UTF8.GetString(plainTextBytes, 0, decryptedByteCount);

            return plainText;
        }


    }
}
