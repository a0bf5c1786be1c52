using System;
using System.Windows.Forms;
using WelraTia.Properties;

namespace WelraTia
{
    /// <summary>
    /// General information, the notes of presets A to D and comments. Each box writes its text
    /// into GlobalState as it changes, so Save State and the index exports carry it.
    /// </summary>
    public partial class NotesForm : Form
    {
        public NotesForm()
        {
            InitializeComponent();
            BackgroundImage = SkinManager.Instance.MainBackground;
            Icon = Resources.DPSWrench;

            // Each box keeps only its own field, so filling one box never overwrites another's.
            fGeneralText.TextChanged += delegate { GlobalState.Instance.GeneralInfo = fGeneralText.Text; };
            fPresetAText.TextChanged += delegate { GlobalState.Instance.PresetANotes = fPresetAText.Text; };
            fPresetBText.TextChanged += delegate { GlobalState.Instance.PresetBNotes = fPresetBText.Text; };
            fPresetCText.TextChanged += delegate { GlobalState.Instance.PresetCNotes = fPresetCText.Text; };
            fPresetDText.TextChanged += delegate { GlobalState.Instance.PresetDNotes = fPresetDText.Text; };
            fCommentsText.TextChanged += delegate { GlobalState.Instance.Comments = fCommentsText.Text; };
        }

        public string GeneralInfo
        {
            get { return fGeneralText.Text; }
            set { fGeneralText.Text = value; }
        }

        public string PresetAText
        {
            get { return fPresetAText.Text; }
            set { fPresetAText.Text = value; }
        }

        public string PresetBText
        {
            get { return fPresetBText.Text; }
            set { fPresetBText.Text = value; }
        }

        public string PresetCText
        {
            get { return fPresetCText.Text; }
            set { fPresetCText.Text = value; }
        }

        public string PresetDText
        {
            get { return fPresetDText.Text; }
            set { fPresetDText.Text = value; }
        }

        public string CommentsText
        {
            get { return fCommentsText.Text; }
            set { fCommentsText.Text = value; }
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
    }
}
