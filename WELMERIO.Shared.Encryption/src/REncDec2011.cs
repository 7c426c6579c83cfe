/*
 * Converts strings by two unrelated schemes: a fixed one-to-one character substitution with
 * matching encode and decode tables, and AES encryption with Base64 output keyed by a
 * caller-supplied secret. The substitution pair works one character at a time through GetEncChar
 * and GetDecChr. The AES pair derives key and IV from the secret and the shared static salt, so
 * both directions must read the same salt and take derived bytes in the same order. Every public
 * method returns an empty string on empty input or on failure instead of throwing.
 */
using System;
using System.Diagnostics;
using System.Text;
using System.Security.Cryptography;
using System.IO;

namespace WELMERIO.Shared.Encryption
{
    [DebuggerNonUserCode()]
    public sealed class REncDec2011
    {
        /// <summary>
        /// DecryptString compares its key argument against this value, and the AES salt is built
        /// from it, so changing it makes earlier AES output unreadable.
        /// </summary>
        private static string DEC_KEY_STRING = "DEC_KEY_PLACEHOLDER";
        /// <summary>
        /// Static initialisers run in textual order, so this reads the field above after it is
        /// already set.
        /// </summary>
        private static byte[] _salt = Encoding.ASCII.GetBytes(DEC_KEY_STRING);


        [DebuggerNonUserCode()]
        public static string EncryptString(string sPlainText)
        {
            int nCount = 0;

            if (string.IsNullOrEmpty(sPlainText))
            {
                return "";
            }

            char[] cPlainText = sPlainText.ToCharArray();
            nCount = cPlainText.Length;
            char[] cEnc = new char[nCount];
            for (int n = 0; n < nCount; n++)
            {
                cEnc[n] = GetEncChar(cPlainText[n]);
            }
            return new string(cEnc);
        }

        /// <summary>
        /// Maps each printable ASCII range to a separate block of codes, so GetDecChr can reverse
        /// it by range. Characters from space through '~' round-trip.
        /// </summary>
        private static char GetEncChar(char ASCIIChar)
        {
            char GetEncChr = default(char);
            if (ASCIIChar >= ' ' & ASCIIChar <= '/')
            {
                // Space (32) through '/' (47) become 179 through 194.
                GetEncChr = (char)(ASCIIChar + 147);
            }
            else if (ASCIIChar >= '0' & ASCIIChar <= '9')
            {
                GetEncChr = (char)(ASCIIChar + 176);
            }
            else if (ASCIIChar >= ':' & ASCIIChar <= '@')
            {
                GetEncChr = (char)(ASCIIChar + 108);
            }
            else if (ASCIIChar >= 'A' & ASCIIChar <= 'Z')
            {
                GetEncChr = (char)(ASCIIChar + 64);
            }
            else if (ASCIIChar >= '[' & ASCIIChar <= '`')
            {
                GetEncChr = (char)(ASCIIChar + 158);
            }
            else if (ASCIIChar >= 'a' & ASCIIChar <= 'g')
            {
                // Lowercase letters move below the space character: 'a' (97) becomes 2 and 'g'
                // becomes 8. From 'h' the offset switches to 90, so 'h' (104) becomes 14, and 'z'
                // is sent to 11. Together these skip codes 9, 10, 12 and 13.
                GetEncChr = (char)(ASCIIChar - 95);
            }
            else if (ASCIIChar >= 'h' & ASCIIChar <= 'y')
            {
                GetEncChr = (char)(ASCIIChar - 90);
            }
            else if (ASCIIChar == 'z')
            {
                GetEncChr = (char)11;
            }
            else if (ASCIIChar >= '{' & ASCIIChar <= 127)
            {
                // '{' (123) through '~' (126) become 219 through 222.
                GetEncChr = (char)(ASCIIChar + 96);
            }
            else
            {
                // Control characters and anything above 127 pass through unchanged.
                GetEncChr = ASCIIChar;
            }
            return GetEncChr;
        }

        [DebuggerNonUserCode()]
        public static string DecryptString(string sCryptText, string sKey)
        {
            // The key only gates the call. It must equal DEC_KEY_STRING exactly, otherwise the
            // result is empty, and it plays no part in the transform itself.
            if (string.IsNullOrEmpty(sCryptText) || string.IsNullOrEmpty(sKey) || sKey.Equals(DEC_KEY_STRING) == false)
            {
                return "";
            }

            char[] cEncChar = sCryptText.ToCharArray();
            int nCount = cEncChar.Length;
            char[] cDecChar = new char[nCount];

            for (int n = 0; n < nCount; n++)
            {
                cDecChar[n] = GetDecChr(cEncChar[n]);
            }
            return new string(cDecChar);
        }

