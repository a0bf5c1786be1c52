/*
 * Wraps the native audio-processing library DPSDriverLib.dll for managed code through one
 * process-wide object. The single instance holds the native handle returned by DPSDriverLib_Create
 * and a flag that records whether driver configuration succeeded. A few instance methods pass that
 * handle to the native calls, while most entry points are public static externs that take no
 * handle and are called directly on the class. Instance calls need Create to have run first,
 * because until then the handle is IntPtr.Zero, and Destroy releases it afterwards.
 * ConfigureDrivers and RestoreDrivers keep the active flag in step, and the flag decides whether
 * the next ConfigureDrivers does a full setup or only switches fixed processing.
 */
using System;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;

namespace WelraTia
{
    /// <summary>
    /// Sealed singleton: the private constructor and the static readonly field together ensure that
    /// every caller shares one handle and one active flag.
    /// </summary>
    internal sealed class DPSDriverManager
    {
        /// <summary>
        /// Built once by the type initializer, so every read of Instance returns this same object
        /// and no locking is needed to create it.
        /// </summary>
        private static readonly DPSDriverManager instance = new DPSDriverManager();
        /// <summary>
        /// Opaque native handle from DPSDriverLib_Create. It stays IntPtr.Zero until Create runs
        /// and is passed unchanged to every handle-taking native call here.
        /// </summary>
        private IntPtr fDpsDriverInterface;
        /// <summary>
        /// True only after a ConfigureDrivers call returned 0. RestoreDrivers clears it, and
        /// ConfigureDrivers reads it to choose between full setup and a fixed-processing switch.
        /// </summary>
        private bool fIsActive;

        // Explicit static constructor keeps the type from being marked beforefieldinit
        static DPSDriverManager()
        {
        }

        /// <summary>
        /// Private, so no code outside the class can make a second manager with its own handle.
        /// </summary>
        private DPSDriverManager()
        {
        }

        /// <summary>
        /// Entry point for all instance members. Static externs can be called without it.
        /// </summary>
        public static DPSDriverManager Instance
        {
            get
            {
                return instance;
            }
        }

        /// <summary>
        /// Read-only outside the class. It changes only through ConfigureDrivers and
        /// RestoreDrivers.
        /// </summary>
        public bool IsActive
        {
            get { return this.fIsActive; }
        }

        /// <summary>
        /// Each call replaces the stored handle with a new one from the native library, and the
        /// previous value is not passed to Destroy here.
        /// </summary>
        public void Create()
        {
            fDpsDriverInterface = DPSDriverLib_Create();
        }

        /// <summary>
        /// Hands the stored handle back to the native library. Neither the field nor fIsActive is
        /// changed, so instance calls made afterwards still pass the old handle value.
        /// </summary>
        public void Destroy()
        {
            DPSDriverLib_Destroy(fDpsDriverInterface);
        }

        /// <summary>
        /// Returns the native status code, where 0 means success. When the drivers are already
        /// active, only the fixed-processing mode is switched and 0 is returned, because r keeps
        /// its initial value. Otherwise the full native configuration runs and its result is
        /// returned as it is.
        /// </summary>
        public int ConfigureDrivers(bool setMaxVol, bool isFixed = false)
        {
            int r = 0;
            // Example: after a successful first call, a second call with isFixed = true only calls
            // DPSDriverLib_SetFixedProcessing, leaves r at 0, and so keeps the drivers active.
            // setMaxVol has no effect on this path.
            if (fIsActive)
            {
                DPSDriverLib_SetFixedProcessing(fDpsDriverInterface, isFixed);
            }
            else
            {
                //enable DPS driver
                string appId = "YOUR_APP_ID";
                // The preset file is resolved against the application's base directory and not the
                // current working directory, so it must sit next to the executable.
                string licFile = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "preset_modes.dat");
                // The string arguments have no MarshalAs and no CharSet, so they are marshalled as
                // ANSI strings. The bools are marshalled as 4-byte Win32 BOOL values by default.
                r = DPSDriverLib_ConfigureDrivers(fDpsDriverInterface, appId, licFile, setMaxVol, isFixed);
            }

            // Any nonzero code, for example a failure status of -1, leaves the manager inactive,
            // so the next call tries the full configuration again instead of only switching fixed
            // processing.
            fIsActive = (r == 0);

            return r;
        }

