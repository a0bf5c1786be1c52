using System.Windows.Forms;

namespace WelraTia
{
    /// <summary>
    /// The program's message boxes.
    /// </summary>
    public static class DpsMessages
    {
        public static void ShowErrorMsg(string msg)
        {
            MessageBox.Show(msg, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static void ShowWarningMsg(string msg)
        {
            MessageBox.Show(msg, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        public static void ShowInfoMsg(string msg)
        {
            MessageBox.Show(msg, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Returns OK when the user goes on and Cancel otherwise.
        /// </summary>
        public static DialogResult ShowWarningPrompt(string msg)
        {
            return MessageBox.Show(msg, "Warning", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
        }
    }
}
