/*
 * Finds the active skin folder under the application's Skins directory, loads that skin's fonts
 * and colours from a JSON file, and hands out skin images by base file name. One instance is built
 * the first time the class is used. Its constructor picks the folder from the SkinName setting,
 * falls back to the first subfolder found, and reads the FontsAndColors file once. Each image
 * property maps to a fixed base name. GetImagePath turns that name into a .png path inside the
 * chosen folder, and GetImage loads the file from disk on every call, so no image is cached here.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
namespace WelraTia
{
    /// <summary>
    /// Has only a private constructor; the one object is reached through Instance. fSkinPath is
    /// assigned only during construction, so nothing here re-reads the SkinName setting after that
    /// point.
    /// </summary>
    public sealed class SkinManager
    {
        /// <summary>
        /// This always ends in a path separator, so the image file names can be appended to it directly.
        /// </summary>
        private string fSkinPath;
        /// <summary>
        /// Static, although the instance constructor fills it. It holds whatever the FontsAndColors
        /// JSON deserialized to. It has no initializer, so later static initialization does not
        /// overwrite what the constructor assigned.
        /// </summary>
        private static SkinFontDefinition fSkinFonts;

        private SkinManager()
        {
            // The constructor also writes this setting back whenever it substitutes a different
            // name, but it does not call Save.
            var fSkinName = global::WelraTia.Properties.Settings.Default.SkinName;
            // An empty setting and the name "SOLROTIATheme" both map to "SOLROTIA Light Theme". Any
            // other name is used as given, even when no folder by that name exists.
            if (fSkinName.Length <= 0 || fSkinName == "SOLROTIATheme")
            {
                fSkinName = "SOLROTIA Light Theme";
                global::WelraTia.Properties.Settings.Default.SkinName = "SOLROTIA Light Theme";
            }
            // For example, with the default name this gives <base directory>/Skins/SOLROTIA Light
            // Theme/ using the platform separator.
            fSkinPath = SkinsDir() + fSkinName + System.IO.Path.DirectorySeparatorChar;
            // The && makes Skins() run only when the named folder is missing. Skins()[0] is
            // whichever subfolder the directory listing returns first, and the folder is listed
            // again on each of the three calls.
            if (!System.IO.Directory.Exists(fSkinPath) && Skins().Count > 0)
            {
                fSkinPath = SkinsDir() + Skins()[0] + System.IO.Path.DirectorySeparatorChar;
                global::WelraTia.Properties.Settings.Default.SkinName = Skins()[0];
            }
            // Reached when neither the named folder nor any fallback subfolder exists. The setting
            // is cleared, the NoSkinsError resource text is shown, and the application is asked to
            // exit.
            if (!System.IO.Directory.Exists(fSkinPath))
            {
                global::WelraTia.Properties.Settings.Default.SkinName = "";
                DpsMessages.ShowErrorMsg(global::WelraTia.Properties.Resources.NoSkinsError);
                System.Windows.Forms.Application.Exit();
            }
            // The file name has no extension. Its contents are JSON whose keys correspond to
            // SkinFontDefinition's property names.
            var Data = System.IO.File.ReadAllText(fSkinPath + "FontsAndColors");
            fSkinFonts = Newtonsoft.Json.JsonConvert.DeserializeObject<SkinFontDefinition>(Data);
        }

        /// <summary>
        /// Returns the object created by the fInstance initializer. That initializer runs once,
        /// before the class's statics are first used, so the constructor's folder checks and file
        /// read are not repeated per access.
        /// </summary>
        public static SkinManager Instance
        {
            get { return fInstance; }
        }

        public static string SkinsDir()
        {
            // Built with the platform's separator (Image.FromFile under Mono rejects backslashes).
            // The result always ends in a separator so a folder name can be appended directly.
            return System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Skins") + System.IO.Path.DirectorySeparatorChar;
        }

        /// <summary>
        /// Returns folder names, not full paths, for the folders directly under SkinsDir, in
        /// listing order with no sorting. The list is empty when there are no subfolders.
        /// DirectoryInfo.GetDirectories throws if the Skins folder itself does not exist.
        /// </summary>
        public List<string> Skins()
        {
            var SkinsList = new List<string>();
            var DInfo = new System.IO.DirectoryInfo(SkinsDir());
            foreach (var dirs in DInfo.GetDirectories())
            {
                SkinsList.Add(dirs.Name);
            }
            return SkinsList;
        }

        /// <summary>
        /// The returned object is shared, so changing one of its properties changes it for every
        /// later reader.
        /// </summary>
        public SkinFontDefinition SkinFonts
        {
            get { return fSkinFonts; }
        }

        /// <summary>
        /// Example: "main_bg" becomes fSkinPath + "main_bg.png", and "x.png" stays as it is. The
        /// comparison is case-sensitive, so "x.PNG" becomes "x.PNG.png", and any other extension is
        /// kept with .png added after it. The file's existence is not checked here.
        /// </summary>
        public string GetImagePath(string imageName)
        {
            //- add png extension unless the name already ends in .png
            if (System.IO.Path.GetExtension(imageName) != ".png")
            {
                imageName += ".png";
            }

            return this.fSkinPath + imageName;
        }

        /// <summary>
        /// Creates a new Image from disk on every call, with embedded colour management turned on.
        /// Image.FromFile keeps the file open until the image is disposed, and it throws if the
        /// file is missing or is not a valid image. The caller owns the returned image.
        /// </summary>
        public Image GetImage(string imageName)
        {
            return Image.FromFile(GetImagePath(imageName), true);
        }

        /// <summary>
        /// This and every image property below go through Instance, which is this same object, and
        /// each get loads a fresh copy from disk.
        /// </summary>
        public Image MainBackground
        {
            get { return Instance.GetImage(kMainBackgroundImgName); }
        }

        public Image EqPadBg
        {
            get { return Instance.GetImage(kEqPadBgImgName); }
        }

        public Image EqPadBall
        {
            get { return Instance.GetImage(kEqPadBallImgName); }
        }

        /// <summary>
        /// The bypass and focus variants of the pad ball use the xy_ball file family.
        /// </summary>
        public Image EqPadBallBypass
        {
            get { return Instance.GetImage(kXYBallBypassName); }
        }

        public Image EqPadBallFocus
        {
            get { return Instance.GetImage(kXYBallFocusName); }
        }

        public Image VertSliderKnob
        {
            get { return Instance.GetImage(kVertSliderKnobImgName); }
        }

        public Image VertSliderKnobBypass
        {
            get { return Instance.GetImage(kVertSliderBypassName); }
        }

        public Image VertSliderKnobFocus
        {
            get { return Instance.GetImage(kVertSliderFocusName); }
        }

        public Image HorizSliderKnob
        {
            get { return Instance.GetImage(kHorizSliderKnobImgName); }
        }

        public Image HorizSliderKnobBypass
        {
            get { return Instance.GetImage(kHorizSliderBypassName); }
        }

        public Image HorizSliderKnobFocus
        {
            get { return Instance.GetImage(kHorizSliderFocusName); }
        }

        public Image VisualizerBackground
        {
            get { return Instance.GetImage(kVisualizerBgImgName); }
        }

        public Image SigFlowSmallSpkrBg
        {
            get { return Instance.GetImage(kSigFlowSmallSpkrBgName); }
        }

        public Image SigFlowSmallSpkr2Bg
        {
            get { return Instance.GetImage(kSigFlowSmallSpkr2BgName); }
        }

        public Image SwitchOn
        {
            get { return Instance.GetImage(kSwitchOnName); }
        }

        public Image SwitchOff
        {
            get { return Instance.GetImage(kSwitchOffName); }
        }

        public Image TabActiveBackground
        {
            get { return Instance.GetImage(kTabActiveBgImgName); }
        }

        public Image TabDefaultBackground
        {
            get { return Instance.GetImage(kTabDefaultBgImgName); }
        }

        public Image StereoWidenBackground
        {
            get { return Instance.GetImage(kStereoWidenBgImgName); }
        }

        public Image StereoWidenControl
        {
            get { return Instance.GetImage(kStereoWidenCtrlImgName); }
        }

        public Image RadioBtnOn
        {
            get { return Instance.GetImage(kRadioBtnOnImgName); }
        }

        public Image RadioBtnOff
        {
            get { return Instance.GetImage(kRadioBtnOffImgName); }
        }

        public Image PresetOn
        {
            get { return Instance.GetImage(kPresetOnImgName); }
        }

        public Image PresetOff
        {
            get { return Instance.GetImage(kPresetOffImgName); }
        }

        public Image SavePresetOff
        {
            get { return Instance.GetImage(kSavePresetOffImgName); }
        }

        public Image SavePresetStored
        {
            get { return Instance.GetImage(kSavePresetStoredImgName); }
        }

        public Image SavePresetClicked
        {
            get { return Instance.GetImage(kSavePresetClickedImgName); }
        }

        public Image PushBtnBg
        {
            get { return Instance.GetImage(kPushBtnBgImgName); }
        }

        public Image PushBtnPressedBg
        {
            get { return Instance.GetImage(kPushBtnPressedBgImgName); }
        }

        /// <summary>
        /// Loads vert_logo_on.png and vert_logo_off.png, not files named after the property.
        /// </summary>
        public Image BButtonOn
        {
            get { return Instance.GetImage(kBBtnOnImgName); }
        }

        public Image BButtonOff
        {
            get { return Instance.GetImage(kBBtnOffImgName); }
        }

        public Image CloseBtn
        {
            get { return Instance.GetImage(kCloseBtnImgName); }
        }

        public Image MinimizeBtn
        {
            get { return Instance.GetImage(kMinimizeBtnImgName); }
        }

        public Image TabSpacer
        {
            get { return Instance.GetImage(kTabSpacerImgName); }
        }

        public Image DropDownBg
        {
            get { return Instance.GetImage(kDropDownBgImgName); }
        }

        public Image DropDownIcon
        {
            get { return Instance.GetImage(kDropDownIconImgName); }
        }

        public Image OutputSelectBg
        {
            get { return Instance.GetImage(kOutputSelectBgImgName); }
        }

        public Image Button1Up
        {
            get { return Instance.GetImage(kButton1UpImgName); }
        }

        public Image Button1Pressed
        {
            get { return Instance.GetImage(kButton1PressedImgName); }
        }

        public Image Button2Up
        {
            get { return Instance.GetImage(kButton2UpImgName); }
        }

        public Image Button2Pressed
        {
            get { return Instance.GetImage(kButton2PressedImgName); }
        }

        public Image Button3Up
        {
            get { return Instance.GetImage(kButton3UpImgName); }
        }

        public Image Button3Pressed
        {
            get { return Instance.GetImage(kButton3PressedImgName); }
        }

        public Image Button4Up
        {
            get { return Instance.GetImage(kButton4UpImgName); }
        }

        public Image Button4Pressed
        {
            get { return Instance.GetImage(kButton4PressedImgName); }
        }

        public Image ButtonBypUp
        {
            get { return Instance.GetImage(kButtonBypUpImgName); }
        }

        public Image ButtonBypPressed
        {
            get { return Instance.GetImage(kButtonBypPressedImgName); }
        }

        public Image ButtonRtaUp
        {
            get { return Instance.GetImage(kButtonRtaUpImgName); }
        }

        public Image ButtonRtaPressed
        {
            get { return Instance.GetImage(kButtonRtaPressedImgName); }
        }

        /// <summary>
        /// Loads MatrixShapesText.png, not a file named after the property.
        /// </summary>
        public Image MixersBgImg
        {
            get { return Instance.GetImage(kMixersBgImgName); }
        }

        /// <summary>
        /// Base file names without the .png extension, which GetImagePath appends. They are static
        /// but not readonly, so assigning a new value changes the file that every later get of the
        /// matching property loads.
        /// </summary>
        static string kMainBackgroundImgName = "main_bg";

        static string kBBtnOnImgName = "vert_logo_on";
        static string kBBtnOffImgName = "vert_logo_off";
        static string kPresetOnImgName = "preset_on";
        static string kPresetOffImgName = "preset_off";
        static string kSavePresetOffImgName = "save_preset_off";
        static string kSavePresetStoredImgName = "save_preset_stored";
        static string kSavePresetClickedImgName = "save_preset_clicked";
        static string kEqPadBgImgName = "eq_pad_bg";
        static string kEqPadBallImgName = "xy_ball";
        static string kVertSliderKnobImgName = "vert_slider";
        static string kHorizSliderKnobImgName = "horiz_slider";
        static string kStereoWidenBgImgName = "stereo_widen_bg";
        static string kStereoWidenCtrlImgName = "stereo_widen_ctrl";
        static string kVisualizerBgImgName = "VisualizerBg";
        static string kSigFlowSmallSpkrBgName = "signalFlow_smallSpeaker";
        static string kSigFlowSmallSpkr2BgName = "signalFlow_smallSpeaker2";
        static string kSwitchOnName = "switchOn";
        static string kSwitchOffName = "switchOff";
        static string kHorizSliderBypassName = "horiz_slider_bypass";
        static string kHorizSliderFocusName = "horiz_slider_focus";
        static string kVertSliderBypassName = "vert_slider_bypass";
        static string kVertSliderFocusName = "vert_slider_focus";
        static string kXYBallBypassName = "xy_ball_bypass";
        static string kXYBallFocusName = "xy_ball_focus";
        static string kButton1UpImgName = "1_button_up";
        static string kButton1PressedImgName = "1_button_pressed";
        static string kButton2UpImgName = "2_button_up";
        static string kButton2PressedImgName = "2_button_pressed";
        static string kButton3UpImgName = "3_button_up";
        static string kButton3PressedImgName = "3_button_pressed";
        static string kButton4UpImgName = "4_button_up";
        static string kButton4PressedImgName = "4_button_pressed";
        static string kButtonBypUpImgName = "BYP_button_up";
        static string kButtonBypPressedImgName = "BYP_button_pressed";
        static string kButtonRtaUpImgName = "RTA_button_up";
        static string kButtonRtaPressedImgName = "RTA_button_pressed";
        /// <summary>
        /// On a case-sensitive file system the skin's files must match these spellings exactly,
        /// including the mixed capitals.
        /// </summary>
        static string kMixersBgImgName = "MatrixShapesText";
        static string kTabDefaultBgImgName = "TabDefaultBg";
        static string kTabActiveBgImgName = "TabActiveBg";
        static string kRadioBtnOnImgName = "RadioBtnOn";
        static string kRadioBtnOffImgName = "RadioBtnOff";
        static string kPushBtnBgImgName = "PushBtnBg";
        static string kPushBtnPressedBgImgName = "PushBtnPressedBg";
        static string kCloseBtnImgName = "CloseBtn";
        static string kMinimizeBtnImgName = "MinimizeBtn";
        static string kTabSpacerImgName = "TabSpacer";
        static string kDropDownBgImgName = "DropDownBg";
        static string kDropDownIconImgName = "DropDownIcon";
        static string kOutputSelectBgImgName = "OutputSelectBg";

        /// <summary>
        /// Static initializers run in textual order, so this constructor call runs after the name
        /// fields above are set. An exception thrown inside the constructor reaches callers as a
        /// TypeInitializationException on first use of the class.
        /// </summary>
        readonly static SkinManager fInstance = new SkinManager

        ();

        /// <summary>
        /// Filled by Newtonsoft.Json from the FontsAndColors file, with JSON keys matched to these
        /// property names. Any property missing from the JSON keeps its default: null for the Font
        /// properties and Color.Empty for the Color properties.
        /// </summary>
        public class SkinFontDefinition
        {
            /// <summary>
            /// The Font and Color values are converted from their JSON text by Newtonsoft.Json, so
            /// the file has to store them in a form that library can turn back into these types.
            /// </summary>
            public System.Drawing.Font TabFont { get; set; }
            public System.Drawing.Color TabFontSelectedColor { get; set; }
            public System.Drawing.Color TabFontUnselectedColor { get; set; }
            public System.Drawing.Font LabelFont { get; set; }
            public System.Drawing.Color LabelFontColor { get; set; }
            public System.Drawing.Color LabelDisabledColor { get; set; }
            public System.Drawing.Font ButtonFont { get; set; }
            public System.Drawing.Color ButtonFontColor { get; set; }
            public System.Drawing.Color ButtonFontPressedColor { get; set; }
            public System.Drawing.Color VisualizerColor { get; set; }
            public System.Drawing.Color EqPadDotColor { get; set; }
            public System.Drawing.Color EqPadInfoBgColor { get; set; }
            public System.Drawing.Color EqPadInfoFgColor { get; set; }
            public System.Drawing.Color OutputSelectColor { get; set; }
            public System.Drawing.Font TextBoxFont { get; set; }
            public System.Drawing.Color TextBoxBgColor { get; set; }
            public System.Drawing.Color TextBoxFgColor { get; set; }
            public System.Drawing.Font RadioFont { get; set; }
            public System.Drawing.Color RadioBgColor { get; set; }
            public System.Drawing.Color RadioFgColor { get; set; }
            public System.Drawing.Font DropDownFont { get; set; }
            public System.Drawing.Color DropDownBgColor { get; set; }
            public System.Drawing.Color DropDownFgColor { get; set; }
            public System.Drawing.Color DropDownSelectedBgColor { get; set; }
            public System.Drawing.Color DropDownSelectedFgColor { get; set; }
            public System.Drawing.Color DropDownHiliteColor { get; set; }
            /// <summary>
            /// Like every Color here, this has no fallback in this class: a skin that omits it
            /// yields Color.Empty.
            /// </summary>
            public System.Drawing.Color MainBgColor { get; set; }
            public System.Drawing.Color PresetMgrBgColor { get; set; }
        }
    }
}