        /// <summary>
        /// Reverts the native driver changes only if configuration had succeeded. It always ends
        /// inactive, so a later ConfigureDrivers does a full setup.
        /// </summary>
        public void RestoreDrivers()
        {
            // Skipped when inactive, so calling this twice in a row, or before any successful
            // configuration, makes no native call.
            if (fIsActive)
            {
                DPSDriverLib_RestoreDrivers(fDpsDriverInterface);
            }

            // Cleared on both branches, which means the flag never stays true after a restore
            // request.
            fIsActive = false;
        }

        /// <summary>
        /// Every import names the same DLL and sets no CharSet or calling convention, so the
        /// platform defaults apply: ANSI for unattributed strings and the default platform calling
        /// convention.
        /// </summary>
        [DllImport("DPSDriverLib.dll")]
        public static extern IntPtr DPSDriverLib_Create();
        [DllImport("DPSDriverLib.dll")]
        public static extern void DPSDriverLib_Destroy(IntPtr dps);
        /// <summary>
        /// The optional isFixed parameter is filled in at the C# call site, so callers that leave
        /// it out pass false to the native side.
        /// </summary>
        [DllImport("DPSDriverLib.dll")]
        public static extern int DPSDriverLib_ConfigureDrivers(IntPtr dps, string appId, string licFile, bool setMaxVol, bool isFixed = false);
        [DllImport("DPSDriverLib.dll")]
        public static extern void DPSDriverLib_RestoreDrivers(IntPtr dps);
        [DllImport("DPSDriverLib.dll")]
        public static extern void DPSDriverLib_SetFixedProcessing(IntPtr dps, bool isFixed);

        /// <summary>
        /// The StringBuilder is marshalled as a writable wide-character buffer. The native side
        /// fills it in place and receives no separate length argument.
        /// </summary>
        [DllImport("DPSDriverLib.dll")]
        public static extern void DPSDriverLib_GetDeviceNameAtIndex(IntPtr dps, int idx, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder devName);

        /// <summary>
        /// Gets a device name by copying the native result out of a pre-sized buffer. If the native
        /// side writes nothing, the empty builder gives an empty string.
        /// </summary>
        public string GetDeviceNameAtIndex(int idx)
        {
            // The capacity of 40 sets the size of the buffer that the marshaller gives the native
            // side, so names are read through a buffer of that size.
            StringBuilder sbDevName = new StringBuilder(40);
            DPSDriverLib_GetDeviceNameAtIndex(fDpsDriverInterface, idx, sbDevName);

            // Converts the text the native call wrote back into the builder.
            return sbDevName.ToString();
        }

        /// <summary>
        /// The device name goes as a wide-character string, unlike the ANSI strings in the preset
        /// and profile loaders. The bool return is read as a 4-byte BOOL.
        /// </summary>
        [DllImport("DPSDriverLib.dll")]
        public static extern bool DPSDriverLib_SetOutputDevice(IntPtr dps, [MarshalAs(UnmanagedType.LPWStr)] string devName);

        /// <summary>
        /// Passes the manager's handle with the given name and returns the native bool result
        /// unchanged. A false result is not turned into an exception.
        /// </summary>
        public bool SetOutputDevice(string devName)
        {
            return DPSDriverLib_SetOutputDevice(fDpsDriverInterface, devName);
        }

        /// <summary>
        /// From here on, most externs take no handle, so they can be called without Instance. Flags
        /// in these calls are plain ints, not marshalled bools.
        /// </summary>
        [DllImport("DPSDriverLib.dll")]
        public static extern int DPSDriverLib_DPSGetDPSEnabled();

        [DllImport("DPSDriverLib.dll")]
        public static extern void DPSDriverLib_DPSSetDPSEnabled(int enable);

        [DllImport("DPSDriverLib.dll")]
        public static extern void DPS_SetSignalFlowMode(int mode);

        [DllImport("DPSDriverLib.dll")]
        public static extern void DPS_SetLorsarenAgcIo(int mode);

        /// <summary>
        /// The file name is passed as an ANSI string, so paths with characters outside the current
        /// code page are converted before the native side sees them.
        /// </summary>
        [DllImport("DPSDriverLib.dll")]
        public static extern int DPSDriverLib_DPSLoadPreset(string fname);

