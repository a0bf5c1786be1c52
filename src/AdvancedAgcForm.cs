/*
 * Edits extra settings for one of four compressors, chosen by CompressorNum. Each control change
 * is copied into the matching field of GlobalState.Instance.CurParamData and sent to DevicesMgr.
 * One shared instance lives in PublicForm, and a close by the user only hides it, so its state
 * survives between showings. Set CompressorNum before assigning ReleaseMode, LogScale or
 * LookAhead. Those setters change the controls, which fires the handlers that push values to state
 * and device.
 */
using System;
using System.Windows.Forms;

namespace WelraTia
{
    public class AdvancedAgcForm : Form
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// This instance is created once when the type loads. Because user closes only hide it, it
        /// can be shown again and again.
        /// </summary>
        public static AdvancedAgcForm PublicForm = new AdvancedAgcForm();
        /// <summary>
        /// The designer hides the release mode and log scale spinners and their labels; only the
        /// two check boxes are visible.
        /// </summary>
        private NumericUpDown fReleaseMode;
        private Label label1;
        private Label label2;
        private NumericUpDown fLogScale;
        private CheckBox fLookAheadCheck;
        private CheckBox fLogReleaseCheck;
        /// <summary>
        /// Values 0 to 2 select the numbered Agc fields and 3 selects the AgcSw fields. Any other
        /// value updates no state field, but the handlers still pass it to DevicesMgr.
        /// </summary>
        public int CompressorNum { get; set; }
        /// <summary>
        /// The designer sets the spinner range to 0 to 254, so assigning a value outside it throws.
        /// An assignment that changes the value raises OnReleaseModeChanged.
        /// </summary>
        public int ReleaseMode
        {
            get { return (int)fReleaseMode.Value; }
            set { fReleaseMode.Value = value; }
        }
        public int LogScale
        {
            get { return (int)fLogScale.Value; }
            set { fLogScale.Value = value; }
        }
        /// <summary>
        /// Setting a different value fires OnLookAheadChanged, which writes both the state and the
        /// device.
        /// </summary>
        public bool LookAhead
        {
            get { return fLookAheadCheck.Checked; }
            set { fLookAheadCheck.Checked = value; }
        }

        public AdvancedAgcForm()
        {
            InitializeComponent();
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            // Only a user close becomes a hide. Closes for other reasons, such as application
            // exit, go ahead and dispose the form.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
        }

        private void OnReleaseModeChanged(object sender, EventArgs e)
        {
            switch (CompressorNum)
            {
                case 0: GlobalState.Instance.CurParamData.Agc1ReleaseMode = (int)fReleaseMode.Value; break;
                case 1: GlobalState.Instance.CurParamData.Agc2ReleaseMode = (int)fReleaseMode.Value; break;
                case 2: GlobalState.Instance.CurParamData.Agc3ReleaseMode = (int)fReleaseMode.Value; break;
                case 3: GlobalState.Instance.CurParamData.AgcSwReleaseMode = (int)fReleaseMode.Value; break;
            }
            DevicesMgr.SetCompressorReleaseMode(CompressorNum, (int)fReleaseMode.Value);
        }

        private void OnLogScaleChanged(object sender, EventArgs e)
        {
            switch (CompressorNum)
            {
                case 0: GlobalState.Instance.CurParamData.Agc1LogScale = (int)fLogScale.Value; break;
                case 1: GlobalState.Instance.CurParamData.Agc2LogScale = (int)fLogScale.Value; break;
                case 2: GlobalState.Instance.CurParamData.Agc3LogScale = (int)fLogScale.Value; break;
                case 3: GlobalState.Instance.CurParamData.AgcSwLogScale = (int)fLogScale.Value; break;
            }
            DevicesMgr.SetCompressorLogScale(CompressorNum, (int)fLogScale.Value);
        }

        private void OnLookAheadChanged(object sender, EventArgs e)
        {
            switch (CompressorNum)
            {
                case 0: GlobalState.Instance.CurParamData.Agc1LookAhead = fLookAheadCheck.Checked; break;
                case 1: GlobalState.Instance.CurParamData.Agc2LookAhead = fLookAheadCheck.Checked; break;
                case 2: GlobalState.Instance.CurParamData.Agc3LookAhead = fLookAheadCheck.Checked; break;
                case 3: GlobalState.Instance.CurParamData.AgcSwLookAhead = fLookAheadCheck.Checked; break;
            }
            DevicesMgr.SetCompressorLookAhead(CompressorNum, fLookAheadCheck.Checked);
        }

