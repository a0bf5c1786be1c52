/*
 * Shows a small fixed dialog that activates or deactivates a license using an email and a key. The
 * constructor fills both boxes and the button caption from DpsCreds. One click handler does both
 * jobs. It first checks that the server can be reached. It then either activates with the typed
 * values and stores them, or asks for confirmation, deactivates with the stored values and wipes
 * them. Escape closes the form.
 */
using System;
using System.Windows.Forms;

namespace WelraTia
{
    public class ActivateForm : Form
    {
        private System.ComponentModel.IContainer components;
        private Label label1;
        private TextBox fEmailText;
        private Label label2;
        private TextBox fPasswordText;
        private Button fActivateButton;

        public ActivateForm()
        {
            InitializeComponent();
            fEmailText.Text = DpsCreds.Email;
            fPasswordText.Text = DpsCreds.Password;
            // This replaces the designer caption, and the same flag decides which branch
            // OnActivateClicked takes.
            fActivateButton.Text = DpsCreds.IsActivated ? Properties.Resources.Deactivate : Properties.Resources.Activate;
        }

        private void OnActivateClicked(object sender, EventArgs e)
        {
            // Both branches need the server, so when it can't be reached nothing changes and the
            // form stays open after the warning.
            if (!SOLROTIAAuthentication.SOLROTIAAuth.CheckServerConnection())
            {
                DpsMessages.ShowWarningMsg(Properties.Resources.InternetReqd);
                return;
            }

            var solrotiaAuth = new SOLROTIAAuthentication.SOLROTIAAuth();
            if (!DpsCreds.IsActivated)
            {
                Cursor = Cursors.WaitCursor;
                string errorMsg;
                // This is a blocking call on the UI thread. The default cursor comes back before
                // any message box, and errorMsg is appended in both outcomes.
                var success = solrotiaAuth.ActivateLicenseKey(fEmailText.Text, fPasswordText.Text, "YOUR_PRODUCT_ID", DpsCreds.MachineId, out errorMsg);
                Cursor = Cursors.Default;
                
                if (success)     
                {
                    // Only a successful activation stores the typed email and key, then saves the
                    // settings so they last beyond this session.
                    DpsCreds.Email = fEmailText.Text;
                    DpsCreds.Password = fPasswordText.Text;
                    Credential.Default.Save();
                    fActivateButton.Text = Properties.Resources.Deactivate;
                    DpsMessages.ShowInfoMsg(Properties.Resources.ActivateSuccess + "\n\n" + errorMsg);
                    Close();
                }
                else
                {
                    DpsMessages.ShowErrorMsg(Properties.Resources.ActivateFail + "\n\n" + errorMsg);
                    return;
                }
            }
            else
            {
                var result = DpsMessages.ShowWarningPrompt(Properties.Resources.DeactivatePrompt);
                if (result == DialogResult.OK)
                {
                    Cursor = Cursors.WaitCursor;
                    string errorMsg;
                    // This uses the stored values, not the text boxes, so edits made in the dialog
                    // don't change which license is deactivated. The local credentials, including
                    // RegKey, are cleared and saved once the call returns.
                    solrotiaAuth.DeactivateLicenseKey(DpsCreds.Email, DpsCreds.Password, "YOUR_PRODUCT_ID", DpsCreds.MachineId, out errorMsg);
                    DpsCreds.Email = "";
                    DpsCreds.Password = "";
                    DpsCreds.RegKey = "";
                    Credential.Default.Save();
                    fEmailText.Text = "";
                    fPasswordText.Text = "";
                    fActivateButton.Text = Properties.Resources.Activate;
                    Cursor = Cursors.Default;
                    Close();
                }
            }
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Escape closes the dialog, and the key is still passed on to the base handler.
            if (keyData == Keys.Escape)
            {
                Close();
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ActivateForm));
            this.label1 = new System.Windows.Forms.Label();
            this.fEmailText = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.fPasswordText = new System.Windows.Forms.TextBox();
            this.fActivateButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(48, 27);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(46, 18);
            this.label1.TabIndex = 0;
            this.label1.Text = "Email";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // fEmailText
            // 
            this.fEmailText.Font = new System.Drawing.Font("Avenir LT Std 45 Book", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.fEmailText.Location = new System.Drawing.Point(99, 25);
            this.fEmailText.Name = "fEmailText";
            this.fEmailText.Size = new System.Drawing.Size(317, 22);
            this.fEmailText.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(9, 69);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(85, 18);
            this.label2.TabIndex = 2;
            this.label2.Text = "License Key";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // fPasswordText
            // 
            this.fPasswordText.Font = new System.Drawing.Font("Avenir LT Std 45 Book", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.fPasswordText.Location = new System.Drawing.Point(99, 67);
            this.fPasswordText.Name = "fPasswordText";
            this.fPasswordText.Size = new System.Drawing.Size(317, 22);
            this.fPasswordText.TabIndex = 3;
            this.fPasswordText.UseSystemPasswordChar = true;
            // 
            // fActivateButton
            // 
            this.fActivateButton.AutoSize = true;
            this.fActivateButton.Location = new System.Drawing.Point(99, 107);
            this.fActivateButton.Name = "fActivateButton";
            this.fActivateButton.Size = new System.Drawing.Size(109, 30);
            this.fActivateButton.TabIndex = 4;
            this.fActivateButton.Text = "Deactivate";
            this.fActivateButton.UseVisualStyleBackColor = true;
            this.fActivateButton.Click += OnActivateClicked;
            // 
            // ActivateForm
            // 
            this.AcceptButton = this.fActivateButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(435, 153);
            this.Controls.Add(this.fActivateButton);
            this.Controls.Add(this.fPasswordText);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.fEmailText);
            this.Controls.Add(this.label1);
            this.Font = new System.Drawing.Font("Avenir LT Std 45 Book", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ActivateForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Activation";
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