        /// <summary>
        /// Passes preset data from memory with an explicit length. The string is still marshalled
        /// as an ANSI, null-terminated copy, and length is passed as given.
        /// </summary>
        [DllImport("DPSDriverLib.dll")]
        public static extern int DPSDriverLib_DPSLoadPresetBuf_Fixed(string buf, int length);

        [DllImport("DPSDriverLib.dll")]
        public static extern int DPSDriverLib_DPSLoadStereoWidenProfile(string fname);

        [DllImport("DPSDriverLib.dll")]
        public static extern int DPSDriverLib_DPSLoadStereoWidenProfileBuf_Fixed(string buf, int length);

        [DllImport("DPSDriverLib.dll")]
        public static extern int DPSDriverLib_DPSGetStereoWidenEnabled();

        [DllImport("DPSDriverLib.dll")]
        public static extern void DPSDriverLib_DPSSetStereoWidenEnabled(int enabled);

        /// <summary>
        /// The widening gain comes in a plain form and a _dB form, each with a getter and a setter,
        /// and the native library is called separately for each.
        /// </summary>
        [DllImport("DPSDriverLib.dll")]
        public static extern float DPSDriverLib_DPSGetStereoWidenGain();

        [DllImport("DPSDriverLib.dll")]
        public static extern void DPSDriverLib_DPSSetStereoWidenGain(float gain);
        [DllImport("DPSDriverLib.dll")]
        public static extern float DPSDriverLib_DPSGetStereoWidenGain_dB();

        [DllImport("DPSDriverLib.dll")]
        public static extern void DPSDriverLib_DPSSetStereoWidenGain_dB(float gain);

        [DllImport("DPSDriverLib.dll")]
        public static extern int DPSDriverLib_DPSGetKidSafeEnabled();

        [DllImport("DPSDriverLib.dll")]
        public static extern void DPSDriverLib_DPSSetKidSafeEnabled(int enable);

        /// <summary>
        /// The knob functions take an index i plus an integer value, and the matching Get functions
        /// further down return the current integer for the same index.
        /// </summary>
        [DllImport("DPSDriverLib.dll")]
        public static extern void DPSDriverLib_FcKnobMoved(int i, int Fc);

        [DllImport("DPSDriverLib.dll")]
        public static extern void DPSDriverLib_QKnobMoved(int i, int Q);

        [DllImport("DPSDriverLib.dll")]
        public static extern void DPSDriverLib_GKnobMoved(int i, int gain);

        /// <summary>
        /// Reads back the integer that the Fc knob setter takes for index i.
        /// </summary>
        [DllImport("DPSDriverLib.dll")]
        public static extern int DPSDriverLib_GetFcKnob(int i);

        [DllImport("DPSDriverLib.dll")]
        public static extern int DPSDriverLib_GetQKnob(int i);

        [DllImport("DPSDriverLib.dll")]
        public static extern int DPSDriverLib_GetGKnob(int i);

        /// <summary>
        /// Unlike most toggles in this class, the YLim enable and soft-clip calls take a C# bool,
        /// which the marshaller widens to a 4-byte BOOL.
        /// </summary>
        [DllImport("DPSDriverLib.dll")]
        public static extern void DPSDriverLib_YLimSetEnabled(bool enable);

        [DllImport("DPSDriverLib.dll")]
        public static extern void DPSDriverLib_YLimSetInputGain(float gain);

        [DllImport("DPSDriverLib.dll")]
        public static extern void DPSDriverLib_YLimSetThreshold(float thresh);

        [DllImport("DPSDriverLib.dll")]
        public static extern void DPSDriverLib_YLimSetOutGain(float ceil);

        [DllImport("DPSDriverLib.dll")]
        public static extern void DPSDriverLib_YLimSetReleaseTime(float time);

        [DllImport("DPSDriverLib.dll")]
        public static extern void DPSDriverLib_YLimEnableSoftClip(bool enable);

        /// <summary>
        /// The W1 limiter setters come in pairs, one taking a magnitude and one taking dB. Each one
        /// is a separate native call.
        /// </summary>
        [DllImport("DPSDriverLib.dll")]
        public static extern void DPS_W1Limiter_SetInputGain(float magnitude);
        [DllImport("DPSDriverLib.dll")]
        public static extern void DPS_W1Limiter_SetInputGain_dB(float dB);

        [DllImport("DPSDriverLib.dll")]
        public static extern void DPS_W1Limiter_SetThreshold(float magnitude);
        [DllImport("DPSDriverLib.dll")]
        public static extern void DPS_W1Limiter_SetThreshold_dB(float dB);