        /// <summary>
        /// Inverse of GetEncChar, range by range. For example, 129 through 154 minus 64 give 'A'
        /// through 'Z'.
        /// </summary>
        private static char GetDecChr(char ASCIIChar)
        {
            char GetDecChr = default(char);
            if (ASCIIChar >= 179 & ASCIIChar <= 194)
            {
                GetDecChr = (char)(ASCIIChar - 147);
            }
            else if (ASCIIChar >= 224 & ASCIIChar <= 233)
            {
                GetDecChr = (char)(ASCIIChar - 176);
            }
            else if (ASCIIChar >= 166 & ASCIIChar <= 172)
            {
                GetDecChr = (char)(ASCIIChar - 108);
            }
            else if (ASCIIChar >= 129 & ASCIIChar <= 154)
            {
                GetDecChr = (char)(ASCIIChar - 64);
            }
            else if (ASCIIChar >= 249 & ASCIIChar <= 254)
            {
                GetDecChr = (char)(ASCIIChar - 158);
            }
            else if (ASCIIChar >= 2 & ASCIIChar <= 8)
            {
                GetDecChr = (char)(ASCIIChar + 95);
            }
            else if (ASCIIChar >= 14 & ASCIIChar <= 31)
            {
                GetDecChr = (char)(ASCIIChar + 90);
            }
            else if (ASCIIChar == 11)
            {
                GetDecChr = 'z';
            }
            else if (ASCIIChar >= 219 & ASCIIChar <= 222)
            {
                GetDecChr = (char)(ASCIIChar - 96);
            }
            else
            {
                // Values outside every range are returned unchanged.
                GetDecChr = ASCIIChar;
            }

            return GetDecChr;
        }


        [DebuggerNonUserCode()]
        public static string EncryptStringAES(string plainText, string sharedSecret)
        {
            // A null or empty secret returns "" before any key derivation runs.
            if (string.IsNullOrEmpty(plainText) || string.IsNullOrEmpty(sharedSecret))
            {
                return "";
            }

            string outStr = null;                       // Encrypted string to return
            RijndaelManaged aesAlg = null;              // RijndaelManaged object used to encrypt the data.

            try
            {
                // generate the key from the shared secret and the salt
                Rfc2898DeriveBytes key = new Rfc2898DeriveBytes(sharedSecret, _salt);

                // Create a RijndaelManaged object
                aesAlg = new RijndaelManaged();
                // Key bytes are taken first and IV bytes second from the same derivation stream.
                // With RijndaelManaged defaults that is 32 key bytes, then 16 IV bytes.
                // DecryptStringAES takes them in the same order and sizes, or it cannot recover
                // the text.
                aesAlg.Key = key.GetBytes(aesAlg.KeySize / 8);
                aesAlg.IV = key.GetBytes(aesAlg.BlockSize / 8);

                // Create an encryptor to perform the stream transform.
                ICryptoTransform encryptor = aesAlg.CreateEncryptor(aesAlg.Key, aesAlg.IV);

                // Create the streams used for encryption.
                MemoryStream msEncrypt = null;
                msEncrypt = new MemoryStream();

                // Disposing the writer closes the CryptoStream, which writes the final padded
                // block. That is why the Base64 conversion comes after this block rather than
                // inside it.
                using (StreamWriter swEncrypt = new StreamWriter(new CryptoStream(msEncrypt, encryptor, CryptoStreamMode.Write)))
                {
                    //Write all data to the stream.
                    swEncrypt.Write(plainText);
                }
                // MemoryStream.ToArray still works after the stream has been closed by the
                // writer's disposal.
                outStr = Convert.ToBase64String(msEncrypt.ToArray());
            }
            catch 
            {
                // Any failure, including key-derivation errors, produces an empty string rather
                // than an exception.
                outStr = "";
            }
            finally
            {
                // Clearing is wrapped separately so that a cleanup error cannot replace the result
                // already computed.
                try
                {
                    if((aesAlg != null))
                    {
                        aesAlg.Clear();
                    }
                }
                catch  {}
            }
            return outStr;
        }


        [DebuggerNonUserCode()]
        public static string DecryptStringAES(string cipherText, string sharedSecret)
        {
            if (string.IsNullOrEmpty(cipherText) || string.IsNullOrEmpty(sharedSecret))
            {
                return "";
            }

            // Declare the RijndaelManaged object used to decrypt the data.
            RijndaelManaged aesAlg = null;

            // Declare the string used to hold the decrypted text.
            string plaintext = null;

            // Invalid Base64 throws FormatException, and a wrong secret usually fails padding with
            // CryptographicException. Both land in the catch below.
            try
            {
                // generate the key from the shared secret and the salt
                Rfc2898DeriveBytes key = new Rfc2898DeriveBytes(sharedSecret, _salt);

                // Create the streams used for decryption.                
                byte[] bytes = Convert.FromBase64String(cipherText);
                using (MemoryStream msDecrypt = new MemoryStream(bytes))
                {
                    // Create a RijndaelManaged object
                    // with the specified key and IV.
                    aesAlg = new RijndaelManaged();
                    aesAlg.Key = key.GetBytes(aesAlg.KeySize / 8);
                    // The IV comes from the secret, not from the ciphertext, so the same secret
                    // alone reproduces both key and IV.
                    aesAlg.IV = key.GetBytes(aesAlg.BlockSize / 8);

                    // Create a decrytor to perform the stream transform.
                    ICryptoTransform decryptor = aesAlg.CreateDecryptor(aesAlg.Key, aesAlg.IV);

                    // ReadToEnd pulls all ciphertext through the decryptor. The StreamReader
                    // detects the encoding and otherwise defaults to UTF-8, matching the
                    // StreamWriter used for encryption.
                    using (StreamReader srDecrypt = new StreamReader(new CryptoStream(msDecrypt, decryptor, CryptoStreamMode.Read)))
                    {
                        // Read the decrypted bytes from the decrypting stream
                        // and place them in a string.
                        plaintext = srDecrypt.ReadToEnd();
                    }
                }
            }
            catch
            {
                // Callers cannot tell a failed decryption from an empty plaintext, because both
                // return "".
                plaintext = "";
            }
            finally
            {
                try
                {
                    if (aesAlg != null)
                    {
                        aesAlg.Clear();
                    }
                }
                catch { }
            }
            return plaintext;
        }

    }
}
