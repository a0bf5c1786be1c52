/*
 * Holds user-scoped license settings on top of .NET application settings: email, password, machine
 * id, registration key and a second password. Each property reads or writes the base indexer by
 * name and casts the result to string. Every property defaults to empty. Changes stay in memory
 * until Save() is called on the instance, as ActivateForm does after changing credentials.
 */
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Configuration;
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace WelraTia
{
    [CompilerGenerated, GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "12.0.0.0")]
    internal sealed class Credential : ApplicationSettingsBase
    {
        /// <summary>
        /// This single shared instance is wrapped by SettingsBase.Synchronized so access is
        /// serialized across threads; Default returns it.
        /// </summary>
        private static Credential defaultInstance = (Credential)SettingsBase.Synchronized(new Credential());

        public Credential()
        {
        }

        [UserScopedSetting, DebuggerNonUserCode, DefaultSettingValue("")]
        public string Email
        {
            get
            {
                // The cast assumes a string is stored. UserScopedSetting makes the value save per
                // Windows user, not for all users.
                return (string)this["Email"];
            }
            set
            {
                this["Email"] = value;
            }
        }

        public static Credential Default
        {
            get
            {
                return defaultInstance;
            }
        }

        [DebuggerNonUserCode, UserScopedSetting, DefaultSettingValue("")]
        public string MachineId
        {
            get
            {
                return (string)this["MachineId"];
            }
            set
            {
                this["MachineId"] = value;
            }
        }

        [DebuggerNonUserCode, DefaultSettingValue(""), UserScopedSetting]
        public string Password
        {
            get
            {
                return (string)this["Password"];
            }
            set
            {
                this["Password"] = value;
            }
        }

        [UserScopedSetting, DebuggerNonUserCode, DefaultSettingValue("")]
        public string RegKey
        {
            get
            {
                return (string)this["RegKey"];
            }
            set
            {
                this["RegKey"] = value;
            }
        }

        /// <summary>
        /// Both handlers have empty bodies, and no code in this class attaches them.
        /// </summary>
        private void SettingChangingEventHandler(object sender, SettingChangingEventArgs e)
        {
        }

        private void SettingsSavingEventHandler(object sender, CancelEventArgs e)
        {
        }

        [DebuggerNonUserCode, UserScopedSetting, DefaultSettingValue("")]
        public string SecretPassword
        {
            get
            {
                return (string)this["SecretPassword"];
            }
            set
            {
                this["SecretPassword"] = value;
            }
        }
    }
}