        [DllImport("DPSDriverLib.dll")]
        public static extern void DPS_W1Limiter_SetCeiling(float magnitude);
        [DllImport("DPSDriverLib.dll")]
        public static extern void DPS_W1Limiter_SetCeiling_dB(float dB);

        [DllImport("DPSDriverLib.dll")]
        public static extern void DPS_W1Limiter_SetReleaseTime(float releaseTime);

        [DllImport("DPSDriverLib.dll")]
        public static extern void DPS_W1Limiter_SetBypass(int bypass);

        /// <summary>
        /// Takes a marshalled bool, while DPS_SetBypassReduction just below takes an int flag.
        /// Callers must match each signature.
        /// </summary>
        [DllImport("DPSDriverLib.dll")]
        public static extern void DPSDriverLib_SetDpsBypassed(bool bypass);
        [DllImport("DPSDriverLib.dll")]
        public static extern void DPS_SetBypassReduction(int bypass);
        [DllImport("DPSDriverLib.dll")]
        public static extern void DPSDriverLib_SetRtaEnabled(bool enable);

        /// <summary>
        /// The array is pinned and passed as a pointer to its first element, and its length is not
        /// sent. The int return comes straight from the native side.
        /// </summary>
        [DllImport("DPSDriverLib.dll")]
        public static extern int DPSDriverLib_GetRtaValues(float[] rtaVals);

        /// <summary>
        /// The Tuning_ setters take int flags and values and return nothing, so these calls give no
        /// sign of success back to the caller.
        /// </summary>
        [DllImport("DPSDriverLib.dll")]
        public static extern void Tuning_SetBypassMultiband(int bypass);
        [DllImport("DPSDriverLib.dll")]
        public static extern void Tuning_SetBypassHighband(int bypass);
        [DllImport("DPSDriverLib.dll")]
        public static extern void Tuning_SetBypassMidband(int bypass);

        [DllImport("DPSDriverLib.dll")]
        public static extern void Tuning_SetGlobalInputGain(float gain);
        [DllImport("DPSDriverLib.dll")]
        public static extern void Tuning_SetGlobalOutputGain(float gain);

        [DllImport("DPSDriverLib.dll")]
        public static extern void Tuning_LowCutFilter_SetFreq(int frequency);
        [DllImport("DPSDriverLib.dll")]
        public static extern void Tuning_LowCutFilter_SetBypass(int bypass);

        /// <summary>
        /// num selects which shelf filter is addressed, and each of the three calls sets one
        /// property of that filter.
        /// </summary>
        [DllImport("DPSDriverLib.dll")]
        public static extern void Tuning_ShelfFilter_SetGain_dB(int num, float dB);
        [DllImport("DPSDriverLib.dll")]
        public static extern void Tuning_ShelfFilter_SetIsLowShelf(int num, int isLowShelf);
        [DllImport("DPSDriverLib.dll")]
        public static extern void Tuning_ShelfFilter_SetBypass(int num, int bypass);

        [DllImport("DPSDriverLib.dll")]
        public static extern void Tuning_Compressor_SetAttack(int num, float milliseconds);
        [DllImport("DPSDriverLib.dll")]
        public static extern void Tuning_Compressor_SetRelease(int num, float milliseconds);
        [DllImport("DPSDriverLib.dll")]
        public static extern void Tuning_Compressor_SetMakeupGain_dB(int num, float dB);
        [DllImport("DPSDriverLib.dll")]
        public static extern void Tuning_Compressor_SetThreshold_dB(int num, float dB);
        [DllImport("DPSDriverLib.dll")]
        public static extern void Tuning_Compressor_SetRatio(int num, int ratio);
        [DllImport("DPSDriverLib.dll")]
        public static extern void Tuning_Compressor_SetBypass(int num, int bypass);

        /// <summary>
        /// Bell filter calls are keyed by band index, with the frequency as an int and the Q factor
        /// and gain as floats.
        /// </summary>
        [DllImport("DPSDriverLib.dll")]
        public static extern void Tuning_BellFilter_SetFreq(int band, int freq);
        [DllImport("DPSDriverLib.dll")]
        public static extern void Tuning_BellFilter_SetQfactor(int band, float Q);
        [DllImport("DPSDriverLib.dll")]
        public static extern void Tuning_BellFilter_SetGain_dB(int band, float dB);
        [DllImport("DPSDriverLib.dll")]
        public static extern void Tuning_BellFilter_SetBypass(int band, int bypass);

