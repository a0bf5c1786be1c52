// Stand-in for the outside licence service library (SOLROTIAAuthentication): a licence server that
// refuses every activation, and the cipher that keeps the stored credentials (DpsCreds).
using System;
using System.Security.Cryptography;
using System.Text;

namespace SOLROTIAAuthentication
{
    public class SOLROTIAAuth
    {
        /// <summary>
        /// The stand-in server runs in this process, so it is always reachable.
        /// </summary>
        public static bool CheckServerConnection()
        {
            return true;
        }

        public bool ActivateLicenseKey(string email, string key, string productId, string machineId, out string message)
        {
            message = string.IsNullOrEmpty(email) || string.IsNullOrEmpty(key)
                ? "An email and a license key are required."
                : string.Format("License key {0} for {1} is not valid for product {2} on machine {3}.", key, email, productId, machineId);
            return false;
        }

        public bool DeactivateLicenseKey(string email, string key, string productId, string machineId, out string message)
        {
            message = string.Format("License key {0} for {1} has no activation of product {2} on machine {3}.", key, email, productId, machineId);
            return false;
        }
    }

    public static class AuthUtils
    {
        /// <summary>
        /// AES with a key drawn from this machine and user; a random IV leads the Base64 result.
        /// </summary>
        static Aes NewAes()
        {
            var aes = Aes.Create();
            using (var sha = SHA256.Create())
            {
                aes.Key = sha.ComputeHash(Encoding.UTF8.GetBytes(Environment.MachineName + "/" + Environment.UserName));
            }
            return aes;
        }

        public static string CipherString(string text)
        {
            using (var aes = NewAes())
            {
                byte[] plain = Encoding.UTF8.GetBytes(text ?? "");
                byte[] cipher = aes.CreateEncryptor().TransformFinalBlock(plain, 0, plain.Length);
                byte[] all = new byte[aes.IV.Length + cipher.Length];
                aes.IV.CopyTo(all, 0);
                cipher.CopyTo(all, aes.IV.Length);
                return Convert.ToBase64String(all);
            }
        }

        /// <summary>
        /// Text enciphered on another machine or by another user does not decipher and reads as "".
        /// </summary>
        public static string DecipherString(string cipher)
        {
            try
            {
                using (var aes = NewAes())
                {
                    byte[] all = Convert.FromBase64String(cipher);
                    byte[] iv = new byte[16];
                    Array.Copy(all, iv, 16);
                    aes.IV = iv;
                    return Encoding.UTF8.GetString(aes.CreateDecryptor().TransformFinalBlock(all, 16, all.Length - 16));
                }
            }
            catch (Exception)
            {
                return "";
            }
        }
    }
}
