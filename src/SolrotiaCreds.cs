/*
 * Keeps account values in the Credential settings store. Email, password, registration key and
 * saved secret are passed through AuthUtils.CipherString before saving and through DecipherString
 * when read, and an empty or missing stored value reads back as an empty string. MachineId creates
 * and stores a random GUID the first time it is read. ValidateSecret compares a password with a
 * value built from the version resource and then saves or clears it. IsActivated relies on that
 * check or on a stored email and password.
 */
using System;
using System.Linq;
namespace WelraTia
{
    public static class DpsCreds
    {
        public static string Email
        {
            get
            {
                string Email = "";
                string cipher = Credential.Default.Email;
                // A null or empty stored value skips deciphering, so the getter returns an empty
                // string.
                if (cipher != null && cipher.Length > 0)
                { // decipher required
                    Email = SOLROTIAAuthentication.AuthUtils.DecipherString(cipher);
                }
                return Email;
            }
            set
            {
                // Each setter saves the settings immediately, so the change persists without a
                // separate save call.
                Credential.Default.Email = SOLROTIAAuthentication.AuthUtils.CipherString(value);
                Credential.Default.Save();
            }
        }
        public static string Password
        {
            get
            {
                string Password = "";
                string cipher = Credential.Default.Password;
                if (!string.IsNullOrEmpty(cipher))
                { // decipher required
                    Password = SOLROTIAAuthentication.AuthUtils.DecipherString(cipher);
                }
                return Password;
            }
            set
            {
                Credential.Default.Password = SOLROTIAAuthentication.AuthUtils.CipherString(value);
                Credential.Default.Save();
            }
        }
        public static string RegKey
        {
            get
            {
                string RegKey = "";
                string cipher = Credential.Default.RegKey;
                if (!string.IsNullOrEmpty(cipher))
                { // decipher required
                    RegKey = SOLROTIAAuthentication.AuthUtils.DecipherString(cipher);
                }
                return RegKey;
            }
            set
            {
                Credential.Default.RegKey = SOLROTIAAuthentication.AuthUtils.CipherString(value);
                Credential.Default.Save();
            }
        }
        public static string MachineId
        { 
            get {
                string mid = Credential.Default.MachineId;
                // A GUID is generated only when nothing is stored, so later reads return the saved
                // one.
                if (string.IsNullOrEmpty(mid))
                {
                    mid = Guid.NewGuid().ToString();
                    Credential.Default.MachineId = mid;
                    Credential.Default.Save();
                }
                return mid;
            } 
        }
        public static string SavedSecret
        {
            get 
            {
                string SavedSecret = "";
                string cipher = Credential.Default.SecretPassword;
                if (!string.IsNullOrEmpty(cipher))
                { // decipher required
                    SavedSecret = SOLROTIAAuthentication.AuthUtils.DecipherString(cipher);
                }
                return SavedSecret;
            }
            set
            {
                Credential.Default.SecretPassword = SOLROTIAAuthentication.AuthUtils.CipherString(value);
                Credential.Default.Save();
            }
        }
        /// <summary>
        /// On a match the password is stored as SavedSecret; otherwise SavedSecret is overwritten
        /// with an empty value, so a failed check removes any earlier secret.
        /// </summary>
        public static bool ValidateSecret(string password)
        {
            // Calculate the secret from the version string (Reversed version string with dots removed, a small string manipulation)
            bool valid =  (password == Secret);
            if (valid)
            {
                SavedSecret = password;
                return valid;
            }
            // Clear saved secret
            SavedSecret = "";
            return valid;
        }
        
        private static string Secret
        {
            get
            {
                string version = Properties.Resources.VersionStr;
                // For a version of v1.2.3, removing 'v' and the dots gives 123, and reversing
                // gives 321, which is appended to the prefix.
                version = version.Replace("v", "").Replace(".", "");
                version = new string(version.ToCharArray().Reverse().ToArray());
                return "SECRET_PREFIX" + version;
            }
        }
        public static bool IsActivated
        {
            get
            {
                // The secret check runs first and skips the email and password reads when it
                // passes. Because ValidateSecret writes SavedSecret, every read of this property
                // saves the settings.
                return ValidateSecret(SavedSecret) || !(string.IsNullOrEmpty(Email) || string.IsNullOrEmpty(Password));
            }
        }
    }
}