        [DllImport("DPSDriverLib.dll")]
        public static extern void Tuning_LinkwitzRileyFilter_SetFreq(int num, int freq);
        [DllImport("DPSDriverLib.dll")]
        public static extern void Tuning_LinkwitzRileyFilter_SetIsLowPass(int num, int isLowPass);
        [DllImport("DPSDriverLib.dll")]
        public static extern void Tuning_LinkwitzRileyFilter_SetBypass(int num, int bypass);

        /// <summary>
        /// The stereo-widener shelf filters have separate Hi and Lo entry points and no index,
        /// unlike the numbered shelf filters above.
        /// </summary>
        [DllImport("DPSDriverLib.dll")]
        public static extern void Tuning_StereoWiden_ShelfFilterHi_SetGain_dB(float dB);
        [DllImport("DPSDriverLib.dll")]
        public static extern void Tuning_StereoWiden_ShelfFilterHi_SetIsLowShelf(int isLowShelf);
        [DllImport("DPSDriverLib.dll")]
        public static extern void Tuning_StereoWiden_ShelfFilterHi_SetBypass(int bypass);

        [DllImport("DPSDriverLib.dll")]
        public static extern void Tuning_StereoWiden_ShelfFilterLo_SetGain_dB(float dB);
        [DllImport("DPSDriverLib.dll")]
        public static extern void Tuning_StereoWiden_ShelfFilterLo_SetIsLowShelf(int isLowShelf);
        [DllImport("DPSDriverLib.dll")]
        public static extern void Tuning_StereoWiden_ShelfFilterLo_SetBypass(int bypass);

        [DllImport("DPSDriverLib.dll")]
        public static extern void Tuning_StereoWiden_Compressor_SetAttack(int num, float milliseconds);
        [DllImport("DPSDriverLib.dll")]
        public static extern void Tuning_StereoWiden_Compressor_SetRelease(int num, float milliseconds);
        [DllImport("DPSDriverLib.dll")]
        public static extern void Tuning_StereoWiden_Compressor_SetMakeupGain_dB(int num, float dB);
        [DllImport("DPSDriverLib.dll")]
        public static extern void Tuning_StereoWiden_Compressor_SetThreshold_dB(int num, float dB);
        [DllImport("DPSDriverLib.dll")]
        public static extern void Tuning_StereoWiden_Compressor_SetRatio(int num, int ratio);
        [DllImport("DPSDriverLib.dll")]
        public static extern void Tuning_StereoWiden_Compressor_SetBypass(int num, int bypass);

        /// <summary>
        /// Each crossover also has its own named entry points, so XOver1Lo and XOver1Hi are set one
        /// by one.
        /// </summary>
        [DllImport("DPSDriverLib.dll")]
        public static extern void Tuning_StereoWiden_XOver1Lo_SetFreq(int freq);
        [DllImport("DPSDriverLib.dll")]
        public static extern void Tuning_StereoWiden_XOver1Lo_SetIsLowPass(int isLowPass);
        [DllImport("DPSDriverLib.dll")]
        public static extern void Tuning_StereoWiden_XOver1Lo_SetBypass(int bypass);

        [DllImport("DPSDriverLib.dll")]
        public static extern void Tuning_StereoWiden_XOver1Hi_SetFreq(int freq);
        [DllImport("DPSDriverLib.dll")]
        public static extern void Tuning_StereoWiden_XOver1Hi_SetIsLowPass(int isLowPass);
        [DllImport("DPSDriverLib.dll")]
        public static extern void Tuning_StereoWiden_XOver1Hi_SetBypass(int bypass);

        [DllImport("DPSDriverLib.dll")]
        public static extern void Tuning_StereoWiden_SetLoGain_dB(float dB);
        [DllImport("DPSDriverLib.dll")]
        public static extern void Tuning_StereoWiden_SetMidGain_dB(float dB);
        [DllImport("DPSDriverLib.dll")]
        public static extern void Tuning_StereoWiden_SetMGain_dB(float dB);
        [DllImport("DPSDriverLib.dll")]
        public static extern void Tuning_StereoWiden_SetSGain_dB(float dB);

