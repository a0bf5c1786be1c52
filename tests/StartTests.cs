/*
 * Checks start-up behaviour: the email is kept enciphered, a real start under mono saves the
 * settings, activation is refused, and Alt+digit brings a window forward. The tests reach private
 * members by reflection, catch modal dialogs with a timer that closes them, and leave the shared
 * email empty for the next test.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace WelraTia.Tests
{
    // Needs DISPLAY (Xvfb) and the driver stand-in beside the program (no shadow copy).
    public class StartTests
    {
        [Fact]
        public void CredentialsAreStoredEncipheredAndReadBack()
        {
            // Setting the email through DpsCreds writes the stored Credential value, so reloading
            // it shows what is actually kept: it must differ from the plain address while DpsCreds
            // still reads the address back unchanged.
            DpsCreds.Email = "tuner@example.org";
            Credential.Default.Reload();
            Assert.NotEqual("tuner@example.org", Credential.Default.Email);
            Assert.Equal("tuner@example.org", DpsCreds.Email);
            Assert.False(DpsCreds.IsActivated);
            // Clears the email again, since ActivationIsRefused expects it empty.
            DpsCreds.Email = "";
        }

        [Fact]
        public void StartSavesTheSettingsWithTheirDefaults()
        {
            // Program.Main saves the settings as it starts, into the user's folder that the next start reads.
            string home = Path.Combine(Path.GetTempPath(), "settings-" + Guid.NewGuid().ToString("N"));
            var start = new ProcessStartInfo("mono", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "WelraTia.exe")) { UseShellExecute = false };
            // Points the program's per-user data at a fresh temp folder, so the test neither reads
            // nor overwrites a real user's settings.
            start.EnvironmentVariables["XDG_DATA_HOME"] = home;
            string saved = "";
            using (var program = Process.Start(start))
            {
                // Polls every 100 ms for up to 300 tries (about 30 seconds), searching every
                // subfolder, and stops only once the closing settings tag is present, so a
                // half-written file is not taken.
                for (int i = 0; i < 300 && !saved.Contains("</WelraTia.Properties.Settings>"); i++)
                {
                    Thread.Sleep(100);
                    string file = Directory.Exists(home) ? Directory.GetFiles(home, "user.config", SearchOption.AllDirectories).FirstOrDefault() : null;
                    saved = file != null ? File.ReadAllText(file) : "";
                }
                program.Kill();
            }
            Directory.Delete(home, true);
            Assert.Matches("<setting name=\"Jacinto6IP\" serializeAs=\"String\">\\s*<value>127.0.0.1</value>", saved);
        }

        [Fact]
        public void ActivationIsRefused()
        {
            string caption = null;
            var form = new ActivateForm();
            Set(form, "fEmailText", "tuner@example.org");
            Set(form, "fPasswordText", "ABCD-1234");
            // The timer's ticks run inside the modal dialog's own message loop, so the invoke
            // below returns once the dialog is closed; disposing the timer stops it.
            using (TestUtil.WhenDialogOpens(box => { caption = box.Text; box.Close(); }))
            {
                typeof(ActivateForm).GetMethod("OnActivateClicked", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { form, EventArgs.Empty });
            }
            form.Dispose();
            Assert.Equal("Error", caption);
            Assert.False(DpsCreds.IsActivated);
            Assert.Equal("", DpsCreds.Email);
        }

        [Fact]
        public void AltDigitBringsItsWindowForward()
        {
            var before = Application.OpenForms.Cast<Form>().ToList();
            var main = new fMainForm();
            main.Show();
            main.fParamControlForm.WindowState = FormWindowState.Minimized;
            var msg = Message.Create(main.Handle, 0x104, (IntPtr)Keys.D1, (IntPtr)0x20000001); // WM_SYSKEYDOWN, Alt held
            // FilterMessage passes the message through the application's message filters and
            // returns true when one of them takes it.
            Assert.True(Application.FilterMessage(ref msg));
            Assert.Equal(FormWindowState.Normal, main.fParamControlForm.WindowState);
            main.Dispose();
            foreach (Form f in Application.OpenForms.Cast<Form>().Except(before).ToList())
            {
                f.Dispose();
            }
            msg = Message.Create(IntPtr.Zero, 0x104, (IntPtr)Keys.D1, (IntPtr)0x20000001);
            // With the windows disposed, the same keystroke must no longer be taken.
            Assert.False(Application.FilterMessage(ref msg));
        }

        static void Set(Form form, string field, string text)
        {
            TestUtil.Field<TextBox>(form, field).Text = text;
        }
    }
}
