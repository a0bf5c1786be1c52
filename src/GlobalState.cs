/*
 * Holds one process-wide application state for a parameter-tuning tool and moves it between the
 * UI, a connected device and files. One DpsParamData holds the parameters being edited. Four more
 * cache the numbered preset slots, and kNumDaltazaPresets (20) more hold extra named presets;
 * notes, sample rate and per-window layouts sit beside them. Before writing indices files, running
 * ExportToMStar or saving state, UpdateSavedFromCurParamData copies the edited parameters into the
 * slot picked by SelectedPresetIdx, so the output includes unsaved edits. The .bgs state file is a
 * BinaryFormatter dictionary, and SaveAppState and SetAppStateFromDict must use the same keys.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using System.Diagnostics;

namespace WelraTia
{
    class GlobalState
    {
        /// <summary>
        /// Static initializers run in textual order, so this must stay above fInstance. If it moved
        /// below, the constructor would see 0 and build empty preset arrays. It is read again by
        /// every export and state loop, so changing it after startup would no longer match the
        /// array lengths.
        /// </summary>
        public static int kNumDaltazaPresets = 20;

        // One global state for entire app
        static readonly GlobalState fInstance = new GlobalState();
        /// <summary>
        /// Parameters shown in the UI. CheckForUnsyncedData can overwrite them from the device, and
        /// UpdateSavedFromCurParamData copies them into one saved slot.
        /// </summary>
        private DpsParamData fCurParamData;

        /// <summary>
        /// Slot 1 is exported as preset_0 and as the A files, slot 2 as preset_1 and the B files,
        /// and so on. These four objects are assigned only in the constructor; saves and loads
        /// refill them from snapshots rather than replacing them.
        /// </summary>
        private DpsParamData fSaved1ParamData;
        private DpsParamData fSaved2ParamData;
        private DpsParamData fSaved3ParamData;
        private DpsParamData fSaved4ParamData;
        /// <summary>
        /// One-based slot number, 1 to 4, matching fSaved1ParamData through fSaved4ParamData. There
        /// is no range check: any other value makes UpdateSavedFromCurParamData copy nothing, and
        /// the multi-preset exports then use cached data for every slot.
        /// </summary>
        private int fSelectedPresetIdx;

        // General
        public WindowState MainFormWinState = new WindowState();
        /// <summary>
        /// Each window state is written to the .bgs file under its own key. A load assigns new
        /// objects to these fields instead of updating the existing ones, so code that kept an
        /// earlier reference still sees the old values.
        /// </summary>
        public WindowState ParameterWinState = new WindowState();
        public WindowState StereoWideWinState = new WindowState();
        public WindowState UserCtrlWinState = new WindowState();
        public WindowState VirtualBassWinState = new WindowState();
        public WindowState ReverbWinState = new WindowState();
        public WindowState MetersWinState = new WindowState();
        public WindowState LimiterWinState = new WindowState();
        public WindowState NoiseGateWinState = new WindowState();
        public WindowState MixersWinState = new WindowState();
        public WindowState DebugWinState = new WindowState();
        public WindowState NotesWinState = new WindowState();

        /// <summary>
        /// Entry i is exported as preset_(i+5), so i = 0 gives preset_5 and i = 19 gives preset_24.
        /// DaltazaPresetNames runs in parallel with the same index and supplies the comment line
        /// written above each preset.
        /// </summary>
        public DpsParamData[] DaltazaPresets;
        public String[] DaltazaPresetNames;

        // Singleton class; constructor is private
        GlobalState()
        {
            // Create ParamData for writing to/from UI/MCU
            fCurParamData = new DpsParamData();
            fSaved1ParamData = new DpsParamData();
            fSaved2ParamData = new DpsParamData();
            fSaved3ParamData = new DpsParamData();
            fSaved4ParamData = new DpsParamData();

            // Both arrays are sized from kNumDaltazaPresets at construction and never resized.
            DaltazaPresetNames = new string[kNumDaltazaPresets];
            DaltazaPresets = new DpsParamData[kNumDaltazaPresets];
            for (int i = 0; i < kNumDaltazaPresets; i++)
            {
                // Each entry gets its own object because loads fill these in place through
                // SetCurStateFromSnapshot. Names start as empty strings rather than null.
                DaltazaPresets[i] = new DpsParamData();
                DaltazaPresetNames[i] = "";
            }

            // "H" is the 24-hour hour with no leading zero, so 9:05:07 in the morning prints as
            // "9:05:07". The "/" is the current culture's date separator, so the output can differ
            // by locale.
            String dateStr = String.Format("{0:MM/dd/yy H:mm:ss}", DateTime.Now);
            String generalInfoDefault = WelraTia.Properties.Resources.GeneralInfoDefault as String;

            // Every "Date/Time" in the resource text is replaced with the launch time.
            // ArmInfoString later overwrites the whole first line with the export time.
            GeneralInfo = generalInfoDefault.Replace("Date/Time", dateStr);
            // 44100 fits in the UInt16 range of 0 to 65535.
            SampleRate = 44100;

            fSelectedPresetIdx = 1;
        }

        public static GlobalState Instance
        {
            get
            {
                return fInstance;
            }
        }

        /// <summary>
        /// The setter replaces the object outright. UpdateSavedFromCurParamData, SaveAppState and
        /// the exports read whichever object is current when they run.
        /// </summary>
        public DpsParamData CurParamData {
            get
            {
                return fCurParamData;
            }
            set
            {
                fCurParamData = value;
            }
        }

        //  Cached ParamDatas that might or might not be loaded to device
        public DpsParamData Saved1ParamData
        {
            get
            {
                return fSaved1ParamData;
            }
        }
        public DpsParamData Saved2ParamData
        {
            get
            {
                return fSaved2ParamData;
            }
        }
        public DpsParamData Saved3ParamData
        {
            get
            {
                return fSaved3ParamData;
            }
        }
        public DpsParamData Saved4ParamData
        {
            get
            {
                return fSaved4ParamData;
            }
        }

        public int SelectedPresetIdx
        {
            get
            {
                return fSelectedPresetIdx;
            }
            set
            {
                fSelectedPresetIdx = value;
            }
        }

        /// <summary>
        /// Neither SampleRate nor DataIsUnsynced is among the keys SaveAppState writes, so loading
        /// a state file leaves both as they were.
        /// </summary>
        public UInt16 SampleRate { get; set; }
        // Notes
        public String GeneralInfo { get; set; }
        /// <summary>
        /// These start as null. That works because StringToComments returns an empty string for
        /// null or empty input, so an unset note adds nothing above its preset.
        /// </summary>
        public String PresetANotes { get; set; }
        public String PresetBNotes { get; set; }
        public String PresetCNotes { get; set; }
        public String PresetDNotes { get; set; }
        public String Comments { get; set; }

        public bool DataIsUnsynced { get; set; }

        /// <summary>
        /// Call this before pressing any button, to make sure data is synced between UI and MCU.  UI is the "ground truth",
        /// but sometimes the device will overwrite the UI, such as if the user plugs in another device prior background syncing happening.
        /// </summary>
        public void CheckForUnsyncedData()
        {
            // The dialog appears only while the flag is set. Whichever answer is chosen, the flag
            // is cleared afterwards, so the question is asked once per unsynced episode.
            if (true == DataIsUnsynced)
            {
                using (DataSyncForm dataSyncForm = new DataSyncForm())
                {
                    // Yes pushes the edited parameters to the device for the selected slot. Any
                    // other result, including closing the dialog, pulls the device's state into
                    // CurParamData instead.
                    if (DialogResult.Yes == dataSyncForm.ShowDialog())
                    {
                        Console.WriteLine("Send data");
                        DevicesMgr.LoadDpsParams(this.CurParamData, this.SelectedPresetIdx);
                    }

                    else
                    {
                        Console.WriteLine("Get data");
                        // If the current device is neither the serial type nor the bridge, this
                        // queue stays empty and is still passed to SetCurrentStateFromArmData.
                        Queue<int> uiStateQueue = new Queue<int>();

                        if (DevicesMgr.DeviceTypes.DeviceTypeSerialArm == DevicesMgr.CurrentDeviceType)
                        {
                            uiStateQueue = SerialArmManager.Instance.GetUiState();
                        }
                        else if (DevicesMgr.DeviceTypes.DeviceTypeDaltazaBridge == DevicesMgr.CurrentDeviceType)
                        {
                            uiStateQueue = DaltazaBridge.Instance.GetUiState();
                        }

                        this.CurParamData.SetCurrentStateFromArmData(uiStateQueue);
                    }
                }

                DataIsUnsynced = false;
            }

            // This check runs on every call, whether or not data was flagged, and only for a
            // bridge device.
            if (DevicesMgr.DeviceTypes.DeviceTypeDaltazaBridge == DevicesMgr.CurrentDeviceType)
            {
                int flag0 = DaltazaBridge.Instance.GetParamValue(SerialArmManager.ParamIndices.ParamIdxFlag0);
                // When the flag parameter reads 5, the bridge's UI state is copied into
                // CurParamData. Then 0 is written back so the next call does not pull it again.
                if (5 == flag0)
                {
                    Queue<int> uiStateQueue = new Queue<int>();

                    uiStateQueue = DaltazaBridge.Instance.GetUiState();
                    this.CurParamData.SetCurrentStateFromArmData(uiStateQueue);
                    DaltazaBridge.Instance.SetParamValue(SerialArmManager.ParamIndices.ParamIdxFlag0, 0);
                }
            }
        }

        /// <summary>
        /// Writes three parts in order: the BgvaString text, a fixed-point heading, then
        /// BgvaStringFixed. Disposing the writer flushes it and also closes fileStream, which a
        /// StreamWriter owns by default. So the stream must not be written after this returns;
        /// ExportToMStar's later Close on the same FileStream has no further effect.
        /// </summary>
        private void WriteBgvaFile(DpsParamData data, Stream fileStream)
        {
            StreamWriter writer = new StreamWriter(fileStream);
            if (writer != null)
            {
                writer.Write(data.BgvaString());
                writer.Write("\nFixed-Point Preset\n\n");
                writer.Write(data.BgvaStringFixed());
            }
            writer.Dispose();
            writer.Close();
        }

        // *.bgva
        //  Saves currently-shown tuning to file
        public String SaveBgvaFile()
        {
            // Returns only the chosen file name without its directory, or an empty string when the
            // dialog is cancelled. Unlike the indices exports, it writes CurParamData directly
            // with no slot update.
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.DefaultExt = "bgva";
            saveFileDialog.Filter = "Profile (.bgva)|*.bgva";
            saveFileDialog.AutoUpgradeEnabled = false;
            saveFileDialog.InitialDirectory = Environment.CurrentDirectory;

            string returnName = "";
            if (DialogResult.OK == saveFileDialog.ShowDialog()) {
                // SaveFileDialog.OpenFile creates the file or truncates an existing one, so a
                // chosen file is overwritten completely.
                WriteBgvaFile(CurParamData, saveFileDialog.OpenFile());
                returnName = Path.GetFileName(saveFileDialog.FileName);
            }

            return returnName;
        }

        // *.bgvx
        public String SaveBgvaVer2File()
        {
            // Writes only BgvaVer2String of the edited parameters, which is the text
            // ImportBgvxFileAtPath later hands to LoadBgvaVer2FromString.
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.DefaultExt = "bgva";
            saveFileDialog.Filter = "Profile (.bgvx)|*.bgvx";
            saveFileDialog.AutoUpgradeEnabled = false;
            saveFileDialog.InitialDirectory = Environment.CurrentDirectory;

            string returnName = "";
            if (DialogResult.OK == saveFileDialog.ShowDialog())
            {
                // The writer is disposed after writing, which also closes the stream from
                // OpenFile.
                StreamWriter writer = new StreamWriter(saveFileDialog.OpenFile());
                if (writer != null)
                {
                    writer.Write(CurParamData.BgvaVer2String());
                    returnName = Path.GetFileName(saveFileDialog.FileName);
                }
                writer.Dispose();
                writer.Close();
            }

            return returnName;
        }

        // *.bgvx
        public String ImportBgvxFileAtPath(String path)
        {
            // Any exception, such as a missing file or one thrown by LoadBgvaVer2FromString, is
            // printed to the console and an empty string is returned. The file name is returned
            // only when loading finished without throwing.
            string filename = "";
            try
            {
                string fileContents = File.ReadAllText(path);
                this.CurParamData.LoadBgvaVer2FromString(fileContents);
                filename = Path.GetFileName(path);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            return filename;
        }

        public String ImportBgvaVer2File()
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.DefaultExt = "bgvx";
            openFileDialog.Filter = "Profile (.bgvx)|*.bgvx";
            openFileDialog.AutoUpgradeEnabled = false;
            openFileDialog.InitialDirectory = Environment.CurrentDirectory;

            string returnName = "";
            if (DialogResult.OK == openFileDialog.ShowDialog())
            {
                // Cancelling returns an empty string without touching CurParamData; otherwise the
                // result is whatever ImportBgvxFileAtPath returns.
                returnName = ImportBgvxFileAtPath(openFileDialog.FileName);
            }

            return returnName;
        }

        /// <summary>
        /// Same shape as WriteBgvaFile, but for the stereo widening text: the BswtString output, a
        /// heading, then BswtStringFixed. Disposing the writer also closes fileStream.
        /// </summary>
        private void WriteBswtFile(DpsParamData data, Stream fileStream)
        {
            StreamWriter writer = new StreamWriter(fileStream);
            if (writer != null)
            {
                writer.Write(data.BswtString());
                writer.Write("\nFixed-point Stereo Widening Coefficients:\n\n");
                writer.Write(data.BswtStringFixed());
            }
            writer.Dispose();
            writer.Close();
        }

        // *.bswt
        //  Saves currently-shown tuning to file
        public String SaveBswtFile()
        {
            // Returns the bare file name, or an empty string when the dialog is cancelled. Only
            // the current parameters are written.
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.DefaultExt = "bswt";
            saveFileDialog.Filter = "Stereo profile (.bswt)|*.bswt";
            saveFileDialog.AutoUpgradeEnabled = false;
            saveFileDialog.InitialDirectory = Environment.CurrentDirectory;

            String returnName = "";
            if (DialogResult.OK == saveFileDialog.ShowDialog())
            {
                WriteBswtFile(CurParamData, saveFileDialog.OpenFile());
                returnName = Path.GetFileName(saveFileDialog.FileName);
            }

            return returnName;
        }

        // *.c
        public String ArmInfoString()
        {
            // Builds a C string literal spread over several lines with backslash-newline
            // continuations. For GeneralInfo "old\r\nline2", the first element becomes the export
            // time, giving: uint8_t dpsNotes[] = {"\ then time\n\ then line2\n\ then "}; — each
            // text line ends with a \n escape followed by a continuation backslash.
            String returnStr = "uint8_t dpsNotes[] = {\"\\\n";
            // A null or empty GeneralInfo yields just the opening and closing of the literal, an
            // empty string.
            if (!String.IsNullOrEmpty(this.GeneralInfo)) {
                //  Update date so it's fresh
                String[] infoArray = this.GeneralInfo.Split(new string[] { Environment.NewLine }, StringSplitOptions.None);
                if (infoArray.Length > 0)
                {
                    // The first line is replaced rather than searched for "Date/Time", so whatever
                    // text sits on line one is lost in the export.
                    infoArray[0] = String.Format("{0:MM/dd/yy H:mm:ss}", DateTime.Now);
                }

                foreach (String infoString in infoArray) {
                    // The \n escape keeps the line break inside the C string. The trailing
                    // backslash before the real newline joins the source lines into one literal.
                    returnStr += infoString + "\\n\\\n";
                }
            }
            returnStr += "\"};";

            return returnStr;
        }

        /// <summary>
        /// Turns multi-line text into C line comments. "a\r\nb" becomes "// a\n// b\n", and null or
        /// empty input gives "". Lines are split on Environment.NewLine, so on Windows only \r\n
        /// counts as a break.
        /// </summary>
        public String StringToComments(String input, Boolean updateDate=false)
        {
            String returnString = "";
            if (!String.IsNullOrEmpty(input))
            {
                String[] infoArray = input.Split(new string[] { Environment.NewLine }, StringSplitOptions.None);
                // With updateDate set, the first line is overwritten with the current time, as
                // ArmInfoString does. Only ExportJacinto6Source passes true, for GeneralInfo.
                if (infoArray.Length > 0 && updateDate)
                {
                    infoArray[0] = String.Format("{0:MM/dd/yy H:mm:ss}", DateTime.Now);
                }

                foreach (String infoString in infoArray)
                {
                    returnString = returnString + "// " + infoString + "\n";
                }
            }

            return returnString;
        }

        // *.c
        public String SaveArmIndicesFile()
        {
            // Runs before the dialog so the selected slot carries the current edits. This happens
            // even if the dialog is then cancelled.
            UpdateSavedFromCurParamData();
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.DefaultExt = "c";
            saveFileDialog.Filter = "Indices file (.c)|*.c";
            saveFileDialog.AutoUpgradeEnabled = false;
            saveFileDialog.InitialDirectory = Environment.CurrentDirectory;

            String returnName = "";
            if (DialogResult.OK == saveFileDialog.ShowDialog())
            {
                StreamWriter writer = new StreamWriter(saveFileDialog.OpenFile());
                if (writer != null)
                {
                    writer.Write("#include <arm_math.h>\n\n");
                    writer.Write(ArmInfoString());

                    // Preset 1
                    writer.Write("\n\n" + StringToComments(this.PresetANotes));
                    // Slot n is written as preset_(n-1): slot 1 as preset_0 through slot 4 as
                    // preset_3, each below its own notes as comments.
                    writer.Write("uint8_t preset_0[] = ");
                    writer.Write(this.Saved1ParamData.ArmIndicesString());

                    // Preset 2
                    writer.Write("\n\n" + StringToComments(this.PresetBNotes));
                    writer.Write("uint8_t preset_1[] = ");
                    writer.Write(this.Saved2ParamData.ArmIndicesString());

                    // Preset 3
                    writer.Write("\n\n" + StringToComments(this.PresetCNotes));
                    writer.Write("uint8_t preset_2[] = ");
                    writer.Write(this.Saved3ParamData.ArmIndicesString());

                    // Preset 4
                    writer.Write("\n\n" + StringToComments(this.PresetDNotes));
                    writer.Write("uint8_t preset_3[] = ");
                    writer.Write(this.Saved4ParamData.ArmIndicesString());

                    // Default bypass
                    DpsParamData defaultBypassParamData = new DpsParamData();
                    // A fresh DpsParamData set to full-band output AGC with tags 0 through 9
                    // bypassed. This one object is written as preset_4 and also reused for
                    // preset_5 to preset_7.
                    defaultBypassParamData.OutputAgcMode = DpsParamData.OutputAgcType.AgcTypeFullBand;
                    for (int i = 0; i < 10; i++) {
                        defaultBypassParamData.SetBypassForTag(true, i);
                    }
                    writer.Write("\n\nuint8_t preset_4[] = ");
                    writer.Write(defaultBypassParamData.ArmIndicesString());

                    // Reserved preset 5
                    writer.Write("\n\nuint8_t preset_5[] = ");
                    writer.Write(defaultBypassParamData.ArmIndicesString());

                    // Reserved preset 6
                    writer.Write("\n\nuint8_t preset_6[] = ");
                    writer.Write(defaultBypassParamData.ArmIndicesString());

                    // Reserved preset 7
                    writer.Write("\n\nuint8_t preset_7[] = ");
                    // After preset_7 comes preset_8, declared as a 128-byte array with no
                    // initializer, followed by the Comments block.
                    writer.Write(defaultBypassParamData.ArmIndicesString());

                    // Current state is saved on MCU
                    writer.Write("\n\nuint8_t preset_8[128];\n");

                    // Add comments
                    writer.Write("\n\n" + StringToComments(this.Comments));

                    // The name is returned only when the writer branch ran; a cancelled dialog
                    // gives an empty string.
                    returnName = Path.GetFileName(saveFileDialog.FileName);
                }
                writer.Dispose();
                writer.Close();
            }

            return returnName;
        }

        // *.c
        public String SaveDaltazaIndicesFile()
        {
            // Same header and preset_0 to preset_4 layout as SaveArmIndicesFile. After that come
            // the named presets as preset_5 to preset_24, a 128-byte preset_25, and a .bgs state
            // file written next to the .c file.
            UpdateSavedFromCurParamData();
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.DefaultExt = "c";
            saveFileDialog.Filter = "Indices file (.c)|*.c";
            saveFileDialog.AutoUpgradeEnabled = false;
            saveFileDialog.InitialDirectory = Environment.CurrentDirectory;

            String returnName = "";
            if (DialogResult.OK == saveFileDialog.ShowDialog())
            {
                StreamWriter writer = new StreamWriter(saveFileDialog.OpenFile());
                if (writer != null)
                {
                    // Common arm_math include
                    writer.Write("#include <arm_math.h>\n\n");
                    writer.Write(ArmInfoString());

                    // Preset indices 0-3 are original 'A', 'B', 'C', 'D' presets
                    // Preset 4 is putative 'BYPASS' preset
                    // Presets 5-24  are the 20 Daltaza presets

                    // Preset 1
                    writer.Write("\n\n" + StringToComments(this.PresetANotes));
                    writer.Write("uint8_t preset_0[] = ");
                    writer.Write(this.Saved1ParamData.ArmIndicesString());

                    // Preset 2
                    writer.Write("\n\n" + StringToComments(this.PresetBNotes));
                    writer.Write("uint8_t preset_1[] = ");
                    writer.Write(this.Saved2ParamData.ArmIndicesString());

                    // Preset 3
                    writer.Write("\n\n" + StringToComments(this.PresetCNotes));
                    writer.Write("uint8_t preset_2[] = ");
                    writer.Write(this.Saved3ParamData.ArmIndicesString());

                    // Preset 4
                    writer.Write("\n\n" + StringToComments(this.PresetDNotes));
                    writer.Write("uint8_t preset_3[] = ");
                    writer.Write(this.Saved4ParamData.ArmIndicesString());

                    // Default bypass
                    DpsParamData bypassParamData = new DpsParamData();
                    bypassParamData.OutputAgcMode = DpsParamData.OutputAgcType.AgcTypeFullBand;
                    // Tags 0 through 9 are bypassed, as in SaveArmIndicesFile, so preset_4 matches
                    // between the two exports.
                    for (int tag = 0; tag < 10; tag++)
                    {
                        bypassParamData.SetBypassForTag(true, tag);
                    }
                    writer.Write("\n\n// DEFAULT BYPASS  - Processing enabled with no effect.  Do not change.");
                    writer.Write("\nuint8_t preset_4[] = ");
                    writer.Write(bypassParamData.ArmIndicesString());

                    // Other 20 presets (5-24), to be used for Daltaza export
                    for (int i = 0; i < GlobalState.kNumDaltazaPresets; i++)
                    {
                        // For i = 0 this writes "// Daltaza Export 1 - <name>" and then "uint8_t
                        // preset_5[] = ". Numbering is one-based in the comment and offset by 5 in
                        // the array name.
                        writer.Write("\n\n// Daltaza Export " + (i + 1) + " - " + DaltazaPresetNames[i]);
                        writer.Write("\nuint8_t preset_" + (i + 5) + "[] = ");
                        writer.Write(this.DaltazaPresets[i].ArmIndicesString());
                    }

                    // Current state is saved on MCU
                    writer.Write("\n\nuint8_t preset_25[128];\n");

                    // Add comments
                    writer.Write("\n\n" + StringToComments(this.Comments));

                    returnName = Path.GetFileName(saveFileDialog.FileName);
                }
                writer.Dispose();
                writer.Close();

                // Only the extension changes, so "C:\out\tune.c" yields "C:\out\tune.bgs",
                // overwriting any file of that name.
                String stateFilePath = Path.ChangeExtension(saveFileDialog.FileName, "bgs");
                // Passing a stream skips SaveAppState's dialog and makes it return an empty
                // string, so its result is not used. SaveAppState disposes this FileStream itself.
                // It also calls UpdateSavedFromCurParamData again, copying the same edits a second
                // time.
                this.SaveAppState(new FileStream(stateFilePath , FileMode.Create));
            }

            return returnName;
        }

        /// <summary>
        /// Prepares one command-line argument. Double quotes are removed and trailing backslashes
        /// trimmed, because a backslash just before the closing quote would escape that quote under
        /// the usual Windows argument parsing. For a"b\ the result is "ab". Null, or text that ends
        /// up empty, returns an empty string so the argument is left out.
        /// </summary>
        private static String QuoteArgument(String value)
        {
            String cleaned = (value ?? "").Replace("\"", "").TrimEnd('\\');
            if (String.IsNullOrEmpty(cleaned))
            {
                return "";
            }
            return "\"" + cleaned + "\"";
        }

        /// <summary>
        /// Returns -1 only when the user cancels the overwrite warning; otherwise it returns 0,
        /// even after an exception has been reported. Output goes into three subfolders of outDir.
        /// The A to D .bgva and .bswt profiles go to dps_profiles, converted C arrays to includes,
        /// and scripts to scripts.
        /// </summary>
        public int ExportToMStar(String outDir, String memAddress)
        {
            UpdateSavedFromCurParamData();
            String profilesDir = Path.Combine(outDir, "dps_profiles");
            String armIndicesDir = Path.Combine(outDir, "includes");
            String scriptDir = Path.Combine(outDir, "scripts");

            // The warning appears if any of the three folders already exists. Cancelling returns
            // before anything is created or written.
            if (Directory.Exists(profilesDir) || Directory.Exists(armIndicesDir) || Directory.Exists(scriptDir))
            {
                if (DpsMessages.ShowWarningPrompt(WelraTia.Properties.Resources.MStarExportWarning) == DialogResult.Cancel)
                {
                    return -1;
                }
            }

            try
            {
                // CreateDirectory does nothing for an existing folder, and File.Create below
                // truncates existing profile files.
                Directory.CreateDirectory(profilesDir);
                Directory.CreateDirectory(armIndicesDir);
                Directory.CreateDirectory(scriptDir);

                // Each slot gets a .bgva and a .bswt file. The writer helper closes each
                // FileStream when it disposes its writer.
                FileStream presetAParams = File.Create(Path.Combine(profilesDir, "A.bgva"));
                WriteBgvaFile(Saved1ParamData, presetAParams);
                presetAParams.Close();

                FileStream presetASwParams = File.Create(Path.Combine(profilesDir, "A.bswt"));
                WriteBswtFile(Saved1ParamData, presetASwParams);
                presetASwParams.Close();

                FileStream presetBParams = File.Create(Path.Combine(profilesDir, "B.bgva"));
                WriteBgvaFile(Saved2ParamData, presetBParams);
                presetBParams.Close();

                FileStream presetBSwParams = File.Create(Path.Combine(profilesDir, "B.bswt"));
                WriteBswtFile(Saved2ParamData, presetBSwParams);
                presetBSwParams.Close();

                FileStream presetCParams = File.Create(Path.Combine(profilesDir, "C.bgva"));
                WriteBgvaFile(Saved3ParamData, presetCParams);
                presetCParams.Close();

                FileStream presetCSwParams = File.Create(Path.Combine(profilesDir, "C.bswt"));
                WriteBswtFile(Saved3ParamData, presetCSwParams);
                presetCSwParams.Close();

                FileStream presetDParams = File.Create(Path.Combine(profilesDir, "D.bgva"));
                WriteBgvaFile(Saved4ParamData, presetDParams);
                presetDParams.Close();

                FileStream presetDSwParams = File.Create(Path.Combine(profilesDir, "D.bswt"));
                WriteBswtFile(Saved4ParamData, presetDSwParams);
                presetDSwParams.Close();

                Process convertCmd = new Process();
                convertCmd.StartInfo.UseShellExecute = false;
                // Both tools are found under utils in the application's base directory, not the
                // current directory, so they must ship beside the executable.
                convertCmd.StartInfo.FileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "utils", "ConvertDps2CArray.exe");
                convertCmd.StartInfo.CreateNoWindow = true;
                // Both paths are wrapped in quotes so folders with spaces stay single arguments.
                convertCmd.StartInfo.Arguments = "\"" + profilesDir + "\" \"" + armIndicesDir + "\"";
                convertCmd.Start();
                // Waiting for exit makes sure the converter has finished writing to includes
                // before the script tool reads from it.
                convertCmd.WaitForExit();

                Process scriptCmd = new Process();
                scriptCmd.StartInfo.UseShellExecute = false;
                scriptCmd.StartInfo.FileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "utils", "ConvertCArray2Script.exe");
                scriptCmd.StartInfo.CreateNoWindow = true;
                // The second tool is pointed at includes\A.c through D.c, so these names must
                // match what the first tool writes. The same Process object is started again with
                // new arguments for each slot, and each run is awaited before the next.
                scriptCmd.StartInfo.Arguments = "\"" + Path.Combine(armIndicesDir, "A.c") + "\" \"" + Path.Combine(scriptDir, "A.txt") + "\" " + QuoteArgument(memAddress);
                scriptCmd.Start();
                scriptCmd.WaitForExit();

                scriptCmd.StartInfo.Arguments = "\"" + Path.Combine(armIndicesDir, "B.c") + "\" \"" + Path.Combine(scriptDir, "B.txt") + "\" " + QuoteArgument(memAddress);
                scriptCmd.Start();
                scriptCmd.WaitForExit();

                scriptCmd.StartInfo.Arguments = "\"" + Path.Combine(armIndicesDir, "C.c") + "\" \"" + Path.Combine(scriptDir, "C.txt") + "\" " + QuoteArgument(memAddress);
                scriptCmd.Start();
                scriptCmd.WaitForExit();

                scriptCmd.StartInfo.Arguments = "\"" + Path.Combine(armIndicesDir, "D.c") + "\" \"" + Path.Combine(scriptDir, "D.txt") + "\" " + QuoteArgument(memAddress);
                scriptCmd.Start();
                scriptCmd.WaitForExit();

            }
            catch (Exception ex)
            {
                // Any failure in this block is printed and shown in a message box. Files already
                // written stay in place, and the method still returns 0.
                Console.WriteLine(ex.Message);
                DpsMessages.ShowErrorMsg(ex.Message);
            }
            return 0;
        }

        // Export Melvibex *.dat
        public String ExportToMelvibex()
        {
            // Writes only MelvibexParamString of the current parameters. No cached slot is
            // involved, and no slot update runs first.
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.DefaultExt = "dat";
            saveFileDialog.Filter = "Melvibex data (.dat)|*.dat";
            saveFileDialog.AutoUpgradeEnabled = false;
            saveFileDialog.InitialDirectory = Environment.CurrentDirectory;

            String returnName = "";
            if (DialogResult.OK == saveFileDialog.ShowDialog())
            {
                try
                {
                    StreamWriter writer = new StreamWriter(saveFileDialog.OpenFile());
                    if (writer != null)
                    {
                        writer.Write(this.CurParamData.MelvibexParamString());
                        writer.Dispose();
                        writer.Close();
                    }
                }
                catch (Exception ex)
                {
                    // On an exception the empty name is returned, even if the file was already
                    // created.
                    Console.WriteLine(ex.Message);
                    return returnName;
                }
                returnName = Path.GetFileName(saveFileDialog.FileName);
            }

            return returnName;
        }

        public String ExportToMelvibex4Pt1()
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.DefaultExt = "dat";
            saveFileDialog.Filter = "Melvibex data (.dat)|*.dat";
            saveFileDialog.AutoUpgradeEnabled = false;
            saveFileDialog.InitialDirectory = Environment.CurrentDirectory;

            String returnName = "";
            if (DialogResult.OK == saveFileDialog.ShowDialog())
            {
                try
                {
                    StreamWriter writer = new StreamWriter(saveFileDialog.OpenFile());
                    if (writer != null)
                    {
                        // Each of slots 1 to 3 uses the live CurParamData when it is the selected
                        // slot, and its cached copy otherwise. With SelectedPresetIdx 2 the output
                        // is Saved1, Cur, Saved3, so edits are included without calling
                        // UpdateSavedFromCurParamData. The first two calls pass true and the third
                        // passes false.
                        if (1 == SelectedPresetIdx)
                        {
                            writer.Write(this.CurParamData.Melvibex4Pt1ParamString(true));
                        }
                        else
                        {
                            writer.Write(this.Saved1ParamData.Melvibex4Pt1ParamString(true));
                        }

                        if (2 == SelectedPresetIdx)
                        {
                            writer.Write(this.CurParamData.Melvibex4Pt1ParamString(true));
                        }
                        else
                        {
                            writer.Write(this.Saved2ParamData.Melvibex4Pt1ParamString(true));
                        }

                        if (3 == SelectedPresetIdx)
                        {
                            writer.Write(this.CurParamData.Melvibex4Pt1ParamString(false));
                        }
                        else
                        {
                            writer.Write(this.Saved3ParamData.Melvibex4Pt1ParamString(false));
                        }

                        writer.Dispose();
                        writer.Close();
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                    return returnName;
                }
                returnName = Path.GetFileName(saveFileDialog.FileName);
            }

            return returnName;
        }

        public String ExportToMelvibexCeva()
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.DefaultExt = "dat";
            saveFileDialog.Filter = "Melvibex data (.dat)|*.dat";
            saveFileDialog.AutoUpgradeEnabled = false;
            saveFileDialog.InitialDirectory = Environment.CurrentDirectory;

            String returnName = "";
            if (DialogResult.OK == saveFileDialog.ShowDialog())
            {
                try
                {
                    StreamWriter writer = new StreamWriter(saveFileDialog.OpenFile());
                    if (writer != null)
                    {
                        // Same selection as ExportToMelvibex4Pt1 but over all four slots. The
                        // first two are written with true and the last two with false.
                        if (1 == SelectedPresetIdx)
                        {
                            writer.Write(this.CurParamData.MelvibexCevaParamString(true));
                        }
                        else
                        {
                            writer.Write(this.Saved1ParamData.MelvibexCevaParamString(true));
                        }

                        if (2 == SelectedPresetIdx)
                        {
                            writer.Write(this.CurParamData.MelvibexCevaParamString(true));
                        }
                        else
                        {
                            writer.Write(this.Saved2ParamData.MelvibexCevaParamString(true));
                        }

                        if (3 == SelectedPresetIdx)
                        {
                            writer.Write(this.CurParamData.MelvibexCevaParamString(false));
                        }
                        else
                        {
                            writer.Write(this.Saved3ParamData.MelvibexCevaParamString(false));
                        }

                        if (4 == SelectedPresetIdx)
                        {
                            writer.Write(this.CurParamData.MelvibexCevaParamString(false));
                        }
                        else
                        {
                            writer.Write(this.Saved4ParamData.MelvibexCevaParamString(false));
                        }

                        writer.Dispose();
                        writer.Close();
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                    return returnName;
                }
                returnName = Path.GetFileName(saveFileDialog.FileName);
            }

            return returnName;
        }

        // Export Jacinto6 .c
        public String ExportJacinto6Source()
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.DefaultExt = "c";
            saveFileDialog.Filter = "Source file (.c)|*.c";
            // Pre-fills the dialog with "idps"; DefaultExt adds ".c" when the user keeps that
            // name.
            saveFileDialog.FileName = "idps";
            saveFileDialog.AutoUpgradeEnabled = false;
            saveFileDialog.InitialDirectory = Environment.CurrentDirectory;

            String returnName = "";
            if (DialogResult.OK == saveFileDialog.ShowDialog())
            {
                StreamWriter writer = new StreamWriter(saveFileDialog.OpenFile());
                if (writer != null)
                {
                    // The file text comes from GetParamSourceString, given six comment blocks from
                    // StringToComments. Only GeneralInfo has its first line replaced with the
                    // current time.
                    writer.Write(Jacinto6Manager.Instance.GetParamSourceString(this.StringToComments(this.GeneralInfo, true),
                                                                               this.StringToComments(this.PresetANotes),
                                                                               this.StringToComments(this.PresetBNotes),
                                                                               this.StringToComments(this.PresetCNotes),
                                                                               this.StringToComments(this.PresetDNotes),
                                                                               this.StringToComments(this.Comments)));
                    returnName = Path.GetFileName(saveFileDialog.FileName);
                }
                writer.Dispose();
                writer.Close();
            }

            return returnName;
        }
 
        // Update cache of the presets with updated data from curParam
        private void UpdateSavedFromCurParamData()
        {
            // Both snapshots are taken once and applied to the one slot matching
            // SelectedPresetIdx. With an index outside 1 to 4, no slot changes.
            Dictionary<string, object> snapshot = this.CurParamData.SnapshotOfCurState();
            Dictionary<string, object> swSnapshot = this.CurParamData.SwSnapshotOfCurState();
            if (1 == this.SelectedPresetIdx)
            {
                this.Saved1ParamData.SetCurStateFromSnapshot(snapshot);
                this.Saved1ParamData.SwSetCurStateFromSnapshot(swSnapshot);
            }
            else if (2 == this.SelectedPresetIdx)
            {
                this.Saved2ParamData.SetCurStateFromSnapshot(snapshot);
                this.Saved2ParamData.SwSetCurStateFromSnapshot(swSnapshot);
            }
            else if (3 == this.SelectedPresetIdx)
            {
                this.Saved3ParamData.SetCurStateFromSnapshot(snapshot);
                this.Saved3ParamData.SwSetCurStateFromSnapshot(swSnapshot);
            }
            else if (4 == this.SelectedPresetIdx)
            {
                this.Saved4ParamData.SetCurStateFromSnapshot(snapshot);
                this.Saved4ParamData.SwSetCurStateFromSnapshot(swSnapshot);
            }
        }

        public String SaveAppState(Stream stream = null)
        {
            // With no stream, a dialog chooses the file and its name is returned. A cancelled
            // dialog writes nothing and returns an empty string. A stream passed in is written to
            // but the result is still empty. Either way the stream is disposed here, so callers
            // hand over ownership of it.
            String returnName = "";
            if (stream == null) {
                SaveFileDialog saveFileDialog = new SaveFileDialog();
                saveFileDialog.DefaultExt = "bgs";
                saveFileDialog.Filter = "State file (.bgs)|*.bgs";
                saveFileDialog.AutoUpgradeEnabled = false;
                saveFileDialog.InitialDirectory = Environment.CurrentDirectory;

                if (DialogResult.OK == saveFileDialog.ShowDialog())
                {
                    stream = saveFileDialog.OpenFile();
                    returnName = Path.GetFileName(saveFileDialog.FileName);
                }
            }

            if (stream != null)
            {
                // Brings the selected slot up to date so the file holds the edits both as the
                // current state and in their slot.
                UpdateSavedFromCurParamData();

                // Save all to single dictionary
                Dictionary<string, object> dict = new Dictionary<string, object>();
                // Every key added here must match the requiredKeys list in SetAppStateFromDict, or
                // loading the file will fail with KeyNotFoundException. Dictionary.Add would throw
                // on a repeated key.
                dict.Add("curParamKey", this.CurParamData.SnapshotOfCurState());
                dict.Add("saved1ParamKey", this.Saved1ParamData.SnapshotOfCurState());
                dict.Add("saved2ParamKey", this.Saved2ParamData.SnapshotOfCurState());
                dict.Add("saved3ParamKey", this.Saved3ParamData.SnapshotOfCurState());
                dict.Add("saved4ParamKey", this.Saved4ParamData.SnapshotOfCurState());

                dict.Add("curSwParamKey", this.CurParamData.SwSnapshotOfCurState());
                dict.Add("savedSw1ParamKey", this.Saved1ParamData.SwSnapshotOfCurState());
                dict.Add("savedSw2ParamKey", this.Saved2ParamData.SwSnapshotOfCurState());
                dict.Add("savedSw3ParamKey", this.Saved3ParamData.SwSnapshotOfCurState());
                dict.Add("savedSw4ParamKey", this.Saved4ParamData.SwSnapshotOfCurState());

                // Stored as a boxed int, which SetAppStateFromDict unboxes with an (int) cast.
                dict.Add("selectedPresetKey", this.SelectedPresetIdx);

                // Notes
                dict.Add("generalInfo", this.GeneralInfo);
                dict.Add("presetANotes", this.PresetANotes);
                dict.Add("presetBNotes", this.PresetBNotes);
                dict.Add("presetCNotes", this.PresetCNotes);
                dict.Add("presetDNotes", this.PresetDNotes);
                dict.Add("comments", this.Comments);

                // Window states are stored as the objects themselves, so BinaryFormatter needs
                // WindowState to be serializable. Note that the reverb and virtual bass keys are
                // added in a different order than the fields are declared; only the keys matter.
                dict.Add("mainFormWinState", this.MainFormWinState);
                dict.Add("paramWinState", this.ParameterWinState);
                dict.Add("stereoWinState", this.StereoWideWinState);
                dict.Add("userCtrlWinState", this.UserCtrlWinState);
                dict.Add("reverbWinState", this.ReverbWinState);
                dict.Add("virtualBassWinState", this.VirtualBassWinState);
                dict.Add("mixersWinState", this.MixersWinState);
                dict.Add("metersWinState", this.MetersWinState);
                dict.Add("noiseGateWinState", this.NoiseGateWinState);
                dict.Add("limiterWinState", this.LimiterWinState);
                dict.Add("notesWinState", this.NotesWinState);
                dict.Add("debugWinState", this.DebugWinState);

                // Daltaza presets
                for (int i = 0; i < kNumDaltazaPresets; i++)
                {
                    // Three keys per preset, each with its index appended: for i = 3 these are
                    // "daltazaPresetName3", "daltazaPreset3" and "daltazaSwPreset3".
                    dict.Add("daltazaPresetName" + i, this.DaltazaPresetNames[i]);
                    dict.Add("daltazaPreset" + i, this.DaltazaPresets[i].SnapshotOfCurState());
                    dict.Add("daltazaSwPreset" + i, this.DaltazaPresets[i].SwSnapshotOfCurState());
                }

                BinaryFormatter formatter = new BinaryFormatter();
                // The whole state goes out as one serialized Dictionary<string, object>.
                // LoadAppStateAtPath and LoadAppState cast the result back to that type.
                formatter.Serialize(stream, dict);
                stream.Dispose();
                stream.Close();
            }

            return returnName;
        }

        /// <summary>
        /// Every required key, and all three keys for each preset index, is checked before anything
        /// is assigned. A file missing any of them throws KeyNotFoundException without changing the
        /// state, and both load methods catch it.
        /// </summary>
        private void SetAppStateFromDict(Dictionary<string, object> dict)
        {
            string[] requiredKeys = { "selectedPresetKey", "curParamKey", "saved1ParamKey", "saved2ParamKey", "saved3ParamKey", "saved4ParamKey",
                                      "curSwParamKey", "savedSw1ParamKey", "savedSw2ParamKey", "savedSw3ParamKey", "savedSw4ParamKey",
                                      "generalInfo", "presetANotes", "presetBNotes", "presetCNotes", "presetDNotes", "comments",
                                      "mainFormWinState", "paramWinState", "stereoWinState", "userCtrlWinState", "reverbWinState",
                                      "virtualBassWinState", "mixersWinState", "metersWinState", "noiseGateWinState", "limiterWinState",
                                      "notesWinState", "debugWinState" };
            foreach (string key in requiredKeys)
            {
                if (!dict.ContainsKey(key))
                {
                    throw new KeyNotFoundException("Missing key in state file: " + key);
                }
            }
            for (int i = 0; i < kNumDaltazaPresets; i++)
            {
                if (!dict.ContainsKey("daltazaPresetName" + i) || !dict.ContainsKey("daltazaPreset" + i) || !dict.ContainsKey("daltazaSwPreset" + i))
                {
                    throw new KeyNotFoundException("Missing Daltaza preset " + i + " in state file");
                }
            }

            // Unboxing needs the stored value to be exactly an int; any other type throws
            // InvalidCastException.
            this.SelectedPresetIdx = (int)dict["selectedPresetKey"];

            Dictionary<string, object> snapshot = (Dictionary<string, object>)dict["curParamKey"];
            // Parameter objects are refilled in place, so references to CurParamData and the saved
            // slots held elsewhere stay valid after a load.
            this.CurParamData.SetCurStateFromSnapshot(snapshot);

            snapshot = (Dictionary<string, object>)dict["saved1ParamKey"];
            this.Saved1ParamData.SetCurStateFromSnapshot(snapshot);

            snapshot = (Dictionary<string, object>)dict["saved2ParamKey"];
            this.Saved2ParamData.SetCurStateFromSnapshot(snapshot);

            snapshot = (Dictionary<string, object>)dict["saved3ParamKey"];
            this.Saved3ParamData.SetCurStateFromSnapshot(snapshot);

            snapshot = (Dictionary<string, object>)dict["curSwParamKey"];
            this.CurParamData.SwSetCurStateFromSnapshot(snapshot);

            snapshot = (Dictionary<string, object>)dict["savedSw1ParamKey"];
            this.Saved1ParamData.SwSetCurStateFromSnapshot(snapshot);

            snapshot = (Dictionary<string, object>)dict["savedSw2ParamKey"];
            this.Saved2ParamData.SwSetCurStateFromSnapshot(snapshot);

            snapshot = (Dictionary<string, object>)dict["savedSw3ParamKey"];
            this.Saved3ParamData.SwSetCurStateFromSnapshot(snapshot);

            snapshot = (Dictionary<string, object>)dict["saved4ParamKey"];
            this.Saved4ParamData.SetCurStateFromSnapshot(snapshot);

            snapshot = (Dictionary<string, object>)dict["savedSw4ParamKey"];
            this.Saved4ParamData.SwSetCurStateFromSnapshot(snapshot);

            this.GeneralInfo = (string)dict["generalInfo"];
            this.PresetANotes = (string)dict["presetANotes"];
            this.PresetBNotes = (string)dict["presetBNotes"];
            this.PresetCNotes = (string)dict["presetCNotes"];
            this.PresetDNotes = (string)dict["presetDNotes"];
            this.Comments = (string)dict["comments"];

            // Unlike the parameter data, window states are replaced by the deserialized objects,
            // so code holding the previous instances will not see the loaded layout.
            this.MainFormWinState = (WindowState)dict["mainFormWinState"];
            this.ParameterWinState = (WindowState)dict["paramWinState"];
            this.StereoWideWinState = (WindowState)dict["stereoWinState"];
            this.UserCtrlWinState = (WindowState)dict["userCtrlWinState"];
            this.ReverbWinState = (WindowState)dict["reverbWinState"];
            this.VirtualBassWinState = (WindowState)dict["virtualBassWinState"];
            this.MixersWinState = (WindowState)dict["mixersWinState"];
            this.MetersWinState = (WindowState)dict["metersWinState"];
            this.NoiseGateWinState = (WindowState)dict["noiseGateWinState"];
            this.LimiterWinState = (WindowState)dict["limiterWinState"];
            this.NotesWinState = (WindowState)dict["notesWinState"];
            this.DebugWinState = (WindowState)dict["debugWinState"];

            // Daltaza presets loaded
            for (int i = 0; i < kNumDaltazaPresets; i++)
            {
                // Names and both snapshots are restored for each index up to kNumDaltazaPresets. A
                // file written with a larger count simply leaves its extra keys unread.
                this.DaltazaPresetNames[i] = (string)dict["daltazaPresetName" + i];
                snapshot = (Dictionary<string, object>)dict["daltazaPreset" + i];
                this.DaltazaPresets[i].SetCurStateFromSnapshot(snapshot);
                snapshot = (Dictionary<string, object>)dict["daltazaSwPreset" + i];
                this.DaltazaPresets[i].SwSetCurStateFromSnapshot(snapshot);
            }
        }

        // Restricts state-file deserialization to plain data types
        private sealed class AppStateBinder : SerializationBinder
        {
            /// <summary>
            /// Resolves each type named in the stream from its assembly-qualified name. A type that
            /// cannot be found, or is not allowed, stops deserialization with
            /// SerializationException.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName)
            {
                Type type = Type.GetType(typeName + ", " + assemblyName);
                if (type == null || !IsAllowedType(type))
                {
                    throw new SerializationException("Type not allowed in state file: " + typeName);
                }
                return type;
            }

            /// <summary>
            /// Checked recursively. An array is judged by its element type. For a generic type,
            /// every type argument must pass, and then the generic type itself is checked. For
            /// example, Dictionary&lt;string, object&gt; passes because string and object pass and
            /// its namespace is System.Collections.Generic.
            /// </summary>
            private static bool IsAllowedType(Type type)
            {
                if (type.IsArray)
                {
                    return IsAllowedType(type.GetElementType());
                }
                if (type.IsGenericType)
                {
                    foreach (Type argument in type.GetGenericArguments())
                    {
                        if (!IsAllowedType(argument))
                        {
                            return false;
                        }
                    }
                }
                // Delegates are rejected before the assembly check, so even a delegate type from
                // this application's own assembly is refused.
                if (typeof(Delegate).IsAssignableFrom(type))
                {
                    return false;
                }
                // Any type from the application's own assembly is accepted.
                if (type.Assembly == typeof(GlobalState).Assembly)
                {
                    return true;
                }
                // Any value type from any assembly passes here, since IsValueType also covers
                // primitives and enums.
                if (type.IsPrimitive || type.IsEnum || type.IsValueType || type == typeof(string) || type == typeof(object))
                {
                    return true;
                }
                // Remaining reference types pass only if their namespace is exactly
                // System.Collections.Generic or System.Collections; sub-namespaces do not match.
                return type.Namespace == "System.Collections.Generic" || type.Namespace == "System.Collections";
            }
        }

        /// <summary>
        /// Returns the file name once the whole state has been applied. Any exception returns an
        /// empty string after printing to the console. That includes a missing file, since
        /// FileMode.Open throws, a type the binder refuses, the wrong top-level type, or a missing
        /// key.
        /// </summary>
        public String LoadAppStateAtPath(String path)
        {
            string filename = "";
            FileStream fileSteam = null;

            try
            {
                fileSteam = new FileStream(path, FileMode.Open);
                if (fileSteam != null)
                {
                    BinaryFormatter formatter = new BinaryFormatter();
                    // The binder must be set before Deserialize, because it decides which types
                    // the stream may create.
                    formatter.Binder = new AppStateBinder();
                    // The cast throws InvalidCastException if the top-level object is not a
                    // Dictionary<string, object>, and the catch below turns that into an empty
                    // result.
                    Dictionary<string, object> dict = (Dictionary<string, object>)formatter.Deserialize(fileSteam);
                    SetAppStateFromDict(dict);
                    filename = Path.GetFileName(path);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            finally
            {
                // The stream is closed whether or not loading succeeded.
                if (fileSteam != null)
                {
                    fileSteam.Dispose();
                    fileSteam.Close();
                }
            }

            return filename;
        }

        /// <summary>
        /// Same steps as LoadAppStateAtPath, but the file comes from a dialog through
        /// OpenFileDialog.OpenFile. Cancelling returns an empty string and changes nothing.
        /// </summary>
        public String LoadAppState()
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.DefaultExt = "bgs";
            openFileDialog.Filter = "State file (.bgs)|*.bgs";
            openFileDialog.AutoUpgradeEnabled = false;
            openFileDialog.InitialDirectory = Environment.CurrentDirectory;

            string returnName = "";
            if (DialogResult.OK == openFileDialog.ShowDialog())
            {
                Stream fileStream = null;
                try
                {
                    fileStream = openFileDialog.OpenFile();
                    if (fileStream != null)
                    {
                        BinaryFormatter formatter = new BinaryFormatter();
                        formatter.Binder = new AppStateBinder();
                        // Uses the same binder and cast as LoadAppStateAtPath, so both load paths
                        // accept the same files.
                        Dictionary<string, object> dict = (Dictionary<string, object>)formatter.Deserialize(fileStream);
                        SetAppStateFromDict(dict);
                        returnName = Path.GetFileName(openFileDialog.FileName);
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                }
                finally
                {
                    if (fileStream != null)
                    {
                        fileStream.Dispose();
                        fileStream.Close();
                    }
                }
            }

            return returnName;
        }
    }
}