        /// <summary>
        /// The native side calls this delegate with one channel's meter readings. The signature
        /// must keep the eight parameters in this order.
        /// </summary>
        public delegate void MetersCallback(int channel, float inputMeter, float outputMeter, float compressor1GR, float compressor2GR, float compressor3GR, float stereoWidenerCompressorGR, float virtBass);

        /// <summary>
        /// Marshals the delegate to a native function pointer. The caller must keep a reference to
        /// the delegate while it is registered, because the pointer alone does not stop the garbage
        /// collector from collecting the delegate.
        /// </summary>
        [DllImport("DPSDriverLib.dll")]
        public static extern void Tuning_SetMetersEventHandler(MetersCallback handler);
        /// <summary>
        /// Detaches the registered meter handler on the native side.
        /// </summary>
        [DllImport("DPSDriverLib.dll")]
        public static extern void Tuning_ClearMeteringEventHandler();

        [DllImport("DPSDriverLib.dll")]
        public static extern void Tuning_SetMetersEnabled(int enable);

        /// <summary>
        /// The pull-based counterpart of the callback: the caller passes addresses, usually of
        /// local floats in an unsafe block, and the native side writes one value through each of
        /// the seven pointers.
        /// </summary>
        [DllImport("DPSDriverLib.dll")]
        public unsafe static extern void Tuning_GetMeters(int channel, float* inputMeter, float* outputMeter, float* compressor1GR, float* compressor2GR, float* compressor3GR, float* stereoWidenerCompressorGR, float* virtBass);

        [DllImport("DPSDriverLib.dll")]
        public static extern void Tuning_SetKidSafe(int enable);

        [DllImport("DPSDriverLib.dll")]
        public static extern void Tuning_SetUserEqPosition(int position);
        [DllImport("DPSDriverLib.dll")]
        public static extern void Tuning_SetUserGain_dB(float dB);

        /// <summary>
        /// The user EQ calls are keyed by index i and set frequency, Q, gain and bypass separately.
        /// </summary>
        [DllImport("DPSDriverLib.dll")]
        public static extern void Tuning_UserEq_SetFreq(int i, int Fc);
        [DllImport("DPSDriverLib.dll")]
        public static extern void Tuning_UserEq_SetQfactor(int i, float Q);
        [DllImport("DPSDriverLib.dll")]
        public static extern void Tuning_UserEq_SetGain_dB(int i, float gain);
        [DllImport("DPSDriverLib.dll")]
        public static extern void Tuning_UserEq_SetBypass(int i, int bypass);

        [DllImport("DPSDriverLib.dll")]
        public static extern void DPSSetHeadphonesMode(int mode);

        [DllImport("DPSDriverLib.dll")]
        public static extern void DPS_Headphones_SetDelaySamples(int samples);

        [DllImport("DPSDriverLib.dll")]
        public static extern void DPS_Headphones_SetSideGain(float gain);

        [DllImport("DPSDriverLib.dll")]
        public static extern void DPS_Headphones_SetSideGain_db(float db);

        [DllImport("DPSDriverLib.dll")]
        public static extern void DPS_Headphones_SetBypass(int bypass);

        /// <summary>
        /// The _Fixed variants take integer arguments, including mode and sample-count values,
        /// rather than the float forms of the DPS_Headphones setters above.
        /// </summary>
        [DllImport("DPSDriverLib.dll")]
        public static extern void DPSSetHeadphonesMode_Fixed(int mode);

        [DllImport("DPSDriverLib.dll")]
        public static extern void DPSSetHeadphonesDelaySamples_Fixed(int samples);

        [DllImport("DPSDriverLib.dll")]
        public static extern void DPSSetHeadphonesEnabled_Fixed(int enabled);

        [DllImport("DPSDriverLib.dll")]
        public static extern void DPS_PitchShifter_SetShift_Semitones(float semitones);

        [DllImport("DPSDriverLib.dll")]
        public static extern void DPS_PitchShifter_SetQuality(int quality);

        [DllImport("DPSDriverLib.dll")]
        public static extern void DPS_PitchShifter_SetMode(int mode);

        [DllImport("DPSDriverLib.dll")]
        public static extern void DPS_PitchShifter_SetBypass(int bypass);

        /// <summary>
        /// Takes an integer index, unlike Tuning_SetUserGain_dB, which takes a float dB value.
        /// </summary>
        [DllImport("DPSDriverLib.dll")]
        public static extern void DPSSetUserGain_Fixed(int gainIdx);

