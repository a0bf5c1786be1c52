/*
 * Runs the main window of the profile tuning tool and coordinates every other window and device
 * connection from its menus. The constructor builds the child forms, subscribes to device-manager
 * status events and checks activation. OnLoad then binds six display properties to the shared
 * DpsParamData and registers the hotkeys, and OnShown opens the parameter and user-control windows
 * before loading any pending file. Each platform handler follows the same pattern: stop meter
 * handling, clear the local-device settings, call DevicesMgr.ConfigureDevice, pull device state
 * into GlobalState on success, report status, then restart meters. CleanupAppOnExit, run from
 * Dispose, reverses the setup: it unregisters hotkeys, saves settings, closes the device and
 * destroys the driver manager.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using DPSAuth = SOLROTIAAuthentication.SOLROTIAAuth;
using WelraTia.Properties;
using WelraTia.Custom_Controls;
using MovablePython;
using System.Net;


namespace WelraTia
{
    public partial class fMainForm : Form
    {
        /// <summary>
        /// Path of a file waiting to be opened. It is set by the caller before the form is shown,
        /// or by a WM_COPYDATA message. LoadFile reads it, picks a loader by extension and then
        /// resets it to empty, so an empty or null value means nothing is pending.
        /// </summary>
        public string FileToLoad { get; set; } = "";
        //Form objects
        public ParameterForm    fParamControlForm;
        /// <summary>
        /// Child windows are created once in the constructor and kept for the form's lifetime. The
        /// Window menu handlers show, restore and raise them rather than building new ones, so each
        /// keeps its position and contents between openings.
        /// </summary>
        StereoWidenForm         fStereoWidenForm;
        MetersForm              fMetersForm;
        LimiterForm             fLimiterForm;
        UserControlsForm        fUserControlsForm;
        NoiseGateForm           fNoiseGateForm;
        MixersForm              fMixersForm;
        ReverbForm              fReverbForm;
        VirtualBassForm         fVirtualBassForm;
        SerialDebugForm         fDebugForm;
        NotesForm               fNotesForm;
        DaltazaPresetForm       fDaltazaPresetForm;
        /// <summary>
        /// Reference taken from GlobalState.Instance.CurParamData in the constructor. It is the
        /// data source for the form's bindings and the parameter set that most handlers send with
        /// DevicesMgr.LoadDpsParams.
        /// </summary>
        DpsParamData            fDpsParams;

        /// <summary>
        /// One Hotkey per window shortcut. They stay null until RegisterGlobalHotKeys runs in
        /// OnLoad, and UnregisterGlobalHotKeys releases all eight.
        /// </summary>
        Hotkey                  fHkVSubWin;
        Hotkey                  fHkParamWin;
        Hotkey                  fHkStereoWideWin;
        Hotkey                  fHkMetersWin;
        Hotkey                  fHkLimiterWin;
        Hotkey                  fHkUserCtrlsWin;
        Hotkey                  fHkNoiseGateWin;
        Hotkey                  fHkSerialDebug;

        public fMainForm()
        {
            // Must run first, because every following line reads designer-created controls such as
            // fMainMenu, fOnOffButton and fSignalFlowDropDown.
            InitializeComponent();
            // Paired with DPSDriverManager.Instance.Destroy in CleanupAppOnExit. Driver device
            // enumeration in OnPlatformMenuOpening and the pad-bypass call go through this
            // manager, so it has to exist before any menu can open.
            DPSDriverManager.Instance.Create();
            
            BackgroundImage = SkinManager.Instance.MainBackground;
            // The menu bar's Transparent back colour shows this image on Windows only; Mono paints
            // its own light bar under the skin's label colour unless the bar has the image too.
            fMainMenu.BackgroundImage = BackgroundImage;
            this.Icon = Resources.DPSWrench;
            // The foreach casts each top-level item to ToolStripMenuItem. That works because
            // fMainMenu holds only the five menu items File, Settings, Window, Platform and Help.
            // A separator placed at the top level would throw InvalidCastException here.
            foreach(ToolStripMenuItem topItem in fMainMenu.Items)
            {
                topItem.ForeColor = SkinManager.Instance.SkinFonts.LabelFontColor;
                topItem.Font      = SkinManager.Instance.SkinFonts.LabelFont;
            }
            // This fixed placement takes effect because the designer sets StartPosition to Manual.
            Location = new Point(20, 20);

            fOnOffButton.CheckedImage = SkinManager.Instance.BButtonOn;
            fOnOffButton.UncheckedImage = SkinManager.Instance.BButtonOff;

            //Event handlers
            DevicesMgr.DpsEnabled           += OnDpsEnabled;
            // All four serial and board managers report through the same OnConnStatus handler, so
            // the status label shows the result of whichever connection reported last.
            // UpdatePlatformStatus handles calls that arrive off the UI thread.
            SerialArmManager.ConnStatusUpdate += OnConnStatus;
            SerialMelvibexManager.ConnStatusUpdate += OnConnStatus;
            MelvibexCevaManager.ConnStatusUpdate += OnConnStatus;
            Jacinto6Manager.ConnStatusUpdate += OnConnStatus;

            //Instantiate forms
            fParamControlForm   = new ParameterForm();
            // These forms are only constructed here. OnShown shows the parameter and user-control
            // windows, and the rest stay hidden until their menu item or hotkey is used.
            fStereoWidenForm    = new StereoWidenForm();
            fMetersForm         = new MetersForm();
            fLimiterForm        = new LimiterForm();
            fUserControlsForm   = new UserControlsForm();
            fNoiseGateForm      = new NoiseGateForm();
            fMixersForm         = new MixersForm();
            fReverbForm         = new ReverbForm();
            fVirtualBassForm    = new VirtualBassForm();
            fDebugForm          = new SerialDebugForm();
            fNotesForm          = new NotesForm();
            fDaltazaPresetForm  = new DaltazaPresetForm();
            fDpsParams          = GlobalState.Instance.CurParamData;

            // Shown at the bottom right of the window. OnCheckForUpdate compares against
            // Resources.VersionCompare instead.
            fVersionLabel.Text  = Resources.VersionStr;

            // The order of these entries matters. OnSignalFlowModeChange casts the selected index
            // 0 to 3 straight to DpsParamData.SignalFlowModes and forces a 3-band output AGC for
            // indices 1 and 2, the two 1.1 entries.
            fSignalFlowDropDown.AddMenuItem("DEFAULT");
            fSignalFlowDropDown.AddMenuItem("1.1 1 LOW BAND");
            fSignalFlowDropDown.AddMenuItem("1.1 2 LOW BAND");
            fSignalFlowDropDown.AddMenuItem("2.1 SUBWOOFER");

            //Check activation
            bool isActivated = DpsCreds.IsActivated;
            // Only a stored activation is checked again. A machine that was never activated skips
            // the server, and when CheckServerConnection fails the stored flag stands and the
            // label below reports it as activated.
            if(isActivated)
            {
                if (DPSAuth.CheckServerConnection())
                {
                    DPSAuth auth = new DPSAuth();
                    string statusMessage;
                    // The stored email, password and machine id are sent to the license server.
                    // The result replaces the local flag used for the label below.
                    isActivated = auth.ActivateLicenseKey(DpsCreds.Email, DpsCreds.Password, "YOUR_APP_ID", DpsCreds.MachineId, out statusMessage);

                    // A rejected license wipes the saved email, password and registration key and
                    // saves the credential store at once, so the next start sees no activation.
                    if (!isActivated)
                    {
                        DpsCreds.Email = "";
                        DpsCreds.Password = "";
                        DpsCreds.RegKey = "";
                        Credential.Default.Save();
                    }
                }
            }
            // The local isActivated decides only this label. AllowOpenWindow and the Platform menu
            // read DpsCreds.IsActivated directly.
            fTuningInfoPanel.ActivationStatus.Text = isActivated ? Resources.ActivatedForLocal : Resources.NotActivatedForLocal;
        }

        /// <summary>
        /// Handles two window messages sent from outside the program. Both fall through to
        /// base.WndProc afterwards, so default processing still happens.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            // Restores the window from the taskbar if it is minimized and raises it above other
            // windows.
            if (m.Msg == NativeMethods.WM_SHOW_PROFILECREATOR)
            {
                if (WindowState == FormWindowState.Minimized)
                {
                    WindowState = FormWindowState.Normal;
                }

                // Setting TopMost to true and then back to its old value brings the window to the
                // front without leaving it permanently on top.
                bool temp = TopMost;
                TopMost = true;
                TopMost = temp;
            }
            else if (m.Msg == NativeMethods.WM_COPYDATA)
            {
                // The message's lParam is marshalled into COPYDATASTRUCT, and its lpData string is
                // taken as the path to open. Loading happens synchronously inside the message
                // handler.
                NativeMethods.COPYDATASTRUCT cds = (NativeMethods.COPYDATASTRUCT)m.GetLParam(typeof(NativeMethods.COPYDATASTRUCT));

                FileToLoad = cds.lpData;

                // A path received this way is opened at once by the same loader OnShown uses, and
                // FileToLoad is emptied again afterwards.
                LoadFile();
            }

            base.WndProc(ref m);
        }

        protected override void OnLoad(EventArgs e)
        {
            // The base call raises the Load event before the settings below are applied.
            base.OnLoad(e);

            if(Settings.Default.MetersEnabled)
            {
                // PerformClick runs OnMetersEnabledClick, which inverts Checked. The item starts
                // unchecked, so one click leaves it checked, writes MetersEnabled back as true and
                // starts meter handling. The click is made only when the saved setting is true, so
                // meters never start unasked.
                fMetersEnabledMenu.PerformClick();
            }

            // The last directory is restored only when it is non-null, non-empty and still exists.
            // Otherwise the user's documents folder becomes the working directory.
            // CleanupAppOnExit writes the current directory back on exit.
            if(Settings.Default.LastDirectory != null && Settings.Default.LastDirectory.Length > 0 &&
                Directory.Exists(Settings.Default.LastDirectory))
            {
                Environment.CurrentDirectory = Settings.Default.LastDirectory;
            }
            else
            {
                Environment.CurrentDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            }
            fTuningInfoPanel.LastBgvaSaved.Text = Settings.Default.LastFileSaved;
            fTuningInfoPanel.LastStateLoaded.Text = Settings.Default.LastFileLoaded;

            // The hotkeys must be registered before CleanupAppOnExit can run, because it calls
            // Unregister on each field without a null check.
            RegisterGlobalHotKeys();
            //Bind UI objects
            BindingSource b = new BindingSource();
            // DataSourceUpdateMode.Never makes the bindings one-way. Values flow from fDpsParams
            // into the form's properties and are never written back. Each property setter ignores
            // unchanged values, and only a change redraws the signal-flow panel.
            b.DataSource = fDpsParams; 
            DataBindings.Add("OutputAgcMode", b, "OutputAgcMode", false, DataSourceUpdateMode.Never);
            DataBindings.Add("UserEqPosition", b, "UserEqPosition", false, DataSourceUpdateMode.Never);
            // fSignalFlowMode starts at -1, which differs from every drop-down index 0 to 3. The
            // first bind therefore always changes the value, so the setter selects the drop-down
            // item and runs OnSignalFlowModeChange, which also sends the mode to the device.
            DataBindings.Add("SignalFlowMode", b, "SignalFlowMode", false, DataSourceUpdateMode.Never);
            DataBindings.Add("LorsarenAgcMode", b, "LorsarenAgcMode", false, DataSourceUpdateMode.Never);
            DataBindings.Add("HighAgcMode", b, "HighAgcMode", false, DataSourceUpdateMode.Never);
            // The form's VirtBassEnabled property is fed from the data source property
            // VirtualBassEnabled. Only these two names differ between the sides.
            DataBindings.Add("VirtBassEnabled", b, "VirtualBassEnabled", false, DataSourceUpdateMode.Never);
        }

        /// <summary>
        /// Makes a form visible in the minimized state. WindowState is set before Visible, so the
        /// form appears straight away as a taskbar entry.
        /// </summary>
        void InitFormOnLoad(Form form)
        {
            form.WindowState = FormWindowState.Minimized;
            form.Visible = true;
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            fParamControlForm.StartPosition = FormStartPosition.Manual;
            // The parameter window is placed against the main window's bottom-left corner. Left
            // and Bottom already hold final values here because the form has been shown.
            fParamControlForm.Location = new Point(Left, Bottom);
            fParamControlForm.Show();

            fUserControlsForm.StartPosition = FormStartPosition.Manual;
            // The user-controls window goes against the main window's top-right edge.
            fUserControlsForm.Location = new Point(Right, Top);
            fUserControlsForm.Show();

            // A pending file is loaded only after the child windows exist and are visible, so
            // RestoreAllWindowStates for a .bgs file moves windows that are already on screen.
            LoadFile();

            // Raises the main window above the two child windows just shown.
            BringToFront();
        }

        /// <summary>
        /// Opens FileToLoad by its extension: .bgvx imports a profile, .bgs restores a full
        /// application state, and .bgkr loads a karaoke profile. The match is exact and
        /// case-sensitive, so ".BGS" or any other extension does nothing except clear FileToLoad.
        /// </summary>
        protected void LoadFile()
        {
            if(!string.IsNullOrEmpty(FileToLoad))
            {
                if(Path.GetExtension(FileToLoad) == ".bgvx")
                {
                    // The .bgvx import returns the loaded name. The current parameters are then
                    // sent to the device for the selected preset even when that name is empty.
                    string loadedFileName = GlobalState.Instance.ImportBgvxFileAtPath(FileToLoad);
                    fTuningInfoPanel.LastStateLoaded.Text = loadedFileName;
                    Settings.Default.LastFileLoaded = loadedFileName;
                    DevicesMgr.LoadDpsParams(fDpsParams, GlobalState.Instance.SelectedPresetIdx);
                }
                else if(Path.GetExtension(FileToLoad) == ".bgs")
                {
                    //Stop meter handling on the driver device before loading a new state.
                    if (fMetersEnabledMenu.Checked)
                    {
                        // Meter handling is stopped while the state is replaced and restarted at
                        // the end of the branch, bracketing the load just as OnLoadState does.
                        DevicesMgr.StopMeterHandling();
                    }
                    string loadedFileName = GlobalState.Instance.LoadAppStateAtPath(FileToLoad);
                    // After the state is loaded, the parameter window selects the saved preset.
                    // The parameters for that preset index are then pushed to the device and the
                    // notes window is refreshed and shown.
                    fParamControlForm.SelectSavedPreset();
                    fTuningInfoPanel.LastStateLoaded.Text = loadedFileName;
                    Settings.Default.LastFileLoaded = loadedFileName;
                    DevicesMgr.LoadDpsParams(fDpsParams, GlobalState.Instance.SelectedPresetIdx);
                    OnNotesMenu(this, EventArgs.Empty);
                    // Window positions are restored only when the loader returned a non-empty
                    // name. Other steps in this branch run regardless of that name.
                    if (loadedFileName.Length > 0)
                    {
                        RestoreAllWindowStates();
                    }

                    if (fMetersEnabledMenu.Checked)
                    {
                        DevicesMgr.StartMeterHandling();
                    }
                }
                else if (Path.GetExtension(FileToLoad) == ".bgkr")
                {
                    try
                    {
                        // A non-zero return from LoadKaraokeProfile is shown as an error naming
                        // just the file. The reverb window still opens afterwards, subject to
                        // AllowOpenWindow.
                        if (DevicesMgr.LoadKaraokeProfile(FileToLoad) != 0)
                        {
                            string fileName = Path.GetFileName(FileToLoad);
                            DpsMessages.ShowErrorMsg(String.Format("Error opening karaoke profile {0}.", fileName));
                        }
                        OnReverbMenu(this, EventArgs.Empty);
                    }
                    catch (Exception e)
                    {
                        // Exceptions from the karaoke load are written only to the console, so the
                        // user sees no message for them.
                        Console.WriteLine(e.Message);
                    }
                }
                // Cleared after any attempt, successful or not, so a second call to LoadFile does
                // nothing until a new path is set.
                FileToLoad = "";
            }
        }

        void OnQuitApp(object sender, EventArgs e)
        {
            // Goes through the normal close path, so OnFormClosing can still cancel the quit.
            Close();
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // The base call raises FormClosing for other listeners before the prompt below.
            base.OnFormClosing(e);

            // Only user-initiated closes ask for confirmation. Closes with another CloseReason,
            // such as a system shutdown, skip the prompt.
            if(e.CloseReason == CloseReason.UserClosing)
            {
                DialogResult  temp = DpsMessages.ShowWarningPrompt(Resources.QuitWarning);
                // Only a Cancel answer keeps the window open. Any other result lets the close
                // continue.
                e.Cancel = (temp == DialogResult.Cancel);
            }
        }

        /// <summary>
        /// Called from Dispose, so it runs whenever the form is disposed. The steps are ordered:
        /// hotkeys are released, then settings are saved, then meters stop before the device
        /// closes, and the driver manager is destroyed last.
        /// </summary>
        void CleanupAppOnExit()
        {
            UnregisterGlobalHotKeys();
            Settings.Default.LastDirectory = Environment.CurrentDirectory;
            // Both local device names are cleared before saving, so the settings file never keeps
            // a local driver selection between runs.
            Settings.Default.LocalOutputDevice = "";
            Settings.Default.LocalFixedOutputDevice = "";
            Settings.Default.Save();
            // Meter handling stops before CloseDevice, so no meter traffic is in progress while
            // the device is closed.
            DevicesMgr.StopMeterHandling();

            //Unmute/Un-bypass since we are closing this tool button
            DevicesMgr.CloseDevice();
            // Pairs with Create in the constructor and comes after CloseDevice.
            DPSDriverManager.Instance.Destroy();
        }

        public void UpdateSignalFlowDisplay()
        {
            // The panel is redrawn from four of the bound properties, with the integer ones cast
            // to their enums. The UserEqPosition and VirtBassEnabled setters also call this
            // method, which refreshes the limiter menu state as well.
            fSignalFlowPanel.UpdateSignalFlow(OutputAgcMode, (DpsParamData.SignalFlowModes)SignalFlowMode, (DpsParamData.LorsarenAgcIo)LorsarenAgcMode, (DpsParamData.HighAgcModes)HighAgcMode);
            // Limiter window is enabled only for the driver, serial ARM and Daltaza bridge types,
            // or when nothing is connected. Melvibex, Melvibex CEVA, fixed driver and Jacinto6
            // connections disable it.
            fLimiterMenuItem.Enabled =  DevicesMgr.CurrentDeviceType == DevicesMgr.DeviceTypes.DeviceTypeDpsDriver ||
                                        DevicesMgr.CurrentDeviceType == DevicesMgr.DeviceTypes.DeviceTypeSerialArm ||
                                        DevicesMgr.CurrentDeviceType == DevicesMgr.DeviceTypes.DeviceTypeDaltazaBridge ||
                                        DevicesMgr.CurrentDeviceType == DevicesMgr.DeviceTypes.DeviceTypeNone;
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // keyData includes modifier bits, so only a plain B with no Shift, Ctrl or Alt
            // matches. Returning true consumes the key, so a B typed anywhere in this form toggles
            // the DPS instead of reaching a control.
            if(Keys.B == keyData)
            {
                fOnOffButton.Checked = !fOnOffButton.Checked;
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        protected void RegisterGlobalHotKeys()
        {
            // The digit keys here match the ShortcutKeys that the designer gives the Window menu
            // items. The designer writes them as flag unions, such as LButton|ShiftKey|Space,
            // which is 0x31, the value of Keys.D1. Each Pressed handler calls PerformClick, so a
            // hotkey goes through the same checks as the menu item, including AllowOpenWindow.
            fHkVSubWin = new Hotkey(Keys.D0, false, false, true, false);
            fHkVSubWin.Pressed += delegate (object sender, System.ComponentModel.HandledEventArgs e) { fVirtualBassMenuItem.PerformClick(); };
            fHkVSubWin.Register(this);

            fHkParamWin = new Hotkey(Keys.D1, false, false, true, false);
            fHkParamWin.Pressed += delegate (object sender, System.ComponentModel.HandledEventArgs e) { fParameterMenuItem.PerformClick(); };
            fHkParamWin.Register(this);

            fHkStereoWideWin = new Hotkey(Keys.D3, false, false, true, false);
            fHkStereoWideWin.Pressed += delegate (object sender, System.ComponentModel.HandledEventArgs e) { fStereoWidenMenuItem.PerformClick(); };
            fHkStereoWideWin.Register(this);

            fHkMetersWin = new Hotkey(Keys.D2, false, false, true, false);
            fHkMetersWin.Pressed += delegate (object sender, System.ComponentModel.HandledEventArgs e) { fMetersMenuItem.PerformClick(); };
            fHkMetersWin.Register(this);

            fHkLimiterWin = new Hotkey(Keys.D4, false, false, true, false);
            fHkLimiterWin.Pressed += delegate (object sender, System.ComponentModel.HandledEventArgs e) { fLimiterMenuItem.PerformClick(); };
            fHkLimiterWin.Register(this);

            fHkUserCtrlsWin = new Hotkey(Keys.D5, false, false, true, false);
            fHkUserCtrlsWin.Pressed += delegate (object sender, System.ComponentModel.HandledEventArgs e) { fUserCtrlMenuItem.PerformClick(); };
            fHkUserCtrlsWin.Register(this);

            fHkNoiseGateWin = new Hotkey(Keys.D6, false, false, true, false);
            fHkNoiseGateWin.Pressed += delegate (object sender, System.ComponentModel.HandledEventArgs e) { fNoiseGateMenuItem.PerformClick(); };
            fHkNoiseGateWin.Register(this);

            fHkSerialDebug = new Hotkey(Keys.D7, false, false, true, false);
            fHkSerialDebug.Pressed += delegate (object sender, System.ComponentModel.HandledEventArgs e) { fSerialDebugMenuItem.PerformClick(); };
            fHkSerialDebug.Register(this);
        }

        protected void UnregisterGlobalHotKeys()
        {
            // All eight hotkeys are released in turn. Each field must have been set by
            // RegisterGlobalHotKeys, or the call throws NullReferenceException.
            fHkVSubWin.Unregister();
            fHkParamWin.Unregister();
            fHkStereoWideWin.Unregister();
            fHkMetersWin.Unregister();
            fHkLimiterWin.Unregister();
            fHkUserCtrlsWin.Unregister();
            fHkNoiseGateWin.Unregister();
            fHkSerialDebug.Unregister();
        }

        void OnDpsOnOffChecked(object sender, EventArgs e)
        {
            // Runs on every change of Checked, whether from a user click, the B key or code. That
            // includes the lines after each successful connection that set the button on, and
            // OnDpsEnabled.
            DevicesMgr.EnableDps(fOnOffButton.Checked);
        }

        public void OnDpsEnabled(object sender, EventArgs e)
        {
            // The button is synced to the device's own state. If the assignment raises
            // CheckedChanged, OnDpsOnOffChecked sends the same state straight back with EnableDps.
            fOnOffButton.Checked = DevicesMgr.IsDpsEnabled();
        }

        public void OnConnStatus(object sender, ConnStatusArgs e)
        {
            // Converts the event argument into a status label update. UpdatePlatformStatus handles
            // calls from non-UI threads.
            UpdatePlatformStatus(e.Status);
        }

        bool AllowOpenWindow()
        {
            // A window that needs device data opens only when the tool is activated or some device
            // is connected. When neither holds, the menu item and its hotkey silently do nothing.
            // The parameter, user-control and notes windows skip this check.
            return DpsCreds.IsActivated || DevicesMgr.CurrentDeviceType != DevicesMgr.DeviceTypes.DeviceTypeNone;
        }

        void OnParameterMenu(object sender, EventArgs e)
        {
            // Show alone leaves a minimized form minimized. WindowState is therefore reset to
            // Normal and the form raised, and the other window handlers use the same three steps.
            fParamControlForm.Show();
            fParamControlForm.WindowState = FormWindowState.Normal;
            fParamControlForm.BringToFront();
        }

        void OnMetersMenu(object sender, EventArgs e)
        {
            if (!AllowOpenWindow())
            {
                return;
            }
            fMetersForm.Show();
            fMetersForm.WindowState = FormWindowState.Normal;
            fMetersForm.BringToFront();
        }

        void OnStereoWideMenu(object sender, EventArgs e)
        {
            if(!AllowOpenWindow())
            {
                return;
            }
            fStereoWidenForm.Show();
            fStereoWidenForm.WindowState = FormWindowState.Normal;
            fStereoWidenForm.BringToFront();
        }


        void OnLimiterMenu(object sender, EventArgs e)
        {
            if (!AllowOpenWindow())
            {
                return;
            }
            fLimiterForm.Show();
            fLimiterForm.WindowState = FormWindowState.Normal;
            fLimiterForm.BringToFront();
        }


        void OnUserControlsMenu(object sender, EventArgs e)
        {
            fUserControlsForm.Show();
            fUserControlsForm.WindowState = FormWindowState.Normal;
            fUserControlsForm.BringToFront();
        }

        void OnNoiseGateMenu(object sender, EventArgs e)
        {
            if (!AllowOpenWindow())
            {
                return;
            }
            fNoiseGateForm.Show();
            fNoiseGateForm.WindowState = FormWindowState.Normal;
            fNoiseGateForm.BringToFront();
        }

        void OnSerialDebugMenu(object sender, EventArgs e)
        {
            if (!AllowOpenWindow())
            {
                return;
            }
            // The debug window is only shown. Unlike the other windows it is not restored from the
            // minimized state or brought to the front.
            fDebugForm.Show();
        }

        /// <summary>
        /// Fills the notes window from GlobalState and substitutes a default for each empty field
        /// before showing it. LoadFile and OnLoadState call it after a state load, so the notes
        /// always match the loaded state.
        /// </summary>
        void OnNotesMenu(object sender, EventArgs e)
        {
            if(string.IsNullOrEmpty(GlobalState.Instance.GeneralInfo))
            {
                // Formats the current time as two-digit month, day and year followed by a 24-hour
                // time with no leading zero on the hour. This stamps a new set of notes.
                string dateTime     = String.Format("{0:MM/dd/yy H:mm:ss}", DateTime.Now);
                string generalInfo  = Resources.GeneralInfoDefault;
                // The literal text "Date/Time" in the default resource is the placeholder replaced
                // by the time just formatted.
                generalInfo         = generalInfo.Replace("Date/Time", dateTime);

                fNotesForm.GeneralInfo = generalInfo;
            }
            else
            {
                fNotesForm.GeneralInfo = GlobalState.Instance.GeneralInfo;
            }

            // An empty preset note becomes the default preset text plus the preset letter A, B, C
            // or D.
            fNotesForm.PresetAText  = string.IsNullOrEmpty(GlobalState.Instance.PresetANotes) ? Resources.PresetDefault + " A" : GlobalState.Instance.PresetANotes;
            fNotesForm.PresetBText  = string.IsNullOrEmpty(GlobalState.Instance.PresetBNotes) ? Resources.PresetDefault + " B" : GlobalState.Instance.PresetBNotes;
            fNotesForm.PresetCText  = string.IsNullOrEmpty(GlobalState.Instance.PresetCNotes) ? Resources.PresetDefault + " C" : GlobalState.Instance.PresetCNotes;
            fNotesForm.PresetDText  = string.IsNullOrEmpty(GlobalState.Instance.PresetDNotes) ? Resources.PresetDefault + " D" : GlobalState.Instance.PresetDNotes;
            // Empty comments default to the comments resource followed by a space and the version
            // string.
            fNotesForm.CommentsText = string.IsNullOrEmpty(GlobalState.Instance.Comments) ? Resources.CommentsDefault + " " + Resources.VersionStr : GlobalState.Instance.Comments;

            fNotesForm.Show();
         }

        void OnMixersMenu(object sender, EventArgs e)
        {
            if (!AllowOpenWindow())
            {
                return;
            }
            // The form is recreated if the field has been cleared. The constructor always sets it,
            // so the first opening reuses that instance.
            if (fMixersForm == null)
            {
                fMixersForm = new MixersForm();
            }
            fMixersForm.Show();
            fMixersForm.WindowState = FormWindowState.Normal;
            fMixersForm.BringToFront();
        }

        void OnReverbMenu(object sender, EventArgs e)
        {
            if (!AllowOpenWindow())
            {
                return;
            }
            if (fReverbForm == null)
            {
                fReverbForm = new ReverbForm();
            }
            fReverbForm.Show();
            fReverbForm.WindowState = FormWindowState.Normal;
            fReverbForm.BringToFront();
        }

        void OnVirtualBassMenu(object sender, EventArgs e)
        {
            if (!AllowOpenWindow())
            {
                return;
            }
            if (fVirtualBassForm == null)
            {
                fVirtualBassForm = new VirtualBassForm();
            }
            fVirtualBassForm.Show();
            fVirtualBassForm.WindowState = FormWindowState.Normal;
            fVirtualBassForm.BringToFront();
        }

        void OnSaveProfile(object sender, EventArgs e)
        {
            // An empty return leaves both the panel's last-saved label and the setting unchanged.
            // Every save handler in this form follows this rule.
            string bgvaFileName = GlobalState.Instance.SaveBgvaFile();
            if(bgvaFileName.Length > 0)
            {
                fTuningInfoPanel.LastBgvaSaved.Text = bgvaFileName;
                // Stored in memory only. The settings file is written when CleanupAppOnExit calls
                // Settings.Default.Save.
                Settings.Default.LastFileSaved = bgvaFileName;
            }
        }

        void OnSaveProfileVer2(object sender, EventArgs e)
        {
            string bgvaFileName = GlobalState.Instance.SaveBgvaVer2File();
            if (bgvaFileName.Length > 0)
            {
                fTuningInfoPanel.LastBgvaSaved.Text = bgvaFileName;
                Settings.Default.LastFileSaved = bgvaFileName;
            }
        }

        /// <summary>
        /// Copies a form's window state, visibility and position into the given WindowState object
        /// that GlobalState holds.
        /// </summary>
        void SaveWindowState(Form form, WindowState winState)
        {
            winState.State = form.WindowState;
            winState.Visible = form.Visible;

            //To handle windows in the minimized state
            if(form.WindowState == FormWindowState.Normal)
            {
                // A normal window's current Location is its on-screen position.
                winState.Location = form.Location;
            }
            else
            {
                // A minimized or maximized form's Location does not give its normal on-screen
                // place, so RestoreBounds supplies the position it returns to.
                winState.Location = form.RestoreBounds.Location;
            }
        }

        public void SaveAllWindowStates()
        {
            // Twelve windows are recorded. RestoreAllWindowStates applies only three of them back:
            // the main, parameter and user-control windows.
            SaveWindowState(this,                   GlobalState.Instance.MainFormWinState);
            SaveWindowState(fStereoWidenForm,       GlobalState.Instance.StereoWideWinState);
            SaveWindowState(fParamControlForm,      GlobalState.Instance.ParameterWinState);
            SaveWindowState(fUserControlsForm,      GlobalState.Instance.UserCtrlWinState);
            SaveWindowState(fNoiseGateForm,         GlobalState.Instance.NoiseGateWinState);
            SaveWindowState(fMetersForm,            GlobalState.Instance.MetersWinState);
            SaveWindowState(fReverbForm,            GlobalState.Instance.ReverbWinState);
            SaveWindowState(fVirtualBassForm,       GlobalState.Instance.VirtualBassWinState);
            SaveWindowState(fMixersForm,            GlobalState.Instance.MixersWinState);
            SaveWindowState(fLimiterForm,           GlobalState.Instance.LimiterWinState);
            SaveWindowState(fDebugForm,             GlobalState.Instance.DebugWinState);
            SaveWindowState(fNotesForm,             GlobalState.Instance.NotesWinState);
        }

        void RestoreWindowState(Form form, WindowState winState)
        {
            // The window state is applied first, then the position, then visibility, so a form
            // that was saved hidden ends hidden wherever it was placed.
            form.WindowState    = winState.State;
            form.Location       = winState.Location;
            form.Visible        = winState.Visible;
        }

        void RestoreAllWindowStates()
        {
            RestoreWindowState(this,                GlobalState.Instance.MainFormWinState);
            RestoreWindowState(fParamControlForm,   GlobalState.Instance.ParameterWinState);
            RestoreWindowState(fUserControlsForm,   GlobalState.Instance.UserCtrlWinState);
        }

        void OnSaveState(object sender, EventArgs e)
        {
            // Window states are captured before saving so they are written into the same state
            // file.
            SaveAllWindowStates();
            string bgvaFileName = GlobalState.Instance.SaveAppState(null);
            if (bgvaFileName.Length > 0)
            {
                fTuningInfoPanel.LastBgvaSaved.Text = bgvaFileName;
                Settings.Default.LastFileSaved = bgvaFileName;
            }
        }

        void OnLoadState(object sender, EventArgs e)
        {
            //Silence meters or bad things will happen on the driver device
            //So we will not lose any meter input while bindings reset, we stop meter return handling
            //and restart before hand off to the user 
            if(fMetersEnabledMenu.Checked)
            {
                DevicesMgr.StopMeterHandling();
            }

            // The parameter window ignores binding updates while GlobalState replaces the data.
            // SuspendBinding is turned off again right after, so the window refreshes once instead
            // of for every field.
            fParamControlForm.SuspendBinding = true;
            string loadedFileName = GlobalState.Instance.LoadAppState();
            fParamControlForm.SuspendBinding = false;
            // An empty name means nothing was loaded. In that case the device, labels and windows
            // are left as they were, and only the meter restart below runs.
            if(loadedFileName.Length > 0)
            {
                //Update Melvibex local settings
                if (DevicesMgr.CurrentDeviceType == DevicesMgr.DeviceTypes.DeviceTypeMelvibex4Pt1 || 
                    DevicesMgr.CurrentDeviceType == DevicesMgr.DeviceTypes.DeviceTypeMelvibexCeva)
                {
                    //If they loaded 4 channel settings update local settings to channel selected
                    DevicesMgr.LoadDpsParams(GlobalState.Instance.Saved1ParamData, 1);
                    // Melvibex devices hold one parameter set per channel 1 to 4. All four saved
                    // sets are sent before the current preset.
                    DevicesMgr.LoadDpsParams(GlobalState.Instance.Saved2ParamData, 2);
                    // Channels 3 and 4 get their saved parameter sets the same way as channels 1
                    // and 2.
                    DevicesMgr.LoadDpsParams(GlobalState.Instance.Saved3ParamData, 3);
                    DevicesMgr.LoadDpsParams(GlobalState.Instance.Saved4ParamData, 4);
                }

                fParamControlForm.SelectSavedPreset();
                fTuningInfoPanel.LastStateLoaded.Text = loadedFileName;
                Settings.Default.LastFileLoaded = loadedFileName;
                // The current preset's parameters are sent last, after any per-channel sets, so
                // the device ends on the selected preset.
                DevicesMgr.LoadDpsParams(GlobalState.Instance.CurParamData, GlobalState.Instance.SelectedPresetIdx);
                OnNotesMenu(this, EventArgs.Empty);
                RestoreAllWindowStates();
            }
            if (fMetersEnabledMenu.Checked)
            {
                DevicesMgr.StartMeterHandling();
            }
        }


        void OnSaveStereoProfile(object sender, EventArgs e)
        {
            string bswtFileName = GlobalState.Instance.SaveBswtFile();
            if (bswtFileName.Length > 0)
            {
                // A .bswt file counts as the last saved file, so it replaces the .bgva name in the
                // panel.
                fTuningInfoPanel.LastBgvaSaved.Text = bswtFileName;
                Settings.Default.LastFileSaved = bswtFileName;
            }
        }

        void OnSaveArmIndices(object sender, EventArgs e)
        {
            // The ARM indices export also updates the last-saved label and setting whenever a name
            // comes back.
            string indicesFileName = GlobalState.Instance.SaveArmIndicesFile();
            if (indicesFileName.Length > 0)
            {
                fTuningInfoPanel.LastBgvaSaved.Text = indicesFileName;
                Settings.Default.LastFileSaved = indicesFileName;
            }
        }

        void OnSkinSelected(object sender, EventArgs eArgs)
        {
            ToolStripMenuItem item = (sender as ToolStripMenuItem);
            // Clicking the skin already in use does nothing.
            if (!item.Checked)
            {
                // The new skin name is saved before the prompt. Even if the user declines the
                // restart, the skin is used at the next start.
                Settings.Default.SkinName = item.Text;
                Settings.Default.Save();
                DialogResult dlgResult = DpsMessages.ShowWarningPrompt(Resources.SkinWarning);
                if (dlgResult == DialogResult.OK)
                {
                    // IsRestarting is saved before Application.Restart so the next process can
                    // tell it was started by this restart.
                    Settings.Default.IsRestarting = true;
                    Settings.Default.Save();
                    Application.Restart();
                }
            }
        }

        void OnSettingsMenuOpening(object sender, EventArgs e)
        {
            // Check marks are refreshed from the saved settings every time the menu opens, so the
            // menu never shows stale values.
            fMetersEnabledMenu.Checked  = Settings.Default.MetersEnabled;
            fMeterSmoothMenu.Checked    = Settings.Default.MeterSmoothing;

            //Populate the available skins
            //Note context menu Clicked event did not pick up
            fSkinsMenu.Items.Clear();
            foreach (string skinName in SkinManager.Instance.Skins())
            {
                // Each item gets OnSkinSelected as its own click handler.
                ToolStripMenuItem skinItem = new ToolStripMenuItem(skinName, null, new EventHandler(OnSkinSelected));
                if (skinName.Equals(Settings.Default.SkinName))
                {
                    skinItem.Checked = true;
                }
                if(skinName != "DPSTheme")
                {
                    fSkinsMenu.Items.Add(skinItem);
                }
            }
        }

        void OnMetersEnabledClick(object sender, EventArgs e)
        {
            // The item does not check itself on click, so the handler flips Checked, stores the
            // result in MetersEnabled and starts or stops meter handling to match. OnLoad relies
            // on this to start meters through PerformClick.
            fMetersEnabledMenu.Checked = !fMetersEnabledMenu.Checked;
            Settings.Default.MetersEnabled = fMetersEnabledMenu.Checked;
            if (fMetersEnabledMenu.Checked)
            {
                DevicesMgr.StartMeterHandling();
            }
            else
            {
                DevicesMgr.StopMeterHandling();
            }
        }
        void OnMeterSmoothClicked(object sender, EventArgs e)
        {
            // Only the setting changes here. Whatever reads MeterSmoothing picks up the new value.
            fMeterSmoothMenu.Checked = !fMeterSmoothMenu.Checked;
            Settings.Default.MeterSmoothing = fMeterSmoothMenu.Checked;
        }

        void OnPlatformMenuOpening(object sender, EventArgs e)
        {
            // Port lists are rebuilt each time the Platform menu opens, so ports attached since
            // the last opening appear. The port that the matching manager is using gets a check
            // mark, and the port handlers ignore clicks on a checked item.
            fSerialPortsMenu.Items.Clear();
            String[] ports = SerialPort.GetPortNames();
            // With no serial ports, a single disabled "No devices detected" entry keeps the
            // submenu from opening empty.
            if (ports.Length > 0)
            {
                foreach (string port in ports)
                {
                    ToolStripMenuItem menuItem = new ToolStripMenuItem(port, null, new EventHandler(OnSerialPortSelected));
                    if (port.Equals(SerialArmManager.Instance.PortName))
                    {
                        menuItem.Checked = true;
                    }
                    fSerialPortsMenu.Items.Add(menuItem);
                }
            }
            else
            {
                ToolStripMenuItem menuItem = new ToolStripMenuItem("No devices detected");
                menuItem.Enabled = false;
                fSerialPortsMenu.Items.Add(menuItem);
            }

            //Melvibex Ceva
            fMelvibexCevaPortsMenu.Items.Clear();
            fMelvibexPortsMenu.Items.Clear();
            // The same port list fills both Melvibex submenus. Each submenu checks the port its
            // own manager holds.
            if (ports.Length > 0)
            {
                foreach (string port in ports)
                {
                    fMelvibexPortsMenu.Items.Add(new ToolStripMenuItem(port, null, OnMelvibexPortSelected) { Checked = port.Equals(SerialMelvibexManager.Instance.PortName) });
                    ToolStripMenuItem menuItem = new ToolStripMenuItem(port, null, new EventHandler(OnMelvibexCevaPortSelected));
                    if (port.Equals(MelvibexCevaManager.Instance.PortName))
                    {
                        menuItem.Checked = true;
                    }
                    fMelvibexCevaPortsMenu.Items.Add(menuItem);
                }
            }
            else
            {
                ToolStripMenuItem menuItem = new ToolStripMenuItem("No devices detected");
                menuItem.Enabled = false;
                fMelvibexCevaPortsMenu.Items.Add(menuItem);
                fMelvibexPortsMenu.Items.Add(new ToolStripMenuItem("No devices detected") { Enabled = false });
            }

            // Both local driver choices are available only when activated.
            fLocalMenuItem.Enabled = DpsCreds.IsActivated;
            fLocalFixedMenuItem.Enabled = DpsCreds.IsActivated;
            //Local output device driver emumerate
            int deviceIdx = 0;
            fOutputDeviceMenu.Items.Clear();
            fOutputFixedMenu.Items.Clear();
            string  deviceName = DPSDriverManager.Instance.GetDeviceNameAtIndex(deviceIdx);
            while (deviceName != null && deviceName.Length > 0)
            {
                // Digital Power interface is ASIO which is not ready for primetime should be the last one on list and should be restricted to PABX
                if (!deviceName.Contains("Digital Power "))
                {
                    // Every listed device appears in both the Local and Local - Fixed menus, each
                    // with its own handler, and is checked when it matches the saved device name.
                    ToolStripMenuItem menuItem = new ToolStripMenuItem(deviceName, null, new EventHandler(OnLocalOutputSelected));
                    if (deviceName.Equals(Settings.Default.LocalOutputDevice))
                    {
                        menuItem.Checked = true;
                    }
                    fOutputDeviceMenu.Items.Add(menuItem);

                    menuItem = new ToolStripMenuItem(deviceName, null, new EventHandler(OnLocalFixedOutputSelected));
                    if (deviceName.Equals(Settings.Default.LocalFixedOutputDevice))
                    {
                        menuItem.Checked = true;
                    }
                    fOutputFixedMenu.Items.Add(menuItem);
                }
                // The index is incremented before the lookup, so the loop always moves to the next
                // device.
                deviceName = DPSDriverManager.Instance.GetDeviceNameAtIndex(++deviceIdx);
            }

            // Pulling ARM data is available only for the serial ARM and Daltaza bridge
            // connections, the two types OnPullArmDataClicked reads from.
            fPullArmDataMenu.Enabled = DevicesMgr.CurrentDeviceType == DevicesMgr.DeviceTypes.DeviceTypeSerialArm ||
                                       DevicesMgr.CurrentDeviceType == DevicesMgr.DeviceTypes.DeviceTypeDaltazaBridge;
            // Pulling Melvibex data reads the 4.1 board only; with it closed the empty reply would set
            // every preset's user gain to 0 dB.
            fPullMelvibexDataMenu.Enabled = DevicesMgr.CurrentDeviceType == DevicesMgr.DeviceTypes.DeviceTypeMelvibex4Pt1;
        }

        void OnSerialPortSelected(object sender, EventArgs eArgs)
        {
            ToolStripMenuItem item = (sender as ToolStripMenuItem);
            // A checked item is the port already in use, so clicking it again does nothing.
            if (!item.Checked)
            {
                // Connecting blocks the UI thread, so a wait cursor is shown until the Default
                // cursor is set at the end.
                this.Cursor = Cursors.WaitCursor;
                if (fMetersEnabledMenu.Checked)
                {
                    DevicesMgr.StopMeterHandling();
                }
                // Choosing a serial device clears both local driver selections, so a later
                // Platform menu opening shows neither as checked.
                fTuningInfoPanel.ConnectedTo.Text = "";
                Settings.Default.LocalOutputDevice = "";
                Settings.Default.LocalFixedOutputDevice = "";
                // A return of 0 from ConfigureDevice means the device was configured. Any other
                // value goes straight to the error status.
                if (DevicesMgr.ConfigureDevice(DevicesMgr.DeviceTypes.DeviceTypeSerialArm, item.Text) == 0)
                {
                    // The device's current UI state is read as a queue of integers and parsed into
                    // the shared parameters. A non-zero result from the parse counts as a failed
                    // connection.
                    Queue<int> uiState = SerialArmManager.Instance.GetUiState();

                    //Don't update the UI based on callbacks
                    fParamControlForm.SuspendBinding = true;
                    int armState = fDpsParams.SetCurrentStateFromArmData(uiState);
                    fParamControlForm.SuspendBinding = false;
                    // The EQ pads are redrawn once, after binding resumes, because the updates
                    // made while it was suspended did not reach them.
                    fParamControlForm.RefreshEqPads();

                    if (armState == 0)
                    {
                        UpdatePlatformStatus(DevicesMgr.ConnStatus.ConnStatusNormal);
                        fTuningInfoPanel.ConnectedTo.Text = String.Format("{0} ARM (v{1} {2})", Resources.Serial, SerialArmManager.Instance.VersionStr, SerialArmManager.Instance.UcidStr);
                        UpdateSignalFlowDisplay();
                        // GetInfo is sent only after the connection is confirmed good.
                        SerialArmManager.Instance.GetInfo();
                        fOnOffButton.Checked = true;

                        // Do not poll all meters turn some on at startup
                        SerialArmManager.Instance.SetAllMetersEnabled(false);
                        // Of all the meter groups, only AGC 1 is left enabled. The three
                        // gain-module checkboxes are then set on, while the stereo-widen meter and
                        // input-panel switch are turned off.
                        SerialArmManager.Instance.SetMeterEnabled(SerialArmManager.MeterGroups.MeterGroupAgc1, true);
                        fParamControlForm.fGainMod1Check.Checked = true;
                        fParamControlForm.fGainMod2Check.Checked = true;
                        fParamControlForm.fGainMod3Check.Checked = true;
                        fStereoWidenForm.fMeterCheck.Checked = false;
                        fMetersForm.fInputPanel.fOnOffSwitch.Checked = false;
                    }
                    else 
                    {
                        UpdatePlatformStatus(DevicesMgr.ConnStatus.ConnStatusError);
                    }
                }
                else
                {
                    UpdatePlatformStatus(DevicesMgr.ConnStatus.ConnStatusError);
                }
                // Meter handling restarts whether the connection succeeded or failed.
                if (fMetersEnabledMenu.Checked)
                {
                    DevicesMgr.StartMeterHandling();
                }
                this.Cursor = Cursors.Default;
            }
        }
        /// <summary>
        /// Reads parameters from the Melvibex board into the shared state for the selected preset
        /// index. Indices 1 to 4 map to board channels 1 to 4, and the channel's data fills both
        /// the matching saved slot and CurParamData.
        /// </summary>
        void UpdateUIFromMelvibexDevice()
        {
            Queue<int> melvibexQueue = new Queue<int>();
            switch (GlobalState.Instance.SelectedPresetIdx)
            {
                case 1:
                    melvibexQueue = SerialMelvibexManager.Instance.GetParamsForChannel(1);
                    // The saved slot is parsed from a new Queue built from the same items, so it
                    // and CurParamData are given separate Queue objects.
                    Queue<int> newQueue = new Queue<int>(melvibexQueue);
                    GlobalState.Instance.Saved1ParamData.SetCurrentStateFromMelvibex(newQueue);
                    break;
                case 2:
                    melvibexQueue = SerialMelvibexManager.Instance.GetParamsForChannel(2);
                    newQueue = new Queue<int>(melvibexQueue);
                    GlobalState.Instance.Saved2ParamData.SetCurrentStateFromMelvibex(newQueue);
                    break;
                case 3:
                    melvibexQueue = SerialMelvibexManager.Instance.GetParamsForChannel(3);
                    newQueue = new Queue<int>(melvibexQueue);
                    GlobalState.Instance.Saved3ParamData.SetCurrentStateFromMelvibex(newQueue);
                    break;
                case 4:
                    melvibexQueue = SerialMelvibexManager.Instance.GetParamsForChannel(4);
                    newQueue = new Queue<int>(melvibexQueue);
                    GlobalState.Instance.Saved4ParamData.SetCurrentStateFromMelvibex(newQueue);
                    break;
                // Any other preset index reads no channel. CurParamData is then parsed from the
                // empty queue created at the start, though the user gain below is still applied.
                default:
                    break;
            }
            GlobalState.Instance.CurParamData.SetCurrentStateFromMelvibex(melvibexQueue);
            // A single user gain read from the board is copied into all four saved sets and the
            // current set.
            float melvibexGain = SerialMelvibexManager.Instance.GetDpsUserGain();
            GlobalState.Instance.Saved1ParamData.UserGainDbs = melvibexGain;
            GlobalState.Instance.Saved2ParamData.UserGainDbs = melvibexGain;
            GlobalState.Instance.Saved3ParamData.UserGainDbs = melvibexGain;
            GlobalState.Instance.Saved4ParamData.UserGainDbs = melvibexGain;
            GlobalState.Instance.CurParamData.UserGainDbs = melvibexGain;
        }

        void UpdateMelvibexConnectText(SerialMelvibexManager.ConfigModes mode)
        {
            // The label is built from the serial resource plus the mode. For example,
            // MelvibexMode4Pt1 gives Resources.Serial followed by " Melvibex 4.1". A mode outside
            // the four cases leaves the text ending in "Melvibex ".
            string connectedText = Resources.Serial + " Melvibex ";
            switch(mode)
            {
                case SerialMelvibexManager.ConfigModes.MelvibexMode2Pt0:
                    connectedText += "2.0";
                    break;
                case SerialMelvibexManager.ConfigModes.MelvibexMode2Pt1:
                    connectedText += "2.1";
                    break;
                case SerialMelvibexManager.ConfigModes.MelvibexMode4Pt0:
                    connectedText += "4.0";
                    break;
                case SerialMelvibexManager.ConfigModes.MelvibexMode4Pt1:
                    connectedText += "4.1";
                    break;
            }
            fTuningInfoPanel.ConnectedTo.Text = connectedText;
        }

        void OnMelvibexPortSelected(object sender, EventArgs eArgs)
        {
            ToolStripMenuItem item = (sender as ToolStripMenuItem);
            if (!item.Checked)
            {
                this.Cursor = Cursors.WaitCursor;
                if (fMetersEnabledMenu.Checked)
                {
                    DevicesMgr.StopMeterHandling();
                }
                fTuningInfoPanel.ConnectedTo.Text = "";
                Settings.Default.LocalOutputDevice = "";
                Settings.Default.LocalFixedOutputDevice = "";
                // This submenu always configures the device as the 4.1 type, whatever mode the
                // board then reports. The board's data is read into the shared state before the
                // status and label are updated.
                if (DevicesMgr.ConfigureDevice(DevicesMgr.DeviceTypes.DeviceTypeMelvibex4Pt1, item.Text) == 0)
                {
                    UpdateUIFromMelvibexDevice();
                    UpdatePlatformStatus(DevicesMgr.ConnStatus.ConnStatusNormal);
                    // The label is built from the mode the board reports, not from the port name.
                    SerialMelvibexManager.ConfigModes mode = SerialMelvibexManager.Instance.GetConfigMode();
                    UpdateMelvibexConnectText(mode);
                    UpdateSignalFlowDisplay();
                    fOnOffButton.Checked = true;
                    
                    // Do not poll all meters turn some on at startup, this is a ceva&melvibex710 restriction only.
                    fParamControlForm.fGainMod1Check.Checked = true;
                    // Only gain module 1 meters are enabled for Melvibex and CEVA.
                    fParamControlForm.fGainMod2Check.Checked = false;
                    fParamControlForm.fGainMod3Check.Checked = false;
                    fStereoWidenForm.fMeterCheck.Checked = false;
                    fMetersForm.fInputPanel.fOnOffSwitch.Checked = false;
                }
                else
                {
                    UpdatePlatformStatus(DevicesMgr.ConnStatus.ConnStatusError);
                }
                if (fMetersEnabledMenu.Checked)
                {
                    DevicesMgr.StartMeterHandling();
                }
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Does the same as UpdateUIFromMelvibexDevice but reads through MelvibexCevaManager and
        /// parses with the CEVA-specific loader.
        /// </summary>
        void UpdateUIFromMelvibexCevaDevice()
        {
            Queue<int> melvibexQueue = new Queue<int>();
            switch (GlobalState.Instance.SelectedPresetIdx)
            {
                case 1:
                    melvibexQueue = MelvibexCevaManager.Instance.GetParamsForChannel(1);
                    Queue<int> newQueue = new Queue<int>(melvibexQueue);
                    GlobalState.Instance.Saved1ParamData.SetCurrentStateFromMelvibexCeva(newQueue);
                    break;
                case 2:
                    melvibexQueue = MelvibexCevaManager.Instance.GetParamsForChannel(2);
                    newQueue = new Queue<int>(melvibexQueue);
                    GlobalState.Instance.Saved2ParamData.SetCurrentStateFromMelvibexCeva(newQueue);
                    break;
                case 3:
                    melvibexQueue = MelvibexCevaManager.Instance.GetParamsForChannel(3);
                    newQueue = new Queue<int>(melvibexQueue);
                    GlobalState.Instance.Saved3ParamData.SetCurrentStateFromMelvibexCeva(newQueue);
                    break;
                case 4:
                    melvibexQueue = MelvibexCevaManager.Instance.GetParamsForChannel(4);
                    newQueue = new Queue<int>(melvibexQueue);
                    GlobalState.Instance.Saved4ParamData.SetCurrentStateFromMelvibexCeva(newQueue);
                    break;
                default:
                    break;
            }
            GlobalState.Instance.CurParamData.SetCurrentStateFromMelvibexCeva(melvibexQueue);
            float melvibexGain = MelvibexCevaManager.Instance.GetDpsUserGain();
            GlobalState.Instance.Saved1ParamData.UserGainDbs = melvibexGain;
            GlobalState.Instance.Saved2ParamData.UserGainDbs = melvibexGain;
            GlobalState.Instance.Saved3ParamData.UserGainDbs = melvibexGain;
            GlobalState.Instance.Saved4ParamData.UserGainDbs = melvibexGain;
            GlobalState.Instance.CurParamData.UserGainDbs = melvibexGain;
        }

        void OnMelvibexCevaPortSelected(object sender, EventArgs eArgs)
        {
            ToolStripMenuItem item = (sender as ToolStripMenuItem);
            if (!item.Checked)
            {
                this.Cursor = Cursors.WaitCursor;
                if (fMetersEnabledMenu.Checked)
                {
                    DevicesMgr.StopMeterHandling();
                }
                fTuningInfoPanel.ConnectedTo.Text = "";
                Settings.Default.LocalOutputDevice = "";
                Settings.Default.LocalFixedOutputDevice = "";
                // Follows the same sequence as the Melvibex 4.1 handler, but with the CEVA device
                // type and manager.
                if (DevicesMgr.ConfigureDevice(DevicesMgr.DeviceTypes.DeviceTypeMelvibexCeva, item.Text) == 0)
                {
                    UpdateUIFromMelvibexCevaDevice();
                    UpdatePlatformStatus(DevicesMgr.ConnStatus.ConnStatusNormal);
                    // The CEVA label shows the port name chosen in the menu instead of a mode.
                    fTuningInfoPanel.ConnectedTo.Text = Resources.Serial + " Melvibex CEVA " + item.Text;
                    UpdateSignalFlowDisplay();
                    fOnOffButton.Checked = true;

                    // Do not poll all meters turn some on at startup, this is a ceva&melvibex710 restriction only.
                    fParamControlForm.fGainMod1Check.Checked = true;
                    fParamControlForm.fGainMod2Check.Checked = false;
                    fParamControlForm.fGainMod3Check.Checked = false;
                    fStereoWidenForm.fMeterCheck.Checked = false;
                    fMetersForm.fInputPanel.fOnOffSwitch.Checked = false;
                }
                else
                {
                    UpdatePlatformStatus(DevicesMgr.ConnStatus.ConnStatusError);
                }
                if (fMetersEnabledMenu.Checked)
                {
                    DevicesMgr.StartMeterHandling();
                }
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Connects to a local output device through the DPS driver. Unlike the serial handlers it
        /// shows no wait cursor and clears only the fixed-device setting.
        /// </summary>
        void OnLocalOutputSelected(object sender, EventArgs eArgs)
        {
            ToolStripMenuItem item = (sender as ToolStripMenuItem);
            if (!item.Checked)
            {
                if (fMetersEnabledMenu.Checked)
                {
                    DevicesMgr.StopMeterHandling();
                }
                fTuningInfoPanel.ConnectedTo.Text = "";
                Settings.Default.LocalFixedOutputDevice = "";
                if (DevicesMgr.ConfigureDevice(DevicesMgr.DeviceTypes.DeviceTypeDpsDriver, item.Text) == 0)
                {
                    UpdatePlatformStatus(DevicesMgr.ConnStatus.ConnStatusNormal);
                    fTuningInfoPanel.ConnectedTo.Text = Resources.Local;
                    UpdateSignalFlowDisplay();
                    // The device name is saved only after a successful connection, so a failed
                    // choice leaves LocalOutputDevice empty.
                    Settings.Default.LocalOutputDevice = item.Text;
                    // The current parameters are pushed to the driver because, unlike the serial
                    // devices, no state is read back from it.
                    DevicesMgr.LoadDpsParams(fDpsParams, GlobalState.Instance.SelectedPresetIdx);
                    fOnOffButton.Checked = true;
                    //Reset things that would not normally be set by the local driver
                    fDpsParams.UserStereoWideBypass  = true;
                    // Unchecking the bypass items raises their CheckedChanged handlers if they
                    // were checked. Those handlers then clear DPS bypass and pad bypass on the
                    // device.
                    fDpsBypassedMenu.Checked = false;
                    fPadBypassedMenu.Checked = false;
                }
                else
                {
                    UpdatePlatformStatus(DevicesMgr.ConnStatus.ConnStatusError);
                }
                if (fMetersEnabledMenu.Checked)
                {
                    DevicesMgr.StartMeterHandling();
                }
            }
        }
        /// <summary>
        /// Same sequence as OnLocalOutputSelected, but using the fixed driver type and the
        /// LocalFixedOutputDevice setting.
        /// </summary>
        void OnLocalFixedOutputSelected(object sender, EventArgs eArgs)
        {
            ToolStripMenuItem item = (sender as ToolStripMenuItem);
            if (!item.Checked)
            {
                if (fMetersEnabledMenu.Checked)
                {
                    DevicesMgr.StopMeterHandling();
                }
                fTuningInfoPanel.ConnectedTo.Text = "";
                Settings.Default.LocalOutputDevice = "";
                if (DevicesMgr.ConfigureDevice(DevicesMgr.DeviceTypes.DeviceTypeDpsDriverFixed, item.Text) == 0)
                {
                    UpdatePlatformStatus(DevicesMgr.ConnStatus.ConnStatusNormal);
                    fTuningInfoPanel.ConnectedTo.Text = Resources.LocalFixed;
                    UpdateSignalFlowDisplay();
                    Settings.Default.LocalFixedOutputDevice = item.Text;
                    DevicesMgr.LoadDpsParams(fDpsParams, GlobalState.Instance.SelectedPresetIdx);
                    fOnOffButton.Checked = true;
                    //Reset things that would not normally be set by the local driver
                    fDpsParams.UserStereoWideBypass = true;
                    fDpsBypassedMenu.Checked = false;
                    fPadBypassedMenu.Checked = false;
                }
                else
                {
                    UpdatePlatformStatus(DevicesMgr.ConnStatus.ConnStatusError);
                }
                if (fMetersEnabledMenu.Checked)
                {
                    DevicesMgr.StartMeterHandling();
                }
            }
        }

        /// <summary>
        /// Connects to the Jacinto6 device type. No port or name is passed, and there is no
        /// already-connected check, so every click reconfigures the device.
        /// </summary>
        void OnJacinto6Selected(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            if (fMetersEnabledMenu.Checked)
            {
                DevicesMgr.StopMeterHandling();
            }
            fTuningInfoPanel.ConnectedTo.Text = "";
            Settings.Default.LocalOutputDevice = "";
            Settings.Default.LocalFixedOutputDevice = "";
            if (DevicesMgr.ConfigureDevice(DevicesMgr.DeviceTypes.DeviceTypeJacinto6, "") == 0)
            {
                // Asks the device for its DPS status once the connection succeeds.
                Jacinto6Manager.Instance.GetJ6DpsStatus();
                UpdatePlatformStatus(DevicesMgr.ConnStatus.ConnStatusNormal);
                fTuningInfoPanel.ConnectedTo.Text = "TI APPE";
                UpdateSignalFlowDisplay();
                // The device receives the current DPS-bypass menu state rather than having it
                // cleared, as the local driver handlers do.
                DevicesMgr.SetDpsBypassed(fDpsBypassedMenu.Checked);
                fOnOffButton.Checked = true;
                fDpsParams.UserStereoWideBypass = true;
                fStereoWidenForm.fMeterCheck.Checked = false;
                fMetersForm.fInputPanel.fOnOffSwitch.Checked = false;
            }
            else
            {
                UpdatePlatformStatus(DevicesMgr.ConnStatus.ConnStatusError);
            }
            if (fMetersEnabledMenu.Checked)
            {
                DevicesMgr.StartMeterHandling();
            }
            this.Cursor = Cursors.Default;
        }

        void UpdatePlatformStatus(DevicesMgr.ConnStatus status)
        {
            // Only the Normal and Error statuses change the label. Any other status value leaves
            // it as it is.
            if(status == DevicesMgr.ConnStatus.ConnStatusNormal)
            {
                if (this.InvokeRequired)
                {
                    // Status updates can arrive from SerialArmManager callbacks on another thread.
                    // Label changes are then posted to the UI thread with BeginInvoke, which does not
                    // wait for it.
                    fTuningInfoPanel.PlatformStatus.BeginInvoke((MethodInvoker)delegate { fTuningInfoPanel.PlatformStatus.ForeColor = SkinManager.Instance.SkinFonts.LabelFontColor; });
                    fTuningInfoPanel.PlatformStatus.BeginInvoke((MethodInvoker)delegate { fTuningInfoPanel.PlatformStatus.Text = Resources.ConnNormal; });
                }
                else
                {
                    fTuningInfoPanel.PlatformStatus.ForeColor = SkinManager.Instance.SkinFonts.LabelFontColor;
                    fTuningInfoPanel.PlatformStatus.Text = Resources.ConnNormal;
                }
            }
            else if(DevicesMgr.ConnStatus.ConnStatusError == status)
            {
                if (this.InvokeRequired)
                {
                    // On error the label turns red. It shows the normal text in the skin's label
                    // colour again once a Normal status arrives.
                    fTuningInfoPanel.PlatformStatus.BeginInvoke((MethodInvoker)delegate { fTuningInfoPanel.PlatformStatus.ForeColor = Color.Red; });
                    fTuningInfoPanel.PlatformStatus.BeginInvoke((MethodInvoker)delegate { fTuningInfoPanel.PlatformStatus.Text = Resources.ConnError; });
                }
                else
                {
                    fTuningInfoPanel.PlatformStatus.ForeColor = Color.Red;
                    fTuningInfoPanel.PlatformStatus.Text = Resources.ConnError;
                }
            }
        }

        void OnHelpOnline(object sender, EventArgs e)
        {
            // Opens the online help page in the default browser through OpenWebPage.
            OpenWebPage("http://help.example/dps-tuning-software-help");
        }

        void OnHelpTuning(object sender, EventArgs e)
        {
            // Opens the tuning help page the same way.
            OpenWebPage("http://help.example/dps-tuning-school");
        }

        // Where no program opens web pages (a Linux machine without a browser) the start throws;
        // the message is shown instead of stopping the program.
        void OpenWebPage(string url)
        {
            try
            {
                // Passing a URL to Process.Start opens it with the system's default handler.
                System.Diagnostics.Process.Start(url);
            }
            catch (Exception ex)
            {
                // The exception's message is shown to the user.
                DpsMessages.ShowErrorMsg(ex.Message);
            }
        }

        void OnCheckForUpdate(object sender, EventArgs e)
        {
            // The download runs synchronously on the UI thread, so the window does not respond
            // until the request returns or fails.
            using (WebClient wc = new WebClient())
            {
                try
                {
                    string versionURL = "http://downloads.example/dps_profile_creator_version.html";
                    // The downloaded text must parse as System.Version. Any other reply, such as
                    // an HTML page, throws and ends in the catch below with its message shown.
                    Version newestVersion = new Version(wc.DownloadString(versionURL));
                    Version appVersion = new Version(Resources.VersionCompare);
                    // Versions compare field by field, and a missing field counts as lower. For
                    // example, 2.3.1 is greater than 2.3.0, but 2.3 is less than 2.3.0, so that
                    // case reports up to date.
                    if (newestVersion > appVersion)
                    {
                        if (DialogResult.OK == DpsMessages.ShowWarningPrompt(Resources.VersionNewAvailable))
                        {
                            // The download is opened only after the user confirms with OK.
                            System.Diagnostics.Process.Start("http://downloads.example/download/DPSProfileCreator.zip");
                        }
                    }
                    else
                    {
                        DpsMessages.ShowInfoMsg(Resources.VersionUpToDate);
                    }
                }
                catch(Exception ex)
                {
                    DpsMessages.ShowErrorMsg(ex.Message);
                }
            }
        }
        void OnActivateMenuClicked(object sender, EventArgs e)
        {
            ActivateForm activationPopup = new ActivateForm();
            // ShowDialog blocks until the activation window closes, so the label below reflects
            // whatever that window changed.
            activationPopup.ShowDialog();
            // Disposed at once: left to the finalizer, under Mono its message box's finalizer can
            // lay out this form after its fonts are gone and stop the program.
            activationPopup.Dispose();
            fTuningInfoPanel.ActivationStatus.Text = DpsCreds.IsActivated ? Resources.ActivatedForLocal : Resources.NotActivatedForLocal;
        }

        void OnImportProfile(object sender, EventArgs e)
        {
            // The returned name updates the last-loaded label and setting, and the imported
            // parameters are pushed to the device for the selected preset. Nothing happens when
            // the name is empty.
            string loadedFileName = GlobalState.Instance.ImportBgvaVer2File();
            if (loadedFileName.Length > 0)
            {
                fTuningInfoPanel.LastStateLoaded.Text = loadedFileName;
                Settings.Default.LastFileLoaded = loadedFileName;
                DevicesMgr.LoadDpsParams(fDpsParams, GlobalState.Instance.SelectedPresetIdx);
            }
        }

        void OnBypassDpsClicked(object sender, EventArgs e)
        {
            // The click only flips the check mark. OnBypassDpsChecked sends the new state to the
            // device, so code that sets Checked directly also reaches the device.
            fDpsBypassedMenu.Checked = !fDpsBypassedMenu.Checked;
        }

        void OnBypassDpsChecked(object sender, EventArgs e)
        {
            // Called for every change of the item's check mark.
            DevicesMgr.SetDpsBypassed(fDpsBypassedMenu.Checked);
        }

        void OnBypassPadClicked(object sender, EventArgs e)
        {
            // Works the same way as the DPS bypass pair: the click flips the mark and the change
            // handler does the device call.
            fPadBypassedMenu.Checked = !fPadBypassedMenu.Checked;
        }

        void OnBypassPadChecked(object sender, EventArgs e)
        {
            // The pad bypass goes straight to the driver manager as 1 for checked and 0 for
            // unchecked, whatever device type is connected.
            DPSDriverManager.DPS_SetBypassReduction(fPadBypassedMenu.Checked ? 1 : 0);
        }

        void OnExportToMStar(object sender, EventArgs e)
        {
            MStarExportForm eqForm = new MStarExportForm();
            // The export runs in a modal dialog, so the main window waits until it closes.
            eqForm.ShowDialog();
        }

        void OnExportMelvibex(object sender, EventArgs e)
        {
            // Each export handler only delegates to the matching GlobalState export method.
            GlobalState.Instance.ExportToMelvibex();
        }

        void OnExportMelvibex4Pt1(object sender, EventArgs e)
        {
            GlobalState.Instance.ExportToMelvibex4Pt1();
        }

        void OnPullMelvibexDataClicked(object sender, EventArgs e)
        {
            // Reads the Melvibex board again into the shared state, the same way a new connection
            // does.
            UpdateUIFromMelvibexDevice();
        }

        void OnExportJacinto6(object sender, EventArgs e)
        {
            GlobalState.Instance.ExportJacinto6Source();
        }

        void OnExportMelvibexCeva(object sender, EventArgs e)
        {
            GlobalState.Instance.ExportToMelvibexCeva();
        }
        void OnSignalFlowModeChange(object sender, EventArgs e)
        {
            // The selected drop-down index is stored as the signal-flow mode and sent to the
            // device. This also runs when the SignalFlowMode setter selects an item in code, so a
            // loaded state reaches the device too. If the binding pushes the new value back, the
            // setter sees an unchanged value and stops.
            int sigFlowMode = fSignalFlowDropDown.SelectedMenuItemIndex();
            fDpsParams.SignalFlowMode = (DpsParamData.SignalFlowModes)sigFlowMode;
            DevicesMgr.SetSignalFlowMode(sigFlowMode);
            // Indices 1 and 2, the two 1.1 low-band entries, force a 3-band output AGC on both the
            // model and the device. Indices 0 and 3 leave the output AGC type as it is.
            if (sigFlowMode == 1 || sigFlowMode == 2)
            {
                fDpsParams.OutputAgcMode = DpsParamData.OutputAgcType.AgcType3Band;
                DevicesMgr.SetOutputAgcType(DpsParamData.OutputAgcType.AgcType3Band);
            }

            // Clear the meters on a change in signal flow.
            fParamControlForm.ClearMeters();
        }

        void OnPullArmDataClicked(object sender, EventArgs e)
        {
            // Starts as an empty queue. Only the serial ARM and Daltaza bridge types replace it
            // with device data, and the result is parsed with the ARM loader.
            Queue<int> result = new Queue<int>();
            if (DevicesMgr.CurrentDeviceType == DevicesMgr.DeviceTypes.DeviceTypeSerialArm)
            {
                result = SerialArmManager.Instance.GetUiState();
            }
            else if (DevicesMgr.CurrentDeviceType == DevicesMgr.DeviceTypes.DeviceTypeDaltazaBridge)
            {
                result = DaltazaBridge.Instance.GetUiState();
            }

            // Binding is suspended around the parse and the EQ pads refreshed afterwards, just as
            // when connecting.
            fParamControlForm.SuspendBinding = true;
            fDpsParams.SetCurrentStateFromArmData(result);
            fParamControlForm.SuspendBinding = false;
            fParamControlForm.RefreshEqPads();
        }

        void OnDaltazaBridgeConnect(object sender, EventArgs e)
        {
            //This method closely mirrors OnSerialPortSelected
            this.Cursor = Cursors.WaitCursor;
            if (fMetersEnabledMenu.Checked)
            {
                DevicesMgr.StopMeterHandling();
            }
            fTuningInfoPanel.ConnectedTo.Text = "";
            Settings.Default.LocalOutputDevice = "";
            Settings.Default.LocalFixedOutputDevice = "";
            // The bridge takes no port name. On success, its UI state is read and parsed the same
            // way as for a serial ARM.
            if (DevicesMgr.ConfigureDevice(DevicesMgr.DeviceTypes.DeviceTypeDaltazaBridge, "") == 0)
            {
                Queue<int> uiState = DaltazaBridge.Instance.GetUiState();

                //Don't update the UI based on callbacks
                fParamControlForm.SuspendBinding = true;
                int armState = fDpsParams.SetCurrentStateFromArmData(uiState);
                fParamControlForm.SuspendBinding = false;
                fParamControlForm.RefreshEqPads();

                if (armState == 0)
                {
                    UpdatePlatformStatus(DevicesMgr.ConnStatus.ConnStatusNormal);
                    // The connected label shows "Serial Bridge" with version and id strings read
                    // from SerialArmManager.
                    fTuningInfoPanel.ConnectedTo.Text = String.Format("Serial Bridge (v{0} {1})", SerialArmManager.Instance.VersionStr, SerialArmManager.Instance.UcidStr);
                    UpdateSignalFlowDisplay();
                    DaltazaBridge.Instance.GetInfo();
                    fOnOffButton.Checked = true;

                    // Do not poll all meters turn some on at startup
                    SerialArmManager.Instance.SetAllMetersEnabled(false);
                    SerialArmManager.Instance.SetMeterEnabled(SerialArmManager.MeterGroups.MeterGroupAgc1, true);
                    fParamControlForm.fGainMod1Check.Checked = true;
                    fParamControlForm.fGainMod2Check.Checked = true;
                    fParamControlForm.fGainMod3Check.Checked = true;
                    fStereoWidenForm.fMeterCheck.Checked = false;
                    fMetersForm.fInputPanel.fOnOffSwitch.Checked = false;
                }
                else
                {
                    UpdatePlatformStatus(DevicesMgr.ConnStatus.ConnStatusError);
                }
            }
            else
            {
                UpdatePlatformStatus(DevicesMgr.ConnStatus.ConnStatusError);
            }
            if (fMetersEnabledMenu.Checked)
            {
                DevicesMgr.StartMeterHandling();
            }
            this.Cursor = Cursors.Default;
        }

        void OnDaltazaBridgeDisconnect(object sender, EventArgs e)
        {
            // Closes whatever device is open and clears the connected label. The platform status
            // label keeps its last value.
            DevicesMgr.CloseDevice();
            fTuningInfoPanel.ConnectedTo.Text = "";
        }

        void OnDaltazaBridgeResend(object sender, EventArgs e)
        {
            // Sends the current parameter set for the selected preset again to whatever device is
            // open.
            DevicesMgr.LoadDpsParams(GlobalState.Instance.CurParamData, GlobalState.Instance.SelectedPresetIdx);
        }
        void OnDaltazaBridgeOpenLogger(object sender, EventArgs e)
        {
            // Opens the bridge's DSP logger window through a static call.
            DaltazaBridge.DSPLoggerUI(true);
        }

        void OnDaltazaPresetManager(object sender, EventArgs e)
        {
            // The window is hidden before Show(this), so it can be shown again while already open,
            // with this form as its owner.
            fDaltazaPresetForm.Visible = false;
            fDaltazaPresetForm.Show(this);
        }

        /// <summary>
        /// Public so that code outside the menu can trigger the same save. The returned file name
        /// updates the last-saved label and setting when it is not empty.
        /// </summary>
        public void SaveDaltazaIndices()
        {
            string indicesFileName = GlobalState.Instance.SaveDaltazaIndicesFile();
            if (indicesFileName.Length > 0)
            {
                fTuningInfoPanel.LastBgvaSaved.Text = indicesFileName;
                Settings.Default.LastFileSaved = indicesFileName;
            }
        }

        void OnSaveDaltazaIndices(object sender, EventArgs e)
        {
            // The menu handler only forwards to SaveDaltazaIndices.
            SaveDaltazaIndices();
        }

    }
}
