/*
 * Shows and edits the karaoke reverb settings of the device that DevicesMgr talks to, and keeps
 * the shared DpsParamData taken from GlobalState in step. On load, the sliders get their default
 * values from a fresh DpsParamData, and the controls are then bound one way to the shared
 * parameters. After that, each slider or checkbox handler writes its value to the device and
 * stores it back into those parameters. Each time the form is activated, it re-reads the device,
 * turning gain values back into table indices and dividing delay lengths by 100. The Load and Save
 * buttons exchange .bgkr profile text files, and closing the form by the user only hides it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

using WelraTia.Properties;

namespace WelraTia
{
    public partial class ReverbForm : Form
    {
        #region Properties

        /// <summary>
        /// Taken from GlobalState in the constructor. The bindings read from it, and every control
        /// handler writes its new value back into it.
        /// </summary>
        private DpsParamData fDpsParams;


        // Some properties that we use to maintain state between the UI and the device
        private int fKaraokeBypass;
        /// <summary>
        /// Bound to KaraokeEnabled. The setter uses the incoming int only to detect a change, then
        /// reads the checkbox state from fDpsParams itself and inverts it, because the checkbox
        /// means bypass. When Checked changes, OnBypassCheckChanged runs and writes the state to
        /// the device.
        /// </summary>
        public int KaraokeBypass
        {
            get { return fKaraokeBypass; }
            set
            {
                if (value != fKaraokeBypass)
                {
                    fKaraokeBypass = value;
                    fBypassCheck.Checked = !fDpsParams.KaraokeEnabled;
                }
            }
        }

        private int fKaraokeCombLPFBypass;
        /// <summary>
        /// Follows the same pattern as KaraokeBypass, driven by KaraokeCombLPFEnabled. A change in
        /// the checkbox runs OnCombBypassChanged.
        /// </summary>
        public int KaraokeCombLPFBypass
        {
            get { return fKaraokeCombLPFBypass; }
            set
            {
                if (value != fKaraokeCombLPFBypass)
                {
                    fKaraokeCombLPFBypass = value;
                    fBypassCombCheck.Checked = !fDpsParams.KaraokeCombLPFEnabled;
                }
            }
        }

        private int fKaraokeAllPassLPFBypass;
        /// <summary>
        /// Follows the same pattern as KaraokeBypass, driven by KaraokeAllPassLPFEnabled. A change
        /// in the checkbox runs OnAllpassBypassChanged.
        /// </summary>
        public int KaraokeAllPassLPFBypass
        {
            get { return fKaraokeAllPassLPFBypass; }
            set
            {
                if (value != fKaraokeAllPassLPFBypass)
                {
                    fKaraokeAllPassLPFBypass = value;
                    fBypassAllpassCheck.Checked = !fDpsParams.KaraokeAllPassLPFEnabled;
                }
            }
        }

        #endregion

        #region Constructors
        public ReverbForm()
        {
            // Must run first, because every line after it sets a property on a control it creates.
            InitializeComponent();

            BackgroundImage = SkinManager.Instance.MainBackground;

            Icon = Resources.DPSWrench;

            // Has to be assigned before OnLoad binds the controls, since the bypass property
            // setters read fDpsParams.
            fDpsParams = GlobalState.Instance.CurParamData;

            fLoadButton.Text = "LOAD";
            fSaveButton.Text = "SAVE";
        }


        #endregion

        #region Member functions

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Runs before binding. Its checkbox assignments fire the Checked handlers whenever a
            // state changes, and those handlers write to the device and to fDpsParams. The
            // bindings added next then load the values held in fDpsParams into the controls.
            SetDefaults();

            BindControls();

        }


        protected void BindControls()
        {
            // DataSourceUpdateMode.Never makes these bindings read-only toward fDpsParams. Changes
            // made through a control reach fDpsParams only through the handlers below, which also
            // write them to the device.
            BindingSource bs = new BindingSource();
            bs.DataSource = fDpsParams;

            DataBindings.Add("KaraokeBypass", bs, "KaraokeEnabled", false, DataSourceUpdateMode.Never);
            DataBindings.Add("KaraokeCombLPFBypass", bs, "KaraokeCombLPFEnabled", false, DataSourceUpdateMode.Never);
            DataBindings.Add("KaraokeAllPassLPFBypass", bs, "KaraokeAllPassLPFEnabled", false, DataSourceUpdateMode.Never);

            fComb1Slider.DataBindings.Add("CurValue", bs, "KaraokeCombGainIndex1", false, DataSourceUpdateMode.Never);
            fComb2Slider.DataBindings.Add("CurValue", bs, "KaraokeCombGainIndex2", false, DataSourceUpdateMode.Never);
            fComb3Slider.DataBindings.Add("CurValue", bs, "KaraokeCombGainIndex3", false, DataSourceUpdateMode.Never);
            fComb4Slider.DataBindings.Add("CurValue", bs, "KaraokeCombGainIndex4", false, DataSourceUpdateMode.Never);

            fCutoffSlider.DataBindings.Add("CurValue", bs, "KaraokeFeedbackLPF", false, DataSourceUpdateMode.Never);

            fDelayReverbSlider.DataBindings.Add("CurValue", bs, "KaraokeReverbDelayLengthIndex", false, DataSourceUpdateMode.Never);
            fDelayEchoSlider.DataBindings.Add("CurValue", bs, "KaraokeEchoDelayLengthIndex", false, DataSourceUpdateMode.Never);

            fGainReverbSlider.DataBindings.Add("CurValue", bs, "KaraokeReverbGainIndex", false, DataSourceUpdateMode.Never);
            fGainEchoSlider.DataBindings.Add("CurValue", bs, "KaraokeEchoGainIndex", false, DataSourceUpdateMode.Never);
            fGainDrySlider.DataBindings.Add("CurValue", bs, "KaraokeDryGainIndex", false, DataSourceUpdateMode.Never);
        }

        protected void SetDefaults()
        {
            // A freshly constructed DpsParamData supplies the defaults. Each slider's DefaultVal
            // comes from it, and the checkboxes are set to the inverse of its enabled flags.
            DpsParamData defParamList = new DpsParamData();

            fBypassCheck.Checked = !defParamList.KaraokeEnabled;
            fComb1Slider.DefaultVal = defParamList.KaraokeCombGainIndex1;
            fComb2Slider.DefaultVal = defParamList.KaraokeCombGainIndex2;
            fComb3Slider.DefaultVal = defParamList.KaraokeCombGainIndex3;
            fComb4Slider.DefaultVal = defParamList.KaraokeCombGainIndex4;

            fBypassAllpassCheck.Checked = !defParamList.KaraokeAllPassLPFEnabled;
            fBypassCombCheck.Checked = !defParamList.KaraokeCombLPFEnabled;
            fCutoffSlider.DefaultVal = defParamList.KaraokeFeedbackLPF;

            fDelayReverbSlider.DefaultVal = defParamList.KaraokeReverbDelayLengthIndex;
            fDelayEchoSlider.DefaultVal = defParamList.KaraokeEchoDelayLengthIndex;

            fGainReverbSlider.DefaultVal = defParamList.KaraokeReverbGainIndex;
            fGainEchoSlider.DefaultVal = defParamList.KaraokeEchoGainIndex;
            fGainDrySlider.DefaultVal = defParamList.KaraokeDryGainIndex;

        }

        /// <summary>
        /// The device reports gain values, not slider positions, so Array.IndexOf looks each one up
        /// in user_gain_table. A value that is not in the table gives -1. Delay lengths come back
        /// in the units that the delay handlers send, which are the slider position times 100, so
        /// they are divided by 100 here; for example, 3500 becomes 35.
        /// </summary>
        protected void RefreshUiFromDevice()
        {
            // Refresh the UI
            fBypassCheck.Checked = !DevicesMgr.GetKaraokeEnabled();
            fComb1Slider.CurValue = Array.IndexOf(DpsParamData.user_gain_table, DevicesMgr.GetKaraokeCombGainValue(1));
            fComb2Slider.CurValue = Array.IndexOf(DpsParamData.user_gain_table, DevicesMgr.GetKaraokeCombGainValue(2));
            fComb3Slider.CurValue = Array.IndexOf(DpsParamData.user_gain_table, DevicesMgr.GetKaraokeCombGainValue(3));
            fComb4Slider.CurValue = Array.IndexOf(DpsParamData.user_gain_table, DevicesMgr.GetKaraokeCombGainValue(4));
            fBypassAllpassCheck.Checked = !DevicesMgr.GetKaraokeAllPassLPFEnabled();
            fBypassCombCheck.Checked = !DevicesMgr.GetKaraokeCombLPFEnabled();
            fCutoffSlider.CurValue = DevicesMgr.GetKaraokeFeedbackLPF();
            fDelayReverbSlider.CurValue = DevicesMgr.GetKaraokeReverbDelayLength() / 100;
            fDelayEchoSlider.CurValue = DevicesMgr.GetKaraokeEchoDelayLength() / 100;
            fGainReverbSlider.CurValue = Array.IndexOf(DpsParamData.user_gain_table, DevicesMgr.GetKaraokeReverbGainValue());
            fGainEchoSlider.CurValue = Array.IndexOf(DpsParamData.user_gain_table, DevicesMgr.GetKaraokeEchoGainValue());
            fGainDrySlider.CurValue = Array.IndexOf(DpsParamData.user_gain_table, DevicesMgr.GetKaraokeDryGainValue());
        }

        /// <summary>
        /// Two decimal places. A gain slider at 60 is passed in as 60/120 = 0.5 and shown as
        /// "0.50".
        /// </summary>
        public string FormatGain(float gain)
        {
            return String.Format("{0:0.00}", gain);
        }
        #endregion

        /// <summary>
        /// When a tab becomes active, refresh its state from the device
        /// </summary>
        /// <param name="e"></param>
        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);

           // Runs on every activation, so the controls show what the device currently holds even
           // if it was changed elsewhere, such as by a loaded profile.
           RefreshUiFromDevice();
        }




        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            // When the user closes the form, the close is cancelled and the form is hidden, so the
            // same instance and its bindings can be shown again. Closes for any other reason go
            // ahead normally.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
        }

        private void OnComb1SliderChanged(object sender, EventArgs e)
        {
            // The readout shows the position divided by 120, so position 120 reads "1.00". The
            // device and fDpsParams both receive the integer position, not the gain value.
            fComb1Slider.TextVal = FormatGain(fComb1Slider.CurValue / 120.0f);

            // Write the value to the DPS
            DevicesMgr.SetKaraokeCombGainIndex(1, (int)fComb1Slider.CurValue);

            // Save
            fDpsParams.KaraokeCombGainIndex1 = (int)fComb1Slider.CurValue;
        }

        private void OnComb2SliderChanged(object sender, EventArgs e)
        {
            fComb2Slider.TextVal = FormatGain(fComb2Slider.CurValue / 120.0f);

            // Write the value to the DPS
            DevicesMgr.SetKaraokeCombGainIndex(2, (int)fComb2Slider.CurValue);

            // Save
            fDpsParams.KaraokeCombGainIndex2 = (int)fComb2Slider.CurValue;
        }

        private void OnComb3SliderChanged(object sender, EventArgs e)
        {
            fComb3Slider.TextVal = FormatGain(fComb3Slider.CurValue / 120.0f);

            // Write the value to the DPS
            DevicesMgr.SetKaraokeCombGainIndex(3, (int)fComb3Slider.CurValue);

            // Save
            fDpsParams.KaraokeCombGainIndex3 = (int)fComb3Slider.CurValue;
        }

        private void OnComb4SliderChanged(object sender, EventArgs e)
        {
            fComb4Slider.TextVal = FormatGain(fComb4Slider.CurValue / 120.0f);

            // Write the value to the DPS
            DevicesMgr.SetKaraokeCombGainIndex(4, (int)fComb4Slider.CurValue);

            // Save
            fDpsParams.KaraokeCombGainIndex4 = (int)fComb4Slider.CurValue;
        }

        private void OnAllpassBypassChanged(object sender, EventArgs e)
        {
            // The checkbox means bypass, so the enabled flag sent to the device and saved is its
            // inverse.
            DevicesMgr.SetKaraokeAllPassLPFEnabled(!fBypassAllpassCheck.Checked);
            fDpsParams.KaraokeAllPassLPFEnabled = !fBypassAllpassCheck.Checked;
        }

        private void OnCombBypassChanged(object sender, EventArgs e)
        {
            DevicesMgr.SetKaraokeCombLPFEnabled(!fBypassCombCheck.Checked);
            fDpsParams.KaraokeCombLPFEnabled = !fBypassCombCheck.Checked;
        }

        private void OnCutoffSliderChanged(object sender, EventArgs e)
        {
            // The slider position selects the label text from FcStrings. The device and fDpsParams
            // receive the position itself.
            fCutoffSlider.TextVal = (DpsParamData.FcStrings[(int)fCutoffSlider.CurValue] + " Hz");

            // Write the value to the DPS
            DevicesMgr.SetKaraokeFeedbackLPF((int)fCutoffSlider.CurValue);

            // Save
            fDpsParams.KaraokeFeedbackLPF = (int)fCutoffSlider.CurValue;
        }

        private void OnDelayReverbSliderChanged(object sender, EventArgs e)
        {
            // The cast binds tighter than the multiplication, so the position is truncated first:
            // 35.7 becomes 35, giving 3500. With the designer range of 1 to 70, this sends lengths
            // of 100 to 7000 to the device, while fDpsParams keeps the unscaled position.
            int value = (int)fDelayReverbSlider.CurValue * 100;
            fDelayReverbSlider.TextVal = string.Format("{0}", value);

            // Write the value to the DPS
            DevicesMgr.SetKaraokeReverbDelayLength(value);

            // Save
            fDpsParams.KaraokeReverbDelayLengthIndex = (int)fDelayReverbSlider.CurValue;
        }

        private void OnDelayEchoSliderChanged(object sender, EventArgs e)
        {
            // The same scaling as the reverb delay. With the designer range of 1 to 150, the
            // lengths run from 100 to 15000.
            int value = (int)fDelayEchoSlider.CurValue * 100;
            fDelayEchoSlider.TextVal = string.Format("{0}", value);

            // Write the value to the DPS
            DevicesMgr.SetKaraokeEchoDelayLength(value);

            // Save
            fDpsParams.KaraokeEchoDelayLengthIndex = (int)fDelayEchoSlider.CurValue;
        }

        private void OnGainReverbSliderChanged(object sender, EventArgs e)
        {
            // The readout is the position divided by 120, as with the comb gains, and the device
            // receives the index.
            fGainReverbSlider.TextVal = FormatGain(fGainReverbSlider.CurValue / 120.0f);

            // Write the value to the DPS
            DevicesMgr.SetKaraokeReverbGainIndex((int)fGainReverbSlider.CurValue);

            // Save
            fDpsParams.KaraokeReverbGainIndex = (int)fGainReverbSlider.CurValue;
        }

        private void OnGainEchoSliderChanged(object sender, EventArgs e)
        {
            fGainEchoSlider.TextVal = FormatGain(fGainEchoSlider.CurValue / 120.0f);

            // Write the value to the DPS
            DevicesMgr.SetKaraokeEchoGainIndex((int)fGainEchoSlider.CurValue);

            // Save
            fDpsParams.KaraokeEchoGainIndex = (int)fGainEchoSlider.CurValue;
        }

        private void OnGainDrySliderChanged(object sender, EventArgs e)
        {
            fGainDrySlider.TextVal = FormatGain(fGainDrySlider.CurValue / 120.0f);

            // Write the value to the DPS
            DevicesMgr.SetKaraokeDryGainIndex((int)fGainDrySlider.CurValue);

            // Save
            fDpsParams.KaraokeDryGainIndex = (int)fGainDrySlider.CurValue;
        }

        private void OnBypassCheckChanged(object sender, EventArgs e)
        {
            // As with the other bypass boxes, a checked box means karaoke is disabled on the
            // device.
            DevicesMgr.SetKaraokeEnabled(!fBypassCheck.Checked);
            fDpsParams.KaraokeEnabled = !fBypassCheck.Checked;

            // Disable other controls
            fComb1Slider.Enabled = !fBypassCheck.Checked;
            fComb2Slider.Enabled = !fBypassCheck.Checked;
            fComb3Slider.Enabled = !fBypassCheck.Checked;
            fComb4Slider.Enabled = !fBypassCheck.Checked;

            fBypassAllpassCheck.Enabled = !fBypassCheck.Checked;
            fBypassCombCheck.Enabled = !fBypassCheck.Checked;
            fCutoffSlider.Enabled = !fBypassCheck.Checked;

            fDelayReverbSlider.Enabled = !fBypassCheck.Checked;
            fDelayEchoSlider.Enabled = !fBypassCheck.Checked;

            fGainReverbSlider.Enabled = !fBypassCheck.Checked;
            fGainEchoSlider.Enabled = !fBypassCheck.Checked;
            fGainDrySlider.Enabled = !fBypassCheck.Checked;
        }

        #region - CONFIG MGMT -

        private void OnLoadClicked(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.DefaultExt = "bgkr";
            openFileDialog.Filter = "Profile (.bgkr)|*.bgkr";
            openFileDialog.AutoUpgradeEnabled = false;
            // The dialog opens in the process's current working directory.
            openFileDialog.InitialDirectory = Environment.CurrentDirectory;

            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // Clear form values and set the new values
                    int rc = DevicesMgr.LoadKaraokeProfile(openFileDialog.FileName);
                    // A nonzero return from LoadKaraokeProfile shows an error naming only the
                    // file. RefreshUiFromDevice still runs afterwards, so the controls always show
                    // whatever the device holds after the attempt.
                    if (rc != 0)
                    {
                        string fname = Path.GetFileName(openFileDialog.FileName);
                        DpsMessages.ShowErrorMsg(String.Format("Error opening karaoke profile {0}.", fname));
                    }

                    RefreshUiFromDevice();
                }
                catch (System.Exception exerr)
                {
                    // Exceptions from the load or the refresh are only written to the console, and
                    // the user sees no message for them.
                    System.Console.WriteLine(exerr.Message);
                }
            }
        }

        /// <summary>
        /// Private method to encode the karaoke values
        /// 
        /// </summary>
        /// <returns></returns>
        private String BgkrString()
        {
            // The profile is a header line followed by pairs of lines: a setting name, then its
            // value. The values come from the controls, not from the device. Enabled flags are the
            // inverse of the bypass boxes. Gains are written as user_gain_table entries, the
            // reverse of the IndexOf lookup in RefreshUiFromDevice. Delay lengths are the position
            // times 100, and feedbackLPF is the raw slider position.
            String bgkrData = "";
            bgkrData += "Fixed-Point Karaoke Preset\n";
            bgkrData += "enabled\n";
            // "1" means enabled, which is an unchecked bypass box.
            bgkrData += (fBypassCheck.Checked ? "0" : "1") + "\n";
            bgkrData += "combLPFEnabled\n";
            bgkrData += (fBypassCombCheck.Checked ? "0" : "1") + "\n";
            bgkrData += "allPassLPFEnabled\n";
            bgkrData += (fBypassAllpassCheck.Checked ? "0" : "1") + "\n";
            bgkrData += "combGain\n";
            // The table is indexed by the truncated slider position. For example, position 60
            // writes user_gain_table[60].
            bgkrData += DpsParamData.user_gain_table[(int)fComb1Slider.CurValue] + "\n";
            bgkrData += DpsParamData.user_gain_table[(int)fComb2Slider.CurValue] + "\n";
            bgkrData += DpsParamData.user_gain_table[(int)fComb3Slider.CurValue] + "\n";
            bgkrData += DpsParamData.user_gain_table[(int)fComb4Slider.CurValue] + "\n";
            bgkrData += "dryGain\n";
            bgkrData += DpsParamData.user_gain_table[(int)fGainDrySlider.CurValue] + "\n";
            bgkrData += "reverbGain\n";
            bgkrData += DpsParamData.user_gain_table[(int)fGainReverbSlider.CurValue] + "\n";
            bgkrData += "echoGain\n";
            bgkrData += DpsParamData.user_gain_table[(int)fGainEchoSlider.CurValue] + "\n";
            bgkrData += "echoDelayLength\n";
            bgkrData += (((int)fDelayEchoSlider.CurValue) * 100) + "\n";
            bgkrData += "reverbDelayLength\n";
            bgkrData += (((int)fDelayReverbSlider.CurValue) * 100) + "\n";
            bgkrData += "feedbackLPF\n";
            bgkrData += (int)fCutoffSlider.CurValue + "\n";
            return bgkrData;
        }

        private void OnSaveClicked(object sender, EventArgs e)
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.DefaultExt = "bgkr";
            saveFileDialog.Filter = "Profile (.bgkr)|*.bgkr";
            saveFileDialog.AutoUpgradeEnabled = false;
            saveFileDialog.InitialDirectory = System.Environment.CurrentDirectory;

            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                // Writing Karaoke file
                StreamWriter writer = new StreamWriter(saveFileDialog.OpenFile());
                if (writer != null)
                {
                    writer.Write(BgkrString());
                }
                writer.Dispose();
                writer.Close();
            }
        }

        #endregion
    }
}
