/*
 * Shows input and output level meters, with an analyzer panel that can be revealed between them,
 * and feeds the meters from device meter events. The constructor lays out the panels and turns
 * metering on. OnLoad subscribes to DevicesMgr.MetersEvent, whose handler converts linear readings
 * to decibels and routes them by channel. When the user closes the form it is only hidden. Window
 * activation messages switch the in/out meter group off, or back to the input panel's switch
 * state.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;


namespace WelraTia {
	/// <summary>
	/// Carries one channel's meter readings; the eight-argument constructor leaves SubwooferMeter
	/// unset, so it stays 0 unless assigned.
	/// </summary>
	public class MetersEventArgs : EventArgs {
		public int Channel { get; set; }
		public float InputMeter { get; set; }
		public float OutputMeter { get; set; }
		public float Compressor1GR { get; set; }
		public float Compressor2GR { get; set; }
		public float Compressor3GR { get; set; }
		public float StereoWidenGR { get; set; }
		public float VirtualBassGR { get; set; }
		public float SubwooferMeter { get; set; }
		public MetersEventArgs() { }
		public MetersEventArgs(int channel, float inputMeter, float outputMeter, float compressor1GR, float compressor2GR, float compressor3GR, float stereoWidenerCompressorGR, float virtualBassGR) {
			Channel = channel;
			InputMeter = inputMeter;
			OutputMeter = outputMeter;
			Compressor1GR = compressor1GR;
			Compressor2GR = compressor2GR;
			Compressor3GR = compressor3GR;
			StereoWidenGR = stereoWidenerCompressorGR;
			VirtualBassGR = virtualBassGR;
		}
	}

    public partial class MetersForm : Form {

		/// <summary>
		/// Starts false, so the first button click shows the analyzer.
		/// </summary>
		bool fShowRta = false;

	    public MetersForm() {
			InitializeComponent();
			BackgroundImage = SkinManager.Instance.MainBackground;
			this.Icon = Properties.Resources.DPSWrench;

			fOutputPanel.ShowSubwoofer = true;
			// Output and analyzer both start right of the input panel; the analyzer is sent back
			// so the output panel covers it.
			fOutputPanel.Location = new Point(fInputPanel.Right, 0);
			fAnalyzerPanel.Location = new Point(fInputPanel.Right, 0);

			fAnalyzerPanel.SendToBack();
			// The client area fits only input and output, hiding the analyzer; with both panels
			// 150 wide this gives 300 by 260.
			this.ClientSize = new Size(fInputPanel.Width + fOutputPanel.Width, fInputPanel.Height);

			fInputPanel.MetersEnabled = true;
			fOutputPanel.MetersEnabled = true;
			SerialArmManager.Instance.EnableLevelMeters(true);
		}

		protected override void OnLoad(EventArgs e) {
			base.OnLoad(e);

			fShowHideButton.PressedImg = SkinManager.Instance.ButtonRtaPressed;
			fShowHideButton.BackgroundImg = SkinManager.Instance.ButtonRtaUp;

			// register for the MetersEvent event
			DevicesMgr.MetersEvent += OnMetersEvent;
		}

        protected void OnMetersEvent(object sender, MetersEventArgs args) {

            // Disabled meters show a fixed -80 dB floor instead of the converted reading.
            float fInMeter = fInputPanel.MetersEnabled ? DpsCoeffTables.LinearToDecibel( args.InputMeter) : -80f;
            float fOutMeter = fOutputPanel.MetersEnabled ? DpsCoeffTables.LinearToDecibel(args.OutputMeter) : -80f;

            // Channel 0 drives the left bars; any other channel number drives the right bars.
            if (args.Channel == 0) {
                fInputPanel.CurLeftVal = fInMeter;
                fOutputPanel.CurLeftVal = fOutMeter;
            } else {
                fInputPanel.CurRightVal = fInMeter;
                fOutputPanel.CurRightVal = fOutMeter;
            }

            // The subwoofer value is updated on every event, whichever channel it carries.
            float fSubMeter = fOutputPanel.MetersEnabled ? DpsCoeffTables.LinearToDecibel(args.SubwooferMeter) : -80f;
            fOutputPanel.CurSubwooferVal = fSubMeter;
        }

        protected override void OnFormClosing(FormClosingEventArgs e) {
            base.OnFormClosing(e);

            // keep the form open and just hide it
            if (e.CloseReason == CloseReason.UserClosing) {
                // Cancelling keeps this instance for reuse; other close reasons, such as
                // application shutdown, proceed.
                e.Cancel = true;
                this.Hide();
            }

        }
		
		// need to know when we are being de-activated
		protected override void WndProc(ref Message m) {
			if (m.Msg == WM_ACTIVATE) {
				// if we are being deactivated make sure we disable the level meters
				if (m.WParam.ToInt32() == WA_INACTIVE) {
					// LParam names the window being activated, so meters stay on when focus moves
					// to UserControlsForm; if that form isn't open, uc is null and meters are left
					// on.
					Form uc = Application.OpenForms["UserControlsForm"];
					if (uc != null && m.LParam != uc.Handle) {
						SerialArmManager.Instance.SetMeterEnabled(SerialArmManager.MeterGroups.MeterGroupInOut, false);
					}
				} else if (WA_ACTIVE == m.WParam.ToInt32() || WA_CLICKACTIVE == m.WParam.ToInt32()) {
					// if we're re-activating, restore the state of the level meters from the buttons
					SerialArmManager.Instance.SetMeterEnabled(SerialArmManager.MeterGroups.MeterGroupInOut, fInputPanel.fOnOffSwitch.Checked);
				}
			}
			base.WndProc(ref m);
		}

		private void OnShowHide(object sender, EventArgs e) {
			fShowRta = !fShowRta;
			if (fShowRta) {
				// The output panel moves right of the analyzer; with widths 150, 490 and 150 the
				// client becomes 790 wide.
				fOutputPanel.Location = new Point(fAnalyzerPanel.Right, 0);
				fAnalyzerPanel.EnableVisualizer = true;
				this.ClientSize = new Size(fInputPanel.Width + fOutputPanel.Width + fAnalyzerPanel.Width, fInputPanel.Height);
				
				fAnalyzerPanel.Refresh();
				fOutputPanel.Refresh();
			} else {
				// Moving the output back over the analyzer and shrinking the client hides the
				// analyzer again.
				fOutputPanel.Location = new Point(fInputPanel.Right, 0);
				fAnalyzerPanel.EnableVisualizer = false;
				this.ClientSize = new Size(fInputPanel.Width + fOutputPanel.Width, fInputPanel.Height);
			}
		}

		/// <summary>
		/// Win32 activation message and its WParam states.
		/// </summary>
		private const int WM_ACTIVATE = 0x6;
		private const int WA_INACTIVE = 0;
		private const int WA_ACTIVE = 1;
		private const int WA_CLICKACTIVE = 2;

		/// <summary>
		/// The input panel's switch is the master; the output panel and both device links follow
		/// it.
		/// </summary>
		private void OnSwitchClicked(object sender, EventArgs e) {
			// synchronize the state of the switches on both panels
			fOutputPanel.MetersEnabled = fInputPanel.MetersEnabled;

			// need to tell the devices to turn the level meters on or off
			SerialArmManager.Instance.EnableLevelMeters(fInputPanel.MetersEnabled);
			DaltazaBridge.Instance.EnableLevelMeters(fInputPanel.MetersEnabled);
		}

	}
}
