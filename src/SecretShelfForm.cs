/*
 * A hidden settings window with eight vertical sliders that set shelf and output gains on the
 * connected device. On load, each slider is bound to an index property on the shared parameter
 * object. Moving a slider turns its index into decibels, shows that value, writes the index back
 * to the parameter object and sends the gain to DevicesMgr. Closing the window by hand only hides
 * it, and a password box checks the typed secret when Enter is pressed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using WelraTia.Properties;
using WelraTia.Custom_Controls;

namespace WelraTia
{
    public class SecretShelfForm : Form
    {
        private DpsParamData fDpsParams;

        public SecretShelfForm()
        {
          InitializeComponent();
          this.BackgroundImage = SkinManager.Instance.MainBackground;
          this.Icon = Resources.DPSWrench;
          // This is the shared global parameter object, not a copy, so the index writes in the
          // slider handlers change state that the rest of the program sees.
          fDpsParams = GlobalState.Instance.CurParamData;
          // The box starts out holding the saved secret, and UseSystemPasswordChar masks it.
          fPasswordText.Text = DpsCreds.SavedSecret;
        }

        private System.ComponentModel.IContainer components;

        protected override void OnLoad(EventArgs e)
        {
          base.OnLoad(e);
          var bindingSource0 = new BindingSource();
          bindingSource0.DataSource = fDpsParams;
          // DataSourceUpdateMode.Never makes each binding one-way, from the parameter object to
          // the slider, so the handlers below must write the index back themselves.
          fPreLoSlider.DataBindings.Add("CurValue", bindingSource0, "Shelf1GainIdx", false, DataSourceUpdateMode.Never);
          fPreHiSlider.DataBindings.Add("CurValue", bindingSource0, "Shelf2GainIdx", false, DataSourceUpdateMode.Never);
          fPostLoSlider.DataBindings.Add("CurValue", bindingSource0, "Shelf3GainIdx", false, DataSourceUpdateMode.Never);
          fPostHiSlider.DataBindings.Add("CurValue", bindingSource0, "Shelf4GainIdx", false, DataSourceUpdateMode.Never);
          fLoShelfSlider.DataBindings.Add("CurValue", bindingSource0, "ShelfSwLoGainIdx", false, DataSourceUpdateMode.Never);
          fHiShelfSlider.DataBindings.Add("CurValue", bindingSource0, "ShelfSwHiGainIdx", false, DataSourceUpdateMode.Never);
          fLoOutputSlider.DataBindings.Add("CurValue", bindingSource0, "LoGainSwIdx", false, DataSourceUpdateMode.Never);
          fMidOutputSlider.DataBindings.Add("CurValue", bindingSource0, "MidGainSwIdx", false, DataSourceUpdateMode.Never);
        }


        /// <summary>
        /// Event fires when form close event happens; need to be intercepted since
        /// multiple instantiations of this form can cause issues.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Hide form if user is closing it.
            base.OnFormClosing(e);
            // Only a user close is cancelled; any other close reason lets the form close normally.
            // Hiding keeps this instance alive so the same form can be shown again.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                this.Hide();
            }
        }

        // Event Handlers for all UI changes.

        private void OnPreLoSliderChanged(object sender, EventArgs e)
        {
            // Maps slider index to decibels as (index - 48) / 2 + 12 in float math: 0 gives -12.0,
            // the default 24 gives 0.0 and 48 gives +12.0.
            var dBGain = (fPreLoSlider.CurValue - 48) / 2 + 12;
            fPreLoSlider.TextVal = String.Format("{0:0.0}", dBGain);
            fDpsParams.Shelf1GainIdx = (int)fPreLoSlider.CurValue;
            // Channel 0 here; the other three shelf handlers use channels 1, 2 and 3 in the same
            // way.
            DevicesMgr.SetShelfGainDb(0, dBGain);
        }

        private void OnPreHiSliderChanged(object sender, EventArgs e)
        {
            var dBGain = (fPreHiSlider.CurValue - 48) / 2 + 12;
            fPreHiSlider.TextVal = String.Format("{0:0.0}", dBGain);
            fDpsParams.Shelf2GainIdx = (int)fPreHiSlider.CurValue;
            DevicesMgr.SetShelfGainDb(1, dBGain);
        }

        private void OnPostLoSliderChanged(object sender, EventArgs e)
        {
            var dBGain = (fPostLoSlider.CurValue - 48) / 2 + 12;
            fPostLoSlider.TextVal = String.Format("{0:0.0}", dBGain);
            fDpsParams.Shelf3GainIdx = (int)fPostLoSlider.CurValue;
            DevicesMgr.SetShelfGainDb(2, dBGain);
        }

        private void OnPostHiSliderChanged(object sender, EventArgs e)
        {
            var dBGain = (fPostHiSlider.CurValue - 48) / 2 + 12;
            fPostHiSlider.TextVal = String.Format("{0:0.0}", dBGain);
            fDpsParams.Shelf4GainIdx = (int)fPostHiSlider.CurValue;
            DevicesMgr.SetShelfGainDb(3, dBGain);
        }

        private void OnLoShelfSliderChanged(object sender, EventArgs e)
        {
          var dBGain = (fLoShelfSlider.CurValue - 48) / 2 + 12;
          fLoShelfSlider.TextVal = String.Format("{0:0.0}", dBGain);
          fDpsParams.ShelfSwLoGainIdx = (int)fLoShelfSlider.CurValue;
          DevicesMgr.SetStereoShelfLoGainDb( dBGain );
        }

        private void OnHiShelfSliderChanged(object sender, EventArgs e)
        {
          // This slider's MinVal is 24, so its readout only runs from 0.0 to +12.0 dB.
          var dBGain = (fHiShelfSlider.CurValue - 48) / 2 + 12;
          fHiShelfSlider.TextVal = String.Format("{0:0.0}", dBGain);
          fDpsParams.ShelfSwHiGainIdx = (int)fHiShelfSlider.CurValue;
          // Also records the slider's position as a percentage of its own range: with min 24 and
          // max 48, an index of 36 gives (12 / 24) * 100 = 50.
          fDpsParams.SenseSwIdx = (int)((fHiShelfSlider.CurValue - fHiShelfSlider.MinVal) / (fHiShelfSlider.MaxVal - fHiShelfSlider.MinVal) * 100.0f);
          DevicesMgr.SetStereoShelfHiGainDb(dBGain);
        }

        private void OnLoOutputSliderChanged(object sender, EventArgs e)
        {
            var dBGain = (fLoOutputSlider.CurValue - 48) / 2 + 12;
            fLoOutputSlider.TextVal = String.Format("{0:0.0}", dBGain);
            fDpsParams.LoGainSwIdx = (int)fLoOutputSlider.CurValue;
            // The device gets the decibel value read back from the parameter object after the
            // index is set, not the local dBGain used for the readout.
            DevicesMgr.SetStereoLoGainDb( (float)fDpsParams.LoGainSwDb ); 
        }

        private void OnMidOutputSliderChanged(object sender, EventArgs e)
        {
            var dBGain = (fMidOutputSlider.CurValue - 48) / 2 + 12;
            fMidOutputSlider.TextVal = String.Format("{0:0.0}", dBGain);
            fDpsParams.MidGainSwIdx = (int)fMidOutputSlider.CurValue;
            DevicesMgr.SetStereoMidGainDb( (float)fDpsParams.MidGainSwDb ); 
        }

        private void OnPasswordKeyUp(object sender, KeyEventArgs e)
        {
            // Keys.Enter and Keys.Return have the same value, so this test matches one key.
            if(e.KeyCode == Keys.Enter || e.KeyCode == Keys.Return)
            {
                DpsCreds.ValidateSecret(fPasswordText.Text);
                // The box is reloaded from the stored secret after validation, so it shows
                // whatever DpsCreds now holds instead of the typed text.
                fPasswordText.Text = DpsCreds.SavedSecret;
            }
        }


        protected override void Dispose(bool disposing)
        {
            // Disposes the designer component container only when called from Dispose and the
            // container exists, then passes on to the base form.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
          this.fMidOutputSlider = new VertSliderReadout();
          this.fLoOutputSlider = new VertSliderReadout();
          this.fHiShelfSlider = new VertSliderReadout();
          this.fLoShelfSlider = new VertSliderReadout();
          this.fPostHiSlider = new VertSliderReadout();
          this.fPostLoSlider = new VertSliderReadout();
          this.fPreHiSlider = new VertSliderReadout();
          this.fPreLoSlider = new VertSliderReadout();
          this.fPasswordText = new System.Windows.Forms.TextBox();
          this.SuspendLayout();
          // 
          // fMidOutputSlider
          // 
          this.fMidOutputSlider.BackColor = System.Drawing.Color.Transparent;
          this.fMidOutputSlider.CurValue = 50F;
          this.fMidOutputSlider.DefaultVal = 24F;
          this.fMidOutputSlider.LabelText = "";
          this.fMidOutputSlider.Location = new System.Drawing.Point(316, 238);
          this.fMidOutputSlider.MaxVal = 48F;
          this.fMidOutputSlider.MinVal = 0F;
          this.fMidOutputSlider.Name = "fMidOutputSlider";
          this.fMidOutputSlider.Size = new System.Drawing.Size(50, 220);
          this.fMidOutputSlider.TabIndex = 109;
          this.fMidOutputSlider.TextVal = "";
          this.fMidOutputSlider.SliderValueChanged += new ValueChanged(this.OnMidOutputSliderChanged);
          // 
          // fLoOutputSlider
          // 
          this.fLoOutputSlider.BackColor = System.Drawing.Color.Transparent;
          this.fLoOutputSlider.CurValue = 50F;
          this.fLoOutputSlider.DefaultVal = 24F;
          this.fLoOutputSlider.LabelText = "";
          this.fLoOutputSlider.Location = new System.Drawing.Point(244, 238);
          this.fLoOutputSlider.MaxVal = 48F;
          this.fLoOutputSlider.MinVal = 0F;
          this.fLoOutputSlider.Name = "fLoOutputSlider";
          this.fLoOutputSlider.Size = new System.Drawing.Size(50, 220);
          this.fLoOutputSlider.TabIndex = 108;
          this.fLoOutputSlider.TextVal = "";
          this.fLoOutputSlider.SliderValueChanged += new ValueChanged(this.OnLoOutputSliderChanged);
          // 
          // fHiShelfSlider
          // 
          this.fHiShelfSlider.BackColor = System.Drawing.Color.Transparent;
          this.fHiShelfSlider.CurValue = 50F;
          this.fHiShelfSlider.DefaultVal = 24F;
          this.fHiShelfSlider.LabelText = "";
          this.fHiShelfSlider.Location = new System.Drawing.Point(112, 238);
          this.fHiShelfSlider.MaxVal = 48F;
          this.fHiShelfSlider.MinVal = 24F;
          this.fHiShelfSlider.Name = "fHiShelfSlider";
          this.fHiShelfSlider.Size = new System.Drawing.Size(50, 220);
          this.fHiShelfSlider.TabIndex = 107;
          this.fHiShelfSlider.TextVal = "";
          this.fHiShelfSlider.SliderValueChanged += new ValueChanged(this.OnHiShelfSliderChanged);
          // 
          // fLoShelfSlider
          // 
          this.fLoShelfSlider.BackColor = System.Drawing.Color.Transparent;
          this.fLoShelfSlider.CurValue = 50F;
          this.fLoShelfSlider.DefaultVal = 24F;
          this.fLoShelfSlider.LabelText = "";
          this.fLoShelfSlider.Location = new System.Drawing.Point(38, 238);
          this.fLoShelfSlider.MaxVal = 48F;
          this.fLoShelfSlider.MinVal = 0F;
          this.fLoShelfSlider.Name = "fLoShelfSlider";
          this.fLoShelfSlider.Size = new System.Drawing.Size(50, 220);
          this.fLoShelfSlider.TabIndex = 106;
          this.fLoShelfSlider.TextVal = "";
          this.fLoShelfSlider.SliderValueChanged += new ValueChanged(this.OnLoShelfSliderChanged);
          // 
          // fPostHiSlider
          // 
          this.fPostHiSlider.BackColor = System.Drawing.Color.Transparent;
          this.fPostHiSlider.CurValue = 50F;
          this.fPostHiSlider.DefaultVal = 24F;
          this.fPostHiSlider.LabelText = "";
          this.fPostHiSlider.Location = new System.Drawing.Point(316, 12);
          this.fPostHiSlider.MaxVal = 48F;
          this.fPostHiSlider.MinVal = 0F;
          this.fPostHiSlider.Name = "fPostHiSlider";
          this.fPostHiSlider.Size = new System.Drawing.Size(50, 220);
          this.fPostHiSlider.TabIndex = 105;
          this.fPostHiSlider.TextVal = "";
          this.fPostHiSlider.SliderValueChanged += new ValueChanged(this.OnPostHiSliderChanged);
          // 
          // fPostLoSlider
          // 
          this.fPostLoSlider.BackColor = System.Drawing.Color.Transparent;
          this.fPostLoSlider.CurValue = 0F;
          this.fPostLoSlider.DefaultVal = 24F;
          this.fPostLoSlider.LabelText = "";
          this.fPostLoSlider.Location = new System.Drawing.Point(244, 12);
          this.fPostLoSlider.MaxVal = 48F;
          this.fPostLoSlider.MinVal = 0F;
          this.fPostLoSlider.Name = "fPostLoSlider";
          this.fPostLoSlider.Size = new System.Drawing.Size(50, 220);
          this.fPostLoSlider.TabIndex = 104;
          this.fPostLoSlider.TextVal = "";
          this.fPostLoSlider.SliderValueChanged += new ValueChanged(this.OnPostLoSliderChanged);
          // 
          // fPreHiSlider
          // 
          this.fPreHiSlider.BackColor = System.Drawing.Color.Transparent;
          this.fPreHiSlider.CurValue = 0F;
          this.fPreHiSlider.DefaultVal = 24F;
          this.fPreHiSlider.LabelText = "";
          this.fPreHiSlider.Location = new System.Drawing.Point(112, 12);
          this.fPreHiSlider.MaxVal = 48F;
          this.fPreHiSlider.MinVal = 0F;
          this.fPreHiSlider.Name = "fPreHiSlider";
          this.fPreHiSlider.Size = new System.Drawing.Size(50, 220);
          this.fPreHiSlider.TabIndex = 103;
          this.fPreHiSlider.TextVal = "";
          this.fPreHiSlider.SliderValueChanged += new ValueChanged(this.OnPreHiSliderChanged);
          // 
          // fPreLoSlider
          // 
          this.fPreLoSlider.BackColor = System.Drawing.Color.Transparent;
          this.fPreLoSlider.CurValue = 50F;
          this.fPreLoSlider.DefaultVal = 24F;
          this.fPreLoSlider.LabelText = "";
          this.fPreLoSlider.Location = new System.Drawing.Point(38, 12);
          this.fPreLoSlider.MaxVal = 48F;
          this.fPreLoSlider.MinVal = 0F;
          this.fPreLoSlider.Name = "fPreLoSlider";
          this.fPreLoSlider.Size = new System.Drawing.Size(50, 220);
          this.fPreLoSlider.TabIndex = 102;
          this.fPreLoSlider.TextVal = "";
          this.fPreLoSlider.SliderValueChanged += new ValueChanged(this.OnPreLoSliderChanged);
          // 
          // fPasswordText
          // 
          this.fPasswordText.BackColor = System.Drawing.SystemColors.ControlLight;
          this.fPasswordText.Location = new System.Drawing.Point(38, 435);
          this.fPasswordText.Name = "fPasswordText";
          this.fPasswordText.Size = new System.Drawing.Size(124, 20);
          this.fPasswordText.TabIndex = 110;
          this.fPasswordText.UseSystemPasswordChar = true;
          this.fPasswordText.KeyUp += OnPasswordKeyUp;
          // 
          // SecretShelfForm
          // 
          this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
          this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
          this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
          this.ClientSize = new System.Drawing.Size(411, 467);
          this.Controls.Add(this.fPasswordText);
          this.Controls.Add(this.fMidOutputSlider);
          this.Controls.Add(this.fLoOutputSlider);
          this.Controls.Add(this.fHiShelfSlider);
          this.Controls.Add(this.fLoShelfSlider);
          this.Controls.Add(this.fPostHiSlider);
          this.Controls.Add(this.fPostLoSlider);
          this.Controls.Add(this.fPreHiSlider);
          this.Controls.Add(this.fPreLoSlider);
          this.MaximizeBox = false;
          this.Name = "SecretShelfForm";
          this.Text = "For Internal Use Only";
          this.ResumeLayout(false);
          this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// Designer-created sliders; the top row at y 12 holds the four numbered shelves, and the
        /// bottom row at y 238 holds the stereo shelves and outputs.
        /// </summary>
        private VertSliderReadout fPreLoSlider;
        private VertSliderReadout fPreHiSlider;
        private VertSliderReadout fPostLoSlider;
        private VertSliderReadout fPostHiSlider;
        private VertSliderReadout fLoShelfSlider;
        private VertSliderReadout fHiShelfSlider;
        private VertSliderReadout fLoOutputSlider;
        private VertSliderReadout fMidOutputSlider;
        private TextBox fPasswordText;

    
    }

}