        private void OnLogReleaseChanged(object sender, EventArgs e)
        {
            // Checked maps to release mode 2 and unchecked to 0. For example, ticking the box with
            // CompressorNum 1 sets Agc2ReleaseMode to 2. This writes the same field as
            // OnReleaseModeChanged, and neither handler updates the other control.
            int releaseMode = fLogReleaseCheck.Checked ? 2 : 0;
            switch (CompressorNum)
            {
                case 0: GlobalState.Instance.CurParamData.Agc1ReleaseMode = releaseMode; break;
                case 1: GlobalState.Instance.CurParamData.Agc2ReleaseMode = releaseMode; break;
                case 2: GlobalState.Instance.CurParamData.Agc3ReleaseMode = releaseMode; break;
                case 3: GlobalState.Instance.CurParamData.AgcSwReleaseMode = releaseMode; break;
            }
            DevicesMgr.SetCompressorReleaseMode(CompressorNum, releaseMode);
        }

#region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.fReleaseMode = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.fLogScale = new System.Windows.Forms.NumericUpDown();
            this.fLookAheadCheck = new System.Windows.Forms.CheckBox();
            this.fLogReleaseCheck = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.fReleaseMode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fLogScale)).BeginInit();
            this.SuspendLayout();
            // 
            // fReleaseMode
            // 
            this.fReleaseMode.Location = new System.Drawing.Point(178, 72);
            this.fReleaseMode.Maximum = new decimal(new int[] {
            254,
            0,
            0,
            0});
            this.fReleaseMode.Name = "fReleaseMode";
            this.fReleaseMode.Size = new System.Drawing.Size(67, 20);
            this.fReleaseMode.TabIndex = 0;
            this.fReleaseMode.Visible = false;
            this.fReleaseMode.ValueChanged += OnReleaseModeChanged;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(96, 74);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(76, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Release Mode";
            this.label1.Visible = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(96, 100);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(55, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Log Scale";
            this.label2.Visible = false;
            // 
            // fLogScale
            // 
            this.fLogScale.Location = new System.Drawing.Point(178, 98);
            this.fLogScale.Maximum = new decimal(new int[] {
            254,
            0,
            0,
            0});
            this.fLogScale.Name = "fLogScale";
            this.fLogScale.Size = new System.Drawing.Size(67, 20);
            this.fLogScale.TabIndex = 2;
            this.fLogScale.Visible = false;
            this.fLogScale.ValueChanged += OnLogScaleChanged;
            // 
            // fLookAheadCheck
            // 
            this.fLookAheadCheck.AutoSize = true;
            this.fLookAheadCheck.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.fLookAheadCheck.Location = new System.Drawing.Point(80, 26);
            this.fLookAheadCheck.Name = "fLookAheadCheck";
            this.fLookAheadCheck.Size = new System.Drawing.Size(84, 17);
            this.fLookAheadCheck.TabIndex = 4;
            this.fLookAheadCheck.Text = "Look Ahead";
            this.fLookAheadCheck.UseVisualStyleBackColor = true;
            this.fLookAheadCheck.CheckedChanged += OnLookAheadChanged;
            // 
            // fLogReleaseCheck
            // 
            this.fLogReleaseCheck.AutoSize = true;
            this.fLogReleaseCheck.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.fLogReleaseCheck.Location = new System.Drawing.Point(42, 49);
            this.fLogReleaseCheck.Name = "fLogReleaseCheck";
            this.fLogReleaseCheck.Size = new System.Drawing.Size(122, 17);
            this.fLogReleaseCheck.TabIndex = 5;
            this.fLogReleaseCheck.Text = "Logarithmic Release";
            this.fLogReleaseCheck.UseVisualStyleBackColor = true;
            this.fLogReleaseCheck.CheckedChanged += OnLogReleaseChanged;
            // 
            // AdvancedAgcForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(228, 116);
            this.Controls.Add(this.fLogReleaseCheck);
            this.Controls.Add(this.fLookAheadCheck);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.fLogScale);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.fReleaseMode);
            this.MaximizeBox = false;
            this.Name = "AdvancedAgcForm";
            this.ShowIcon = false;
            ((System.ComponentModel.ISupportInitialize)(this.fReleaseMode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fLogScale)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
#endregion

    }
}
