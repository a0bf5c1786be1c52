using System;
using System.Drawing;
using System.Windows.Forms;
using WelraTia.Properties;

namespace WelraTia
{
    /// <summary>
    /// Shows the traffic that the device managers report through their SerialDebugUpdate
    /// events, sent (TX) and received (RX) lines in different colours.
    /// </summary>
    public partial class SerialDebugForm : Form
    {
        static readonly Color kTransmitColor = Color.DeepSkyBlue;
        static readonly Color kReceiveColor = Color.Orange;
        // The log is cleared once it grows past this many characters, as meter polling never stops.
        const int kMaxLogLength = 200000;

        public SerialDebugForm()
        {
            InitializeComponent();
            BackgroundImage = SkinManager.Instance.MainBackground;
            Icon = Resources.DPSWrench;

            SerialArmManager.SerialDebugUpdate += OnSerialDebug;
            SerialMelvibexManager.SerialDebugUpdate += OnSerialDebug;
            MelvibexCevaManager.SerialDebugUpdate += OnSerialDebug;
            Jacinto6Manager.SerialDebugUpdate += OnSerialDebug;
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
        }

        /// <summary>
        /// The managers report from whatever thread talks to the device, so the line is added on
        /// the window's thread, in the order reported.
        /// </summary>
        void OnSerialDebug(object sender, SerialDebugArgs args)
        {
            if (IsHandleCreated && !IsDisposed)
            {
                BeginInvoke((MethodInvoker)delegate { AddLine(args.OutputStr, args.IsTransmit); });
            }
        }

        void AddLine(string text, bool isTransmit)
        {
            if (fLogText.TextLength > kMaxLogLength)
            {
                fLogText.Clear();
            }
            fLogText.SelectionStart = fLogText.TextLength;
            fLogText.SelectionColor = isTransmit ? kTransmitColor : kReceiveColor;
            fLogText.AppendText((isTransmit ? "TX: " : "RX: ") + (text ?? "").TrimEnd() + Environment.NewLine);
        }

        private void OnClearClicked(object sender, EventArgs e)
        {
            fLogText.Clear();
        }
    }
}