        [DllImport("DPSDriverLib.dll")]
        public static extern void DPSSetUserEqEnabled_Fixed(int band, int enabled);

        [DllImport("DPSDriverLib.dll")]
        public static extern void DPSSetUserEqFreq_Fixed(int band, int freq);

        [DllImport("DPSDriverLib.dll")]
        public static extern void DPSSetUserEqQfactor_Fixed(int band, int Q);

        [DllImport("DPSDriverLib.dll")]
        public static extern void DPSSetUserEqGain_Fixed(int band, int gain);

        [DllImport("DPSDriverLib.dll")]
        public static extern void DPSSetKaraokeEnabled(int enabled);

        [DllImport("DPSDriverLib.dll")]
        public static extern int DPSGetKaraokeEnabled();

        [DllImport("DPSDriverLib.dll")]
        public static extern void DPSSetKaraokeCombLPFEnabled(int enabled);

        [DllImport("DPSDriverLib.dll")]
        public static extern int DPSGetKaraokeCombLPFEnabled();

        [DllImport("DPSDriverLib.dll")]
        public static extern void DPSSetKaraokeAllPassLPFEnabled(int enabled);

        [DllImport("DPSDriverLib.dll")]
        public static extern int DPSGetKaraokeAllPassLPFEnabled();

        /// <summary>
        /// The karaoke gain setters take an index, and their getters are separate calls named for a
        /// value. num selects which comb stage is addressed.
        /// </summary>
        [DllImport("DPSDriverLib.dll")]
        public static extern void DPSSetKaraokeCombGainIndex(int num, int gainIdx);

        [DllImport("DPSDriverLib.dll")]
        public static extern int DPSGetKaraokeCombGainValue(int num);

        [DllImport("DPSDriverLib.dll")]
        public static extern void DPSSetKaraokeDryGainIndex(int gainIdx);

        [DllImport("DPSDriverLib.dll")]
        public static extern int DPSGetKaraokeDryGainValue();

        [DllImport("DPSDriverLib.dll")]
        public static extern void DPSSetKaraokeReverbGainIndex(int gainIdx);

        [DllImport("DPSDriverLib.dll")]
        public static extern int DPSGetKaraokeReverbGainValue();

        [DllImport("DPSDriverLib.dll")]
        public static extern void DPSSetKaraokeEchoGainIndex(int gainIdx);

        [DllImport("DPSDriverLib.dll")]
        public static extern int DPSGetKaraokeEchoGainValue();

        [DllImport("DPSDriverLib.dll")]
        public static extern void DPSSetKaraokeEchoDelayLength(int length);


        [DllImport("DPSDriverLib.dll")]
        public static extern int DPSGetKaraokeEchoDelayLength();

        [DllImport("DPSDriverLib.dll")]
        public static extern void DPSSetKaraokeReverbDelayLength(int length);

        [DllImport("DPSDriverLib.dll")]
        public static extern int DPSGetKaraokeReverbDelayLength();

        [DllImport("DPSDriverLib.dll")]
        public static extern void DPSSetKaraokeFeedbackLPF(int length);

        [DllImport("DPSDriverLib.dll")]
        public static extern int DPSGetKaraokeFeedbackLPF();

        /// <summary>
        /// Loads a karaoke profile from a file path passed as ANSI, and DPSLoadKaraokeProfileBuf
        /// below loads one from memory with a length. Both return the native int result.
        /// </summary>
        [DllImport("DPSDriverLib.dll")]
        public static extern int DPSLoadKaraokeProfile(string fname);

        [DllImport("DPSDriverLib.dll")]
        public static extern int DPSLoadKaraokeProfileBuf(string buf, int length);

        [DllImport("DPSDriverLib.dll")]
        public static extern void DPS_VirtualBass_SetRecLevel_dB(float dB);

        [DllImport("DPSDriverLib.dll")]
        public static extern void DPS_VirtualBass_SetThresh_dB(float dB);

        [DllImport("DPSDriverLib.dll")]
        public static extern void DPS_VirtualBass_SetLevelTarget_dB(float dB);

        [DllImport("DPSDriverLib.dll")]
        public static extern void DPS_VirtualBass_SetMaxBoost_dB(float dB);

        [DllImport("DPSDriverLib.dll")]
        public static extern void DPS_VirtualBass_SetRespTimeIdx(int index);

