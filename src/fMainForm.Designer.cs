namespace WelraTia
{
    partial class fMainForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            CleanupAppOnExit();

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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fMainForm));
            this.fMainMenu = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveProfileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveProfileV2ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem9 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem10 = new System.Windows.Forms.ToolStripMenuItem();
            this.daltazaIndicesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.loadProfileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.quitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.settingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.preferencesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.hotKeysToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fMetersEnabledMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.fMeterSmoothMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.fDpsBypassedMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.fPadBypassedMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.fSkinMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fSkinsMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.fNoiseGateMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.fParameterMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fMetersMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fStereoWidenMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fLimiterMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fUserCtrlMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fNoiseGateMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fSerialDebugMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fMixersMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fReverbMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fVirtualBassMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fNotesMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fPlatformMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.activationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.fLocalMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fOutputDeviceMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.fLocalFixedMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fOutputFixedMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.fSerialARMMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.fSerialPortsMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.fPullArmDataMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.daltazaBridgeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dPSConnectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dSPDisconnectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.reSendCommandsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.presetManagerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.onlineHelpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dPSTuningToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.fMelvibexPortsMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.fMelvibexCevaPortsMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.customLabel1 = new WelraTia.Custom_Controls.CustomLabel();
            this.fSignalFlowDropDown = new WelraTia.Custom_Controls.CustomDropDown();
            this.fVersionLabel = new WelraTia.Custom_Controls.CustomLabel();
            this.fTuningInfoPanel = new WelraTia.Custom_Controls.TuningInfoPanel();
            this.fOnOffButton = new WelraTia.ImageCheckbox();
            this.fSignalFlowPanel = new WelraTia.SignalFlowPanel();
            this.fMainMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // fMainMenu
            // 
            this.fMainMenu.BackColor = System.Drawing.Color.Transparent;
            this.fMainMenu.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.fMainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.settingsToolStripMenuItem,
            this.fNoiseGateMenu,
            this.fPlatformMenu,
            this.helpToolStripMenuItem});
            this.fMainMenu.Location = new System.Drawing.Point(0, 0);
            this.fMainMenu.Name = "fMainMenu";
            this.fMainMenu.Size = new System.Drawing.Size(734, 24);
            this.fMainMenu.TabIndex = 0;
            this.fMainMenu.Text = "MainMenu";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.saveProfileToolStripMenuItem,
            this.saveProfileV2ToolStripMenuItem,
            this.toolStripMenuItem3,
            this.toolStripSeparator6,
            this.toolStripMenuItem9,
            this.toolStripSeparator5,
            this.loadProfileToolStripMenuItem,
            this.toolStripSeparator2,
            this.toolStripMenuItem1,
            this.toolStripMenuItem2,
            this.toolStripSeparator1,
            this.quitToolStripMenuItem});
            this.fileToolStripMenuItem.ForeColor = System.Drawing.SystemColors.ControlText;
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.fileToolStripMenuItem.Text = "File";
            // 
            // saveProfileToolStripMenuItem
            // 
            this.saveProfileToolStripMenuItem.Name = "saveProfileToolStripMenuItem";
            this.saveProfileToolStripMenuItem.Size = new System.Drawing.Size(169, 22);
            this.saveProfileToolStripMenuItem.Text = "Save BGVA";
            this.saveProfileToolStripMenuItem.Click += new System.EventHandler(OnSaveProfile);
            // 
            // saveProfileV2ToolStripMenuItem
            // 
            this.saveProfileV2ToolStripMenuItem.Name = "saveProfileV2ToolStripMenuItem";
            this.saveProfileV2ToolStripMenuItem.Size = new System.Drawing.Size(169, 22);
            this.saveProfileV2ToolStripMenuItem.Text = "Save BGVX";
            this.saveProfileV2ToolStripMenuItem.Click += new System.EventHandler(OnSaveProfileVer2);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(169, 22);
            this.toolStripMenuItem3.Text = "Save BSWT";
            this.toolStripMenuItem3.Click += new System.EventHandler(OnSaveStereoProfile);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(166, 6);
            // 
            // toolStripMenuItem9
            // 
            this.toolStripMenuItem9.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem10,
            this.daltazaIndicesToolStripMenuItem,
            new System.Windows.Forms.ToolStripMenuItem("MStar", null, this.OnExportToMStar),
            new System.Windows.Forms.ToolStripMenuItem("Melvibex", null, this.OnExportMelvibex),
            new System.Windows.Forms.ToolStripMenuItem("Melvibex 4.1", null, this.OnExportMelvibex4Pt1),
            new System.Windows.Forms.ToolStripMenuItem("Melvibex CEVA", null, this.OnExportMelvibexCeva),
            new System.Windows.Forms.ToolStripMenuItem("Jacinto 6 Source", null, this.OnExportJacinto6)});
            this.toolStripMenuItem9.Name = "toolStripMenuItem9";
            this.toolStripMenuItem9.Size = new System.Drawing.Size(169, 22);
            this.toolStripMenuItem9.Text = "Export";
            // 
            // toolStripMenuItem10
            // 
            this.toolStripMenuItem10.Name = "toolStripMenuItem10";
            this.toolStripMenuItem10.Size = new System.Drawing.Size(161, 22);
            this.toolStripMenuItem10.Text = "ARM Indices";
            this.toolStripMenuItem10.Click += new System.EventHandler(this.OnSaveArmIndices);
            // 
            // daltazaIndicesToolStripMenuItem
            // 
            this.daltazaIndicesToolStripMenuItem.Name = "daltazaIndicesToolStripMenuItem";
            this.daltazaIndicesToolStripMenuItem.Size = new System.Drawing.Size(161, 22);
            this.daltazaIndicesToolStripMenuItem.Text = "Daltaza Indices";
            this.daltazaIndicesToolStripMenuItem.Click += new System.EventHandler(this.OnSaveDaltazaIndices);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(166, 6);
            // 
            // loadProfileToolStripMenuItem
            // 
            this.loadProfileToolStripMenuItem.Name = "loadProfileToolStripMenuItem";
            this.loadProfileToolStripMenuItem.Size = new System.Drawing.Size(169, 22);
            this.loadProfileToolStripMenuItem.Text = "Import BGVX";
            this.loadProfileToolStripMenuItem.Click += new System.EventHandler(OnImportProfile);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(166, 6);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
            this.toolStripMenuItem1.Size = new System.Drawing.Size(169, 22);
            this.toolStripMenuItem1.Text = "Save State";
            this.toolStripMenuItem1.Click += new System.EventHandler(OnSaveState);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.L)));
            this.toolStripMenuItem2.Size = new System.Drawing.Size(169, 22);
            this.toolStripMenuItem2.Text = "Load State";
            this.toolStripMenuItem2.Click += new System.EventHandler(OnLoadState);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(166, 6);
            // 
            // quitToolStripMenuItem
            // 
            this.quitToolStripMenuItem.Name = "quitToolStripMenuItem";
            this.quitToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Q)));
            this.quitToolStripMenuItem.Size = new System.Drawing.Size(169, 22);
            this.quitToolStripMenuItem.Text = "Quit";
            this.quitToolStripMenuItem.Click += new System.EventHandler(this.OnQuitApp);
            // 
            // settingsToolStripMenuItem
            // 
            this.settingsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.preferencesToolStripMenuItem,
            this.hotKeysToolStripMenuItem,
            this.fMetersEnabledMenu,
            this.fMeterSmoothMenu,
            this.fDpsBypassedMenu,
            this.fPadBypassedMenu,
            this.fSkinMenuItem});
            this.settingsToolStripMenuItem.ForeColor = System.Drawing.SystemColors.ControlText;
            this.settingsToolStripMenuItem.Name = "settingsToolStripMenuItem";
            this.settingsToolStripMenuItem.Size = new System.Drawing.Size(61, 20);
            this.settingsToolStripMenuItem.Text = "Settings";
            this.settingsToolStripMenuItem.DropDownOpening += new System.EventHandler(this.OnSettingsMenuOpening);
            // 
            // preferencesToolStripMenuItem
            // 
            this.preferencesToolStripMenuItem.Enabled = false;
            this.preferencesToolStripMenuItem.Name = "preferencesToolStripMenuItem";
            this.preferencesToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
            this.preferencesToolStripMenuItem.Text = "Preferences";
            // 
            // hotKeysToolStripMenuItem
            // 
            this.hotKeysToolStripMenuItem.Enabled = false;
            this.hotKeysToolStripMenuItem.Name = "hotKeysToolStripMenuItem";
            this.hotKeysToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
            this.hotKeysToolStripMenuItem.Text = "Hot Keys";
            // 
            // fMetersEnabledMenu
            // 
            this.fMetersEnabledMenu.Name = "fMetersEnabledMenu";
            this.fMetersEnabledMenu.Size = new System.Drawing.Size(178, 22);
            this.fMetersEnabledMenu.Text = "Meters Enabled";
            this.fMetersEnabledMenu.Click += new System.EventHandler(this.OnMetersEnabledClick);
            // 
            // fMeterSmoothMenu
            // 
            this.fMeterSmoothMenu.Name = "fMeterSmoothMenu";
            this.fMeterSmoothMenu.Size = new System.Drawing.Size(178, 22);
            this.fMeterSmoothMenu.Text = "Meter Smoothing";
            this.fMeterSmoothMenu.Click += new System.EventHandler(this.OnMeterSmoothClicked);
            // 
            // fDpsBypassedMenu
            // 
            this.fDpsBypassedMenu.Name = "fDpsBypassedMenu";
            this.fDpsBypassedMenu.Size = new System.Drawing.Size(178, 22);
            this.fDpsBypassedMenu.Text = "DPS Bypassed";
            this.fDpsBypassedMenu.CheckedChanged += new System.EventHandler(this.OnBypassDpsChecked);
            this.fDpsBypassedMenu.Click += new System.EventHandler(this.OnBypassDpsClicked);
            // 
            // fPadBypassedMenu
            // 
            this.fPadBypassedMenu.Name = "fPadBypassedMenu";
            this.fPadBypassedMenu.Size = new System.Drawing.Size(178, 22);
            this.fPadBypassedMenu.Text = "3.5dB Pad Bypassed";
            this.fPadBypassedMenu.CheckedChanged += new System.EventHandler(this.OnBypassPadChecked);
            this.fPadBypassedMenu.Click += new System.EventHandler(this.OnBypassPadClicked);
            // 
            // fSkinMenuItem
            // 
            this.fSkinMenuItem.DropDown = this.fSkinsMenu;
            this.fSkinMenuItem.Name = "fSkinMenuItem";
            this.fSkinMenuItem.Size = new System.Drawing.Size(178, 22);
            this.fSkinMenuItem.Text = "Skin";
            // 
            // fSkinsMenu
            // 
            this.fSkinsMenu.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.fSkinsMenu.Name = "fSerialPortsMenu";
            this.fSkinsMenu.OwnerItem = this.fSkinMenuItem;
            this.fSkinsMenu.Size = new System.Drawing.Size(61, 4);
            // 
            // fNoiseGateMenu
            // 
            this.fNoiseGateMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fParameterMenuItem,
            this.fMetersMenuItem,
            this.fStereoWidenMenuItem,
            this.fLimiterMenuItem,
            this.fUserCtrlMenuItem,
            this.fNoiseGateMenuItem,
            this.fSerialDebugMenuItem,
            this.fMixersMenuItem,
            this.fReverbMenuItem,
            this.fVirtualBassMenuItem,
            this.fNotesMenuItem});
            this.fNoiseGateMenu.ForeColor = System.Drawing.SystemColors.ControlText;
            this.fNoiseGateMenu.Name = "fNoiseGateMenu";
            this.fNoiseGateMenu.Size = new System.Drawing.Size(63, 20);
            this.fNoiseGateMenu.Text = "Window";
            // 
            // fParameterMenuItem
            // 
            this.fParameterMenuItem.Name = "fParameterMenuItem";
            this.fParameterMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((((System.Windows.Forms.Keys.LButton | System.Windows.Forms.Keys.ShiftKey) 
            | System.Windows.Forms.Keys.Space) 
            | System.Windows.Forms.Keys.Alt)));
            this.fParameterMenuItem.Size = new System.Drawing.Size(212, 22);
            this.fParameterMenuItem.Text = "Parameter Controls";
            this.fParameterMenuItem.Click += new System.EventHandler(this.OnParameterMenu);
            // 
            // fMetersMenuItem
            // 
            this.fMetersMenuItem.Name = "fMetersMenuItem";
            this.fMetersMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((((System.Windows.Forms.Keys.RButton | System.Windows.Forms.Keys.ShiftKey) 
            | System.Windows.Forms.Keys.Space) 
            | System.Windows.Forms.Keys.Alt)));
            this.fMetersMenuItem.Size = new System.Drawing.Size(212, 22);
            this.fMetersMenuItem.Text = "Meters/Analysis";
            this.fMetersMenuItem.Click += new System.EventHandler(this.OnMetersMenu);
            // 
            // fStereoWidenMenuItem
            // 
            this.fStereoWidenMenuItem.Name = "fStereoWidenMenuItem";
            this.fStereoWidenMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)(((((System.Windows.Forms.Keys.LButton | System.Windows.Forms.Keys.RButton) 
            | System.Windows.Forms.Keys.ShiftKey) 
            | System.Windows.Forms.Keys.Space) 
            | System.Windows.Forms.Keys.Alt)));
            this.fStereoWidenMenuItem.Size = new System.Drawing.Size(212, 22);
            this.fStereoWidenMenuItem.Text = "Stereo Widening";
            this.fStereoWidenMenuItem.Click += new System.EventHandler(this.OnStereoWideMenu);
            // 
            // fLimiterMenuItem
            // 
            this.fLimiterMenuItem.Enabled = false;
            this.fLimiterMenuItem.Name = "fLimiterMenuItem";
            this.fLimiterMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((((System.Windows.Forms.Keys.MButton | System.Windows.Forms.Keys.ShiftKey) 
            | System.Windows.Forms.Keys.Space) 
            | System.Windows.Forms.Keys.Alt)));
            this.fLimiterMenuItem.Size = new System.Drawing.Size(212, 22);
            this.fLimiterMenuItem.Text = "Limiter";
            this.fLimiterMenuItem.Click += new System.EventHandler(this.OnLimiterMenu);
            // 
            // fUserCtrlMenuItem
            // 
            this.fUserCtrlMenuItem.Name = "fUserCtrlMenuItem";
            this.fUserCtrlMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)(((((System.Windows.Forms.Keys.LButton | System.Windows.Forms.Keys.MButton) 
            | System.Windows.Forms.Keys.ShiftKey) 
            | System.Windows.Forms.Keys.Space) 
            | System.Windows.Forms.Keys.Alt)));
            this.fUserCtrlMenuItem.Size = new System.Drawing.Size(212, 22);
            this.fUserCtrlMenuItem.Text = "User Controls";
            this.fUserCtrlMenuItem.Click += new System.EventHandler(this.OnUserControlsMenu);
            // 
            // fNoiseGateMenuItem
            // 
            this.fNoiseGateMenuItem.Name = "fNoiseGateMenuItem";
            this.fNoiseGateMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)(((((System.Windows.Forms.Keys.RButton | System.Windows.Forms.Keys.MButton) 
            | System.Windows.Forms.Keys.ShiftKey) 
            | System.Windows.Forms.Keys.Space) 
            | System.Windows.Forms.Keys.Alt)));
            this.fNoiseGateMenuItem.Size = new System.Drawing.Size(212, 22);
            this.fNoiseGateMenuItem.Text = "Noise Gate";
            this.fNoiseGateMenuItem.Click += new System.EventHandler(this.OnNoiseGateMenu);
            // 
            // fSerialDebugMenuItem
            // 
            this.fSerialDebugMenuItem.Name = "fSerialDebugMenuItem";
            this.fSerialDebugMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((((((System.Windows.Forms.Keys.LButton | System.Windows.Forms.Keys.RButton) 
            | System.Windows.Forms.Keys.MButton) 
            | System.Windows.Forms.Keys.ShiftKey) 
            | System.Windows.Forms.Keys.Space) 
            | System.Windows.Forms.Keys.Alt)));
            this.fSerialDebugMenuItem.Size = new System.Drawing.Size(212, 22);
            this.fSerialDebugMenuItem.Text = "Serial Debug";
            this.fSerialDebugMenuItem.Click += new System.EventHandler(this.OnSerialDebugMenu);
            // 
            // fMixersMenuItem
            // 
            this.fMixersMenuItem.Name = "fMixersMenuItem";
            this.fMixersMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((((System.Windows.Forms.Keys.Back | System.Windows.Forms.Keys.ShiftKey) 
            | System.Windows.Forms.Keys.Space) 
            | System.Windows.Forms.Keys.Alt)));
            this.fMixersMenuItem.Size = new System.Drawing.Size(212, 22);
            this.fMixersMenuItem.Text = "Mixers and Delays";
            this.fMixersMenuItem.Click += new System.EventHandler(this.OnMixersMenu);
            // 
            // fReverbMenuItem
            // 
            this.fReverbMenuItem.Name = "fReverbMenuItem";
            this.fReverbMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)(((((System.Windows.Forms.Keys.LButton | System.Windows.Forms.Keys.Back) 
            | System.Windows.Forms.Keys.ShiftKey) 
            | System.Windows.Forms.Keys.Space) 
            | System.Windows.Forms.Keys.Alt)));
            this.fReverbMenuItem.Size = new System.Drawing.Size(212, 22);
            this.fReverbMenuItem.Text = "Reverb";
            this.fReverbMenuItem.Click += new System.EventHandler(this.OnReverbMenu);
            // 
            // fVirtualBassMenuItem
            // 
            this.fVirtualBassMenuItem.Name = "fVirtualBassMenuItem";
            this.fVirtualBassMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.ShiftKey | System.Windows.Forms.Keys.Space) 
            | System.Windows.Forms.Keys.Alt)));
            this.fVirtualBassMenuItem.Size = new System.Drawing.Size(212, 22);
            this.fVirtualBassMenuItem.Text = "Virtual Subwoofer";
            this.fVirtualBassMenuItem.Click += new System.EventHandler(this.OnVirtualBassMenu);
            // 
            // fNotesMenuItem
            // 
            this.fNotesMenuItem.Name = "fNotesMenuItem";
            this.fNotesMenuItem.Size = new System.Drawing.Size(212, 22);
            this.fNotesMenuItem.Text = "Notes";
            this.fNotesMenuItem.Click += new System.EventHandler(this.OnNotesMenu);
            // 
            // fPlatformMenu
            // 
            this.fPlatformMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.activationToolStripMenuItem,
            this.toolStripSeparator3,
            this.fLocalMenuItem,
            this.fLocalFixedMenuItem,
            this.toolStripSeparator7,
            this.fSerialARMMenu,
            this.fPullArmDataMenu,
            this.toolStripSeparator9,
            this.daltazaBridgeToolStripMenuItem,
            new System.Windows.Forms.ToolStripSeparator(),
            new System.Windows.Forms.ToolStripMenuItem("Melvibex 4.1") { DropDown = this.fMelvibexPortsMenu },
            new System.Windows.Forms.ToolStripMenuItem("Melvibex CEVA") { DropDown = this.fMelvibexCevaPortsMenu },
            this.fPullMelvibexDataMenu = new System.Windows.Forms.ToolStripMenuItem("Pull Melvibex Data", null, this.OnPullMelvibexDataClicked),
            new System.Windows.Forms.ToolStripSeparator(),
            new System.Windows.Forms.ToolStripMenuItem("Jacinto 6 (TI)", null, this.OnJacinto6Selected)});
            this.fPlatformMenu.ForeColor = System.Drawing.SystemColors.ControlText;
            this.fPlatformMenu.Name = "fPlatformMenu";
            this.fPlatformMenu.Size = new System.Drawing.Size(65, 20);
            this.fPlatformMenu.Text = "Platform";
            this.fPlatformMenu.DropDownOpening += new System.EventHandler(this.OnPlatformMenuOpening);
            // 
            // activationToolStripMenuItem
            // 
            this.activationToolStripMenuItem.Name = "activationToolStripMenuItem";
            this.activationToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
            this.activationToolStripMenuItem.Text = "Activation";
            this.activationToolStripMenuItem.Click += new System.EventHandler(this.OnActivateMenuClicked);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(155, 6);
            // 
            // fLocalMenuItem
            // 
            this.fLocalMenuItem.DropDown = this.fOutputDeviceMenu;
            this.fLocalMenuItem.Name = "fLocalMenuItem";
            this.fLocalMenuItem.Size = new System.Drawing.Size(158, 22);
            this.fLocalMenuItem.Text = "Local";
            // 
            // fOutputDeviceMenu
            // 
            this.fOutputDeviceMenu.Name = "fOutputDeviceMenu";
            this.fOutputDeviceMenu.OwnerItem = this.fLocalMenuItem;
            this.fOutputDeviceMenu.Size = new System.Drawing.Size(61, 4);
            // 
            // fLocalFixedMenuItem
            // 
            this.fLocalFixedMenuItem.DropDown = this.fOutputFixedMenu;
            this.fLocalFixedMenuItem.Name = "fLocalFixedMenuItem";
            this.fLocalFixedMenuItem.Size = new System.Drawing.Size(158, 22);
            this.fLocalFixedMenuItem.Text = "Local - Fixed";
            // 
            // fOutputFixedMenu
            // 
            this.fOutputFixedMenu.Name = "fOutputDeviceMenu";
            this.fOutputFixedMenu.OwnerItem = this.fLocalFixedMenuItem;
            this.fOutputFixedMenu.Size = new System.Drawing.Size(61, 4);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(155, 6);
            // 
            // fSerialARMMenu
            // 
            this.fSerialARMMenu.DropDown = this.fSerialPortsMenu;
            this.fSerialARMMenu.Name = "fSerialARMMenu";
            this.fSerialARMMenu.Size = new System.Drawing.Size(158, 22);
            this.fSerialARMMenu.Text = "Serial ARM";
            // 
            // fSerialPortsMenu
            // 
            this.fSerialPortsMenu.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.fSerialPortsMenu.Name = "fSerialPortsMenu";
            this.fSerialPortsMenu.OwnerItem = this.fSerialARMMenu;
            this.fSerialPortsMenu.Size = new System.Drawing.Size(61, 4);
            // 
            // fPullArmDataMenu
            // 
            this.fPullArmDataMenu.Name = "fPullArmDataMenu";
            this.fPullArmDataMenu.Size = new System.Drawing.Size(158, 22);
            this.fPullArmDataMenu.Text = "Pull ARM Data";
            this.fPullArmDataMenu.Click += new System.EventHandler(this.OnPullArmDataClicked);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new System.Drawing.Size(155, 6);
            // 
            // daltazaBridgeToolStripMenuItem
            // 
            this.daltazaBridgeToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.dPSConnectToolStripMenuItem,
            this.dSPDisconnectToolStripMenuItem,
            this.toolStripSeparator10,
            this.reSendCommandsToolStripMenuItem,
            this.openToolStripMenuItem,
            this.presetManagerToolStripMenuItem});
            this.daltazaBridgeToolStripMenuItem.Name = "daltazaBridgeToolStripMenuItem";
            this.daltazaBridgeToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
            this.daltazaBridgeToolStripMenuItem.Text = "Daltaza Bridge";
            // 
            // dPSConnectToolStripMenuItem
            // 
            this.dPSConnectToolStripMenuItem.Name = "dPSConnectToolStripMenuItem";
            this.dPSConnectToolStripMenuItem.Size = new System.Drawing.Size(183, 22);
            this.dPSConnectToolStripMenuItem.Text = "DSP Connect";
            this.dPSConnectToolStripMenuItem.Click += new System.EventHandler(this.OnDaltazaBridgeConnect);
            // 
            // dSPDisconnectToolStripMenuItem
            // 
            this.dSPDisconnectToolStripMenuItem.Name = "dSPDisconnectToolStripMenuItem";
            this.dSPDisconnectToolStripMenuItem.Size = new System.Drawing.Size(183, 22);
            this.dSPDisconnectToolStripMenuItem.Text = "DSP Disconnect";
            this.dSPDisconnectToolStripMenuItem.Click += new System.EventHandler(this.OnDaltazaBridgeDisconnect);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            this.toolStripSeparator10.Size = new System.Drawing.Size(180, 6);
            // 
            // reSendCommandsToolStripMenuItem
            // 
            this.reSendCommandsToolStripMenuItem.Name = "reSendCommandsToolStripMenuItem";
            this.reSendCommandsToolStripMenuItem.Size = new System.Drawing.Size(183, 22);
            this.reSendCommandsToolStripMenuItem.Text = "Re-Send Commands";
            this.reSendCommandsToolStripMenuItem.Click += new System.EventHandler(this.OnDaltazaBridgeResend);
            // 
            // openToolStripMenuItem
            // 
            this.openToolStripMenuItem.Name = "openToolStripMenuItem";
            this.openToolStripMenuItem.Size = new System.Drawing.Size(183, 22);
            this.openToolStripMenuItem.Text = "Open DSP Logger";
            this.openToolStripMenuItem.Click += new System.EventHandler(this.OnDaltazaBridgeOpenLogger);
            // 
            // presetManagerToolStripMenuItem
            // 
            this.presetManagerToolStripMenuItem.Name = "presetManagerToolStripMenuItem";
            this.presetManagerToolStripMenuItem.Size = new System.Drawing.Size(183, 22);
            this.presetManagerToolStripMenuItem.Text = "Preset Manager";
            this.presetManagerToolStripMenuItem.Click += new System.EventHandler(this.OnDaltazaPresetManager);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.onlineHelpToolStripMenuItem,
            this.dPSTuningToolStripMenuItem1,
            new System.Windows.Forms.ToolStripMenuItem("Check for Update", null, this.OnCheckForUpdate)});
            this.helpToolStripMenuItem.ForeColor = System.Drawing.SystemColors.ControlText;
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.helpToolStripMenuItem.Text = "Help";
            // 
            // onlineHelpToolStripMenuItem
            // 
            this.onlineHelpToolStripMenuItem.Name = "onlineHelpToolStripMenuItem";
            this.onlineHelpToolStripMenuItem.Size = new System.Drawing.Size(137, 22);
            this.onlineHelpToolStripMenuItem.Text = "Online Help";
            this.onlineHelpToolStripMenuItem.Click += new System.EventHandler(this.OnHelpOnline);
            // 
            // dPSTuningToolStripMenuItem1
            // 
            this.dPSTuningToolStripMenuItem1.Name = "dPSTuningToolStripMenuItem1";
            this.dPSTuningToolStripMenuItem1.Size = new System.Drawing.Size(137, 22);
            this.dPSTuningToolStripMenuItem1.Text = "DPS Tuning";
            this.dPSTuningToolStripMenuItem1.Click += new System.EventHandler(this.OnHelpTuning);
            // 
            // fMelvibexPortsMenu
            // 
            this.fMelvibexPortsMenu.Name = "fMelvibexPortsMenu";
            this.fMelvibexPortsMenu.Size = new System.Drawing.Size(61, 4);
            // 
            // fMelvibexCevaPortsMenu
            // 
            this.fMelvibexCevaPortsMenu.Name = "fMelvibexPortsMenu";
            this.fMelvibexCevaPortsMenu.Size = new System.Drawing.Size(61, 4);
            // 
            // customLabel1
            // 
            this.customLabel1.AutoSize = true;
            this.customLabel1.BackColor = System.Drawing.Color.Transparent;
            this.customLabel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.customLabel1.ForeColor = System.Drawing.Color.White;
            this.customLabel1.Location = new System.Drawing.Point(351, 375);
            this.customLabel1.Name = "customLabel1";
            this.customLabel1.Size = new System.Drawing.Size(127, 15);
            this.customLabel1.TabIndex = 7;
            this.customLabel1.Text = "SIGNAL FLOW MODE";
            // 
            // fSignalFlowDropDown
            // 
            this.fSignalFlowDropDown.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("fSignalFlowDropDown.BackgroundImage")));
            this.fSignalFlowDropDown.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.fSignalFlowDropDown.FlatAppearance.BorderSize = 0;
            this.fSignalFlowDropDown.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.fSignalFlowDropDown.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.fSignalFlowDropDown.ForeColor = System.Drawing.Color.White;
            this.fSignalFlowDropDown.Image = ((System.Drawing.Image)(resources.GetObject("fSignalFlowDropDown.Image")));
            this.fSignalFlowDropDown.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.fSignalFlowDropDown.Location = new System.Drawing.Point(482, 371);
            this.fSignalFlowDropDown.Name = "fSignalFlowDropDown";
            this.fSignalFlowDropDown.Size = new System.Drawing.Size(140, 23);
            this.fSignalFlowDropDown.TabIndex = 6;
            this.fSignalFlowDropDown.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.fSignalFlowDropDown.UseVisualStyleBackColor = true;
            this.fSignalFlowDropDown.SelectionChanged += new WelraTia.Custom_Controls.ValueChanged(this.OnSignalFlowModeChange);
            // 
            // fVersionLabel
            // 
            this.fVersionLabel.BackColor = System.Drawing.Color.Transparent;
            this.fVersionLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.fVersionLabel.ForeColor = System.Drawing.Color.White;
            this.fVersionLabel.Location = new System.Drawing.Point(651, 375);
            this.fVersionLabel.Name = "fVersionLabel";
            this.fVersionLabel.Size = new System.Drawing.Size(62, 14);
            this.fVersionLabel.TabIndex = 5;
            this.fVersionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // fTuningInfoPanel
            // 
            this.fTuningInfoPanel.BackColor = System.Drawing.Color.Transparent;
            this.fTuningInfoPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.fTuningInfoPanel.Location = new System.Drawing.Point(9, 252);
            this.fTuningInfoPanel.Margin = new System.Windows.Forms.Padding(4);
            this.fTuningInfoPanel.Name = "fTuningInfoPanel";
            this.fTuningInfoPanel.Size = new System.Drawing.Size(303, 140);
            this.fTuningInfoPanel.TabIndex = 3;
            // 
            // fOnOffButton
            // 
            this.fOnOffButton.BackColor = System.Drawing.Color.Transparent;
            this.fOnOffButton.Location = new System.Drawing.Point(12, 36);
            this.fOnOffButton.Name = "fOnOffButton";
            this.fOnOffButton.Size = new System.Drawing.Size(130, 200);
            this.fOnOffButton.TabIndex = 2;
            this.fOnOffButton.UseVisualStyleBackColor = false;
            this.fOnOffButton.CheckedChanged += new System.EventHandler(this.OnDpsOnOffChecked);
            // 
            // fSignalFlowPanel
            // 
            this.fSignalFlowPanel.BackColor = System.Drawing.Color.Transparent;
            this.fSignalFlowPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("fSignalFlowPanel.BackgroundImage")));
            this.fSignalFlowPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.fSignalFlowPanel.Location = new System.Drawing.Point(84, 3);
            this.fSignalFlowPanel.Margin = new System.Windows.Forms.Padding(4);
            this.fSignalFlowPanel.Name = "fSignalFlowPanel";
            this.fSignalFlowPanel.Size = new System.Drawing.Size(640, 400);
            this.fSignalFlowPanel.TabIndex = 4;
            // 
            // fMainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(734, 405);
            this.Controls.Add(this.customLabel1);
            this.Controls.Add(this.fSignalFlowDropDown);
            this.Controls.Add(this.fVersionLabel);
            this.Controls.Add(this.fTuningInfoPanel);
            this.Controls.Add(this.fOnOffButton);
            this.Controls.Add(this.fMainMenu);
            this.Controls.Add(this.fSignalFlowPanel);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MainMenuStrip = this.fMainMenu;
            this.MaximizeBox = false;
            this.Name = "fMainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "DPS Profile Creator";
            this.fMainMenu.ResumeLayout(false);
            this.fMainMenu.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        public DpsParamData.OutputAgcType OutputAgcMode
        {
            get { return fOutputAgcMode; }
            set
            {
                if (value != fOutputAgcMode)
                {
                    fOutputAgcMode = value;
                    UpdateSignalFlowDisplay();
                }
            }
        }

        public int UserEqPosition
        {
            get { return fUserEqPosition; }
            set
            {
                if (value != fUserEqPosition)
                {
                    fUserEqPosition = value;
                    UpdateSignalFlowDisplay();
                }
            }
        }

        public int SignalFlowMode
        {
            get { return fSignalFlowMode; }
            set
            {
                if (value != fSignalFlowMode)
                {
                    fSignalFlowMode = value;
                    fSignalFlowDropDown.SelectMenuItem(fSignalFlowMode);
                    OnSignalFlowModeChange(fSignalFlowDropDown, System.EventArgs.Empty);
                    UpdateSignalFlowDisplay();
                }
            }
        }

        public int LorsarenAgcMode
        {
            get { return fLorsarenAgcMode; }
            set
            {
                if (value != fLorsarenAgcMode)
                {
                    fLorsarenAgcMode = value;
                    UpdateSignalFlowDisplay();
                }
            }
        }

        public int HighAgcMode
        {
            get { return fHighAgcMode; }
            set
            {
                if (value != fHighAgcMode)
                {
                    fHighAgcMode = value;
                    UpdateSignalFlowDisplay();
                }
            }
        }

        public int VirtBassEnabled
        {
            get { return fVirtBassEnabled; }
            set
            {
                if (value != fVirtBassEnabled)
                {
                    fVirtBassEnabled = value;
                    UpdateSignalFlowDisplay();
                }
            }
        }

        private DpsParamData.OutputAgcType fOutputAgcMode = DpsParamData.OutputAgcType.AgcTypeNone;
        private int fSignalFlowMode = -1;
        private int fUserEqPosition;
        private int fLorsarenAgcMode;
        private int fHighAgcMode;
        private int fVirtBassEnabled;

        public System.Windows.Forms.ToolStripMenuItem fParameterMenuItem;
        public System.Windows.Forms.ToolStripMenuItem fMetersMenuItem;
        public System.Windows.Forms.ToolStripMenuItem fStereoWidenMenuItem;
        public System.Windows.Forms.ToolStripMenuItem fLimiterMenuItem;
        public System.Windows.Forms.ToolStripMenuItem fUserCtrlMenuItem;
        public System.Windows.Forms.ToolStripMenuItem fNoiseGateMenuItem;

        private System.Windows.Forms.MenuStrip fMainMenu;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem loadProfileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveProfileToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem quitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem settingsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem preferencesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem hotKeysToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fNoiseGateMenu;
        private System.Windows.Forms.ToolStripMenuItem fPlatformMenu;
        private System.Windows.Forms.ToolStripMenuItem activationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem onlineHelpToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private WelraTia.Custom_Controls.TuningInfoPanel fTuningInfoPanel;
        private ImageCheckbox fOnOffButton;
        private SignalFlowPanel fSignalFlowPanel;
        private System.Windows.Forms.ToolStripMenuItem fMetersEnabledMenu;
        private System.Windows.Forms.ToolStripMenuItem fSerialARMMenu;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem fLocalMenuItem;
        private System.Windows.Forms.ContextMenuStrip fSerialPortsMenu;
        private System.Windows.Forms.ToolStripMenuItem dPSTuningToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem fMeterSmoothMenu;
        private WelraTia.Custom_Controls.CustomLabel fVersionLabel;
        private System.Windows.Forms.ContextMenuStrip fOutputDeviceMenu;
        private System.Windows.Forms.ToolStripMenuItem saveProfileV2ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem fDpsBypassedMenu;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripMenuItem fPadBypassedMenu;
        private System.Windows.Forms.ContextMenuStrip fMelvibexPortsMenu;
        private System.Windows.Forms.ToolStripMenuItem fSerialDebugMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fLocalFixedMenuItem;
        private System.Windows.Forms.ContextMenuStrip fOutputFixedMenu;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem9;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem10;
        private System.Windows.Forms.ContextMenuStrip fMelvibexCevaPortsMenu;
        public System.Windows.Forms.ToolStripMenuItem fMixersMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fReverbMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fSkinMenuItem;
        private System.Windows.Forms.ContextMenuStrip fSkinsMenu;
        private System.Windows.Forms.ToolStripMenuItem fNotesMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem3;
        private Custom_Controls.CustomDropDown fSignalFlowDropDown;
        private Custom_Controls.CustomLabel customLabel1;
        public System.Windows.Forms.ToolStripMenuItem fVirtualBassMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fPullArmDataMenu;
        private System.Windows.Forms.ToolStripMenuItem fPullMelvibexDataMenu;
        private System.Windows.Forms.ToolStripMenuItem daltazaBridgeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem dPSConnectToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem dSPDisconnectToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
        private System.Windows.Forms.ToolStripMenuItem reSendCommandsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem presetManagerToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem daltazaIndicesToolStripMenuItem;
    }
}
