using System;
using System.Windows.Forms;
using WelraTia.Properties;

namespace WelraTia
{
    /// <summary>
    /// Names the twenty Daltaza presets of GlobalState, stores the current parameters into any
    /// of them, and saves them all with the index file of the main window.
    /// </summary>
    public partial class DaltazaPresetForm : Form
    {
        public DaltazaPresetForm()
        {
            InitializeComponent();
            BackgroundImage = SkinManager.Instance.MainBackground;
            Icon = Resources.DPSWrench;
        }

        /// <summary>
        /// Names are read again each time the window is shown, as a loaded state may have changed
        /// them.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (Visible)
            {
                for (int i = 0; i < GlobalState.kNumDaltazaPresets; i++)
                {
                    fNameTexts[i].Text = GlobalState.Instance.DaltazaPresetNames[i];
                }
            }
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

        private void OnNameChanged(object sender, EventArgs e)
        {
            TextBox box = (TextBox)sender;
            GlobalState.Instance.DaltazaPresetNames[(int)box.Tag] = box.Text;
        }

        /// <summary>
        /// Copies the current parameters, stereo widener included, into the preset.
        /// </summary>
        private void OnStoreClicked(object sender, EventArgs e)
        {
            GlobalState state = GlobalState.Instance;
            DpsParamData preset = state.DaltazaPresets[(int)((Control)sender).Tag];
            preset.SetCurStateFromSnapshot(state.CurParamData.SnapshotOfCurState());
            preset.SwSetCurStateFromSnapshot(state.CurParamData.SwSnapshotOfCurState());
        }

        private void OnSaveClicked(object sender, EventArgs e)
        {
            // The main window shows this form as its owner and records the saved file's name.
            fMainForm main = Owner as fMainForm;
            if (main != null)
            {
                main.SaveDaltazaIndices();
            }
        }
    }
}
