/*
 * A small fixed dialog that asks for a serial baud rate. Connect closes it with DialogResult.OK
 * and Cancel with DialogResult.Cancel, and the caller then reads Baud. An EventArgs type carrying
 * one string sits alongside it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using WelraTia.Properties;

namespace WelraTia
{
    public class SerialArmForm : Form
    {
        public SerialArmForm()
        {
            InitializeComponent();
            this.Icon = Resources.DPSWrench;
        }

        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Gives back the raw text, which starts as "115200"; it is not parsed or checked here.
        /// </summary>
        public String Baud
        {
            get { return fBaudRateText.Text; }
            set { fBaudRateText.Text = value; }
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
          this.fCancelButton = new System.Windows.Forms.Button();
          this.fConnectButton = new System.Windows.Forms.Button();
          this.fBaudRateText = new System.Windows.Forms.TextBox();
          this.label2 = new System.Windows.Forms.Label();
          this.SuspendLayout();
          // 
          // fCancelButton
          // 
          this.fCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
          this.fCancelButton.Location = new System.Drawing.Point(103, 55);
          this.fCancelButton.Name = "fCancelButton";
          this.fCancelButton.Size = new System.Drawing.Size(75, 30);
          this.fCancelButton.TabIndex = 13;
          this.fCancelButton.Text = "Cancel";
          this.fCancelButton.UseVisualStyleBackColor = true;
          // 
          // fConnectButton
          // 
          this.fConnectButton.DialogResult = System.Windows.Forms.DialogResult.OK;
          this.fConnectButton.Location = new System.Drawing.Point(22, 55);
          this.fConnectButton.Name = "fConnectButton";
          this.fConnectButton.Size = new System.Drawing.Size(75, 30);
          this.fConnectButton.TabIndex = 12;
          this.fConnectButton.Text = "Connect";
          this.fConnectButton.UseVisualStyleBackColor = true;
          // 
          // fBaudRateText
          // 
          this.fBaudRateText.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
          this.fBaudRateText.Location = new System.Drawing.Point(103, 18);
          this.fBaudRateText.Name = "fBaudRateText";
          this.fBaudRateText.Size = new System.Drawing.Size(70, 21);
          this.fBaudRateText.TabIndex = 11;
          this.fBaudRateText.Text = "115200";
          // 
          // label2
          // 
          this.label2.AutoSize = true;
          this.label2.Location = new System.Drawing.Point(36, 23);
          this.label2.Name = "label2";
          this.label2.Size = new System.Drawing.Size(61, 13);
          this.label2.TabIndex = 10;
          this.label2.Text = "Baud Rate:";
          this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
          // 
          // SerialArmForm
          // 
          this.AcceptButton = this.fConnectButton;
          this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
          this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
          this.CancelButton = this.fCancelButton;
          this.ClientSize = new System.Drawing.Size(199, 101);
          this.Controls.Add(this.fCancelButton);
          this.Controls.Add(this.fConnectButton);
          this.Controls.Add(this.fBaudRateText);
          this.Controls.Add(this.label2);
          this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
          this.MaximizeBox = false;
          this.MinimizeBox = false;
          this.Name = "SerialArmForm";
          this.Text = "Serial ARM Connect";
          this.ResumeLayout(false);
          this.PerformLayout();

        }
        #endregion

        private Button fCancelButton;
        private Button fConnectButton;
        private TextBox fBaudRateText;
        private Label label2;

    
    }

    public class OutputParamArmArgs : EventArgs
    {
        public string OutputParamStr { get; set; }

        /// <summary>
        /// With this constructor, OutputParamStr stays null until it is set.
        /// </summary>
        public OutputParamArmArgs()
        {
        }

        public OutputParamArmArgs(string outStr)
        {
            this.OutputParamStr = outStr;
        }
    }
}
