using System;
using System.Diagnostics;
using System.Security.Cryptography;
using System.Text;

namespace BelveNex.Utilities.v11
{
    /// <summary>
    /// String and logging helpers shared by the services.
    /// </summary>
    public static class StringManager
    {
        #region Logging

        /// <summary>
        /// Writes one entry to the trace log. Logging never throws into its caller.
        /// </summary>
        public static void GuardedWriteToEventLog(string Source, string Message, EventLogEntryType EntryType)
        {
            try
            {
                Trace.WriteLine(string.Format("{0:u} [{1}] {2}: {3}", DateTime.UtcNow, EntryType, Source, Message));
            }
            catch (Exception)
            {
            }
        }

        #endregion

        #region Encryption

        /// <summary>
        /// The phrase both ends share; the AES-256 key is its SHA-256 hash.
        /// </summary>
        private const string SHARED_KEY_PHRASE = "BelveNex.Communications.Server";

        /// <summary>
        /// Decrypts a password as a client sends it: Base64 of a 16-byte IV followed by the
        /// AES-256-CBC (PKCS7) cipher text of the UTF-8 password. Text that does not decrypt gives
        /// an empty string, which matches no password.
        /// </summary>
        public static string DecryptWithMostAdvanced(string EncryptedText)
        {
            try
            {
                byte[] data = Convert.FromBase64String(EncryptedText);
                using (Aes aes = Aes.Create())
                using (SHA256 sha = SHA256.Create())
                {
                    aes.Key = sha.ComputeHash(Encoding.UTF8.GetBytes(SHARED_KEY_PHRASE));
                    byte[] iv = new byte[16];
                    Array.Copy(data, iv, 16);
                    aes.IV = iv;
                    using (ICryptoTransform decryptor = aes.CreateDecryptor())
                    {
                        return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(data, 16, data.Length - 16));
                    }
                }
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        #endregion
    }
}