        [DllImport("DPSDriverLib.dll")]
        public static extern void DPS_VirtualBass_SetBypass(int enabled);

        [DllImport("DPSDriverLib.dll")]
        public static extern void DPSSetVirtualBassEnabled(int enabled);

        [DllImport("DPSDriverLib.dll")]
        public static extern int DPSGetVirtualBassEnabled();

        /// <summary>
        /// The virtual-bass setters here take index arguments, while the DPS_VirtualBass_* calls
        /// above take dB floats for the same kinds of parameters.
        /// </summary>
        [DllImport("DPSDriverLib.dll")]
        public static extern void DPSSetVirtualBassRecLevelIndex(int recLevelIndex);

        [DllImport("DPSDriverLib.dll")]
        public static extern int DPSGetVirtualBassRecLevelValue();

        [DllImport("DPSDriverLib.dll")]
        public static extern void DPSSetVirtualBassThresholdIndex(int thresholdIndex);

        [DllImport("DPSDriverLib.dll")]
        public static extern int DPSGetVirtualBassThresholdValue();

        [DllImport("DPSDriverLib.dll")]
        public static extern void DPSSetVirtualBassLevelTargetIndex(int levelTargetIndex);

        [DllImport("DPSDriverLib.dll")]
        public static extern int DPSGetVirtualBassLevelTargetValue();

        [DllImport("DPSDriverLib.dll")]
        public static extern void DPSSetVirtualBassMaxBoostIndex(int maxBoostIndex);

        [DllImport("DPSDriverLib.dll")]
        public static extern int DPSGetVirtualBassMaxBoostValue();

        [DllImport("DPSDriverLib.dll")]
        public static extern void DPSSetVirtualBassResponseTime(int responseTime);

        [DllImport("DPSDriverLib.dll")]
        public static extern int DPSGetVirtualBassResponseTime();

        /// <summary>
        /// The noise gate is enabled with an int flag, and each of its parameters is set by an
        /// index.
        /// </summary>
        [DllImport("DPSDriverLib.dll")]
        public static extern void NoiseGate_SetEnabled(int enabled);

        [DllImport("DPSDriverLib.dll")]
        public static extern void NoiseGate_SetReleaseIndex(int index);

        [DllImport("DPSDriverLib.dll")]
        public static extern void NoiseGate_SetHysteresisIndex(int index);

        [DllImport("DPSDriverLib.dll")]
        public static extern void NoiseGate_SetFloorIndex(int index);

        [DllImport("DPSDriverLib.dll")]
        public static extern void NoiseGate_SetHoldIndex(int index);

        [DllImport("DPSDriverLib.dll")]
        public static extern void NoiseGate_SetThresholdIndex(int index);

        /// <summary>
        /// Both resonant low-pass setters return a float from the native side even though they are
        /// named as setters.
        /// </summary>
        [DllImport("DPSDriverLib.dll")]
        public static extern float DPS_ResonantLPF_SetFreq(int freq);

        [DllImport("DPSDriverLib.dll")]
        public static extern float DPS_ResonantLPF_SetQfactor(float Q);

        [DllImport("DPSDriverLib.dll")]
        public static extern void DPSMeteringSetEnabled_Fixed(int enable);

        /// <summary>
        /// The integer form of Tuning_GetMeters: the native side writes one int through each of the
        /// seven pointers for the chosen channel.
        /// </summary>
        [DllImport("DPSDriverLib.dll")]
        public unsafe static extern void DPSGetMeters_Fixed(int channel, int* inputMeter, int* outputMeter, int* compressor1GR, int* compressor2GR, int* compressor3GR, int* stereoWidenerCompressorGR, int* virtBass);

        /// <summary>
        /// The AGC mode is set and read back as an int, and the HighAgc pair below follows the same
        /// pattern.
        /// </summary>
        [DllImport("DPSDriverLib.dll")]
        public static extern void DPSSetLorsarenAgcMode_Fixed(int mode);

        [DllImport("DPSDriverLib.dll")]
        public static extern int DPSGetLorsarenAgcMode_Fixed();

        [DllImport("DPSDriverLib.dll")]
        public static extern void DPSSetHighAgcMode_Fixed(int mode);

        [DllImport("DPSDriverLib.dll")]
        public static extern int DPSGetHighAgcMode_Fixed();
    }
}
