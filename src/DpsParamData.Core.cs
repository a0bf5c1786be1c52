/*
 * Holds the tool's audio parameters as table indices and keeps a coefficient block, fDpsBlock, in
 * step with them. Each setter stores its index, looks up the matching value in the shared
 * DpsCoeffTables, writes it into the block and then raises PropertyChanged so bound controls
 * refresh. Bell and Comp return references to the block's filter and compressor fields, so the tag
 * methods and compressor setters write into the block itself. The per-tag band methods read and
 * write the row of the index arrays chosen by whichChannel. The constructor drives every core
 * setter once, so a new instance already has a full coefficient block.
 */
using System;
using System.ComponentModel;

namespace WelraTia
{
    /// <summary>
    /// Core of the parameter model: the coefficient blocks, the per-channel index state, the
    /// main DPS controls (gains, low cut, AGC crossovers, the three compressors, modes) and the
    /// per-tag band methods the other parts read. Every index setter stores the index and
    /// recomputes the coefficients it drives from DpsCoeffTables, like the stereo-widener members.
    /// </summary>
    public partial class DpsParamData : INotifyPropertyChanged
    {
        #region State

        const int kNumChannels = 2;
        /// <summary>
        /// Must match the cases in Bell: tags 0..11 map to the twelve bell filters, and the
        /// constructor loops over exactly this many.
        /// </summary>
        const int kNumTags = 12;
        /// <summary>
        /// Scale of the fixed-point text profiles: DPS_Q27, the same Q27 the fixed driver uses
        /// for its meters and karaoke gains.
        /// </summary>
        const float g_scale = 134217728.0f;
        static readonly float allpass_squared_minus1 = DpsCoeffTables.allpass_coef * DpsCoeffTables.allpass_coef - 1.0f;

        /// <summary>
        /// Every instance reads the same table singleton. The setters only read from it and never
        /// change it.
        /// </summary>
        private DpsCoeffTables fCoeffs = DpsCoeffTables.Instance;
        /// <summary>
        /// Bell, Comp and SetLinkwitz reach its members by reference, so an assignment through them
        /// changes this block in place.
        /// </summary>
        private DPSBlock fDpsBlock;
        private StereoWideningBlock fStereoWidener;
        /// <summary>
        /// Row of the per-channel index arrays that the tag getters and setters use. It starts at
        /// 0.
        /// </summary>
        private int whichChannel = 0;

        // Bell bands, [channel, tag]; tags 0..9 are the EQ bands, 10 and 11 the user bass/treble.
        private int[,] FcIndices = new int[kNumChannels, kNumTags];
        private int[,] QIndices = new int[kNumChannels, kNumTags];
        private int[,] GainIndices = new int[kNumChannels, kNumTags];

        private int[] shelf1Gain_index = new int[kNumChannels];
        private int[] shelf2Gain_index = new int[kNumChannels];
        private int[] shelf3Gain_index = new int[kNumChannels];
        private int[] shelf4Gain_index = new int[kNumChannels];

        // Stereo widener
        private int[] attack_index = new int[kNumChannels];
        private int[] release_index = new int[kNumChannels];
        private int[] threshold_index = new int[kNumChannels];
        private int[] ratio_index = new int[kNumChannels];
        private int[] makeupGain_index = new int[kNumChannels];
        private int[] sensitivitySw_index = new int[kNumChannels];
        private int[] loGain_index = new int[kNumChannels];
        private int[] midGain_index = new int[kNumChannels];
        private int[] shelfLOGain_index = new int[kNumChannels];
        private int[] shelfHIGain_index = new int[kNumChannels];
        private int[] xover1_index = new int[kNumChannels];
        private int mGain_index, sGain_index;

        // Main controls; the compressor arrays are indexed by compressor number - 1.
        private int fInputGainIdx, fOutputGainIdx, fInputFcIdx, fCompLoFcIdx, fCompHiFcIdx, fSense1Idx;
        private bool fInputFcBypass;
        private int[] fThreshIdx = new int[3], fAttackIdx = new int[3], fReleaseIdx = new int[3], fRatioIdx = new int[3], fMakeupGainIdx = new int[3];
        private int[] fAgcReleaseMode = new int[3], fAgcLogScale = new int[3];
        private bool[] fAgcLookAhead = new bool[3];
        private OutputAgcType fOutputAgcMode;
        private SignalFlowModes fSignalFlowMode;
        private LorsarenAgcIo fLorsarenAgcMode;
        private HighAgcModes fHighAgcMode;

        // Backing fields of DpsParamData.EffectsAndExports.cs
        private int fAgcSwReleaseMode, fAgcSwLogScale;
        private bool fAgcSwLookAhead;
        private int fUserGainIdx, fUserEqPosition, fDpsHearEnabled;
        private bool fUserEqBypass, fUserStereoWideBypass;
        private bool fHeadphonesBypass;
        private int fHeadphonesMode, fHeadphonesDelaySamples;
        private float fHeadphonesSideGainDb;
        private bool fPitchShiftBypass;
        private int fPitchShiftSemitones, fPitchShiftMode, fPitchShiftQuality;
        private bool fNoiseGateBypass;
        private int fNoiseGateReleaseIdx, fNoiseGateHoldIdx, fNoiseGateThreshIdx, fNoiseGateFloorIdx, fNoiseGateHysteresisIdx;
        private bool fYLimiterEnabled, fYLimiterSoftClipEnabled;
        private float fYLimiterThreshDb, fYLimiterCeilDb, fYLimiterRelease, fYLimiterGainDb;
        private bool fWLimiterEnabled;
        private float fWLimiterThreshDb, fWLimiterCeilDb, fWLimiterRelease;
        private int fWLimiterThreshIdx, fWLimiterCeilIdx;
        private bool fKaraokeEnabled, fKaraokeCombLPFEnabled, fKaraokeAllPassLPFEnabled;
        private int fKaraokeCombGainIndex1, fKaraokeCombGainIndex2, fKaraokeCombGainIndex3, fKaraokeCombGainIndex4;
        private int fKaraokeDryGainIndex, fKaraokeReverbGainIndex, fKaraokeEchoGainIndex;
        private int fKaraokeEchoDelayLength, fKaraokeReverbDelayLength, fKaraokeFeedbackLPF;
        private bool fVirtualBassEnabled;
        private int fVirtualBassRecLevel, fVirtualBassThresh, fVirtualBassLevelTarget, fVirtualBassMaxBoost, fVirtualBassResponseTime;
        private float fResonantLpfFreqIdx, fResonantLpfQIdx;

        /// <summary>
        /// Raised only through NotifyPropertyChanged, which runs after a setter has already updated
        /// the block.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        // Under Mono, bound controls ignore a named change and read their values again only on
        // the list reset of their BindingSource, which a change with no name raises; .NET follows
        // the named change itself.
        static readonly bool fIsMono = Type.GetType("Mono.Runtime") != null;

        /// <summary>
        /// Called last by every notifying setter. Under Mono a second event with a null name
        /// follows the named one, so each handler runs twice per change there. With no subscribers,
        /// the null-conditional invoke does nothing.
        /// </summary>
        private void NotifyPropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
            if (fIsMono)
            {
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(null));
            }
        }

        #endregion

        /// <summary>
        /// Defaults: every gain, shelf and makeup at 0 dB, compressors at 0 dB threshold and 1:1,
        /// so a fresh instance processes with no effect. Bands sit on FcDefaults (entries 10..12
        /// are the AGC crossovers and the widener crossover) at a mid-table Q; the optional
        /// effects start bypassed or disabled.
        /// </summary>
        public DpsParamData()
        {
            // Each band gets Q index 8 and gain index 24, which is 0 dB: (24 - 60) / 2 + 18 = 0.
            // Tags 0..9 take their FcDefaults entries, while tag 10 takes index 13 and tag 11
            // takes index 49.
            for (int tag = 0; tag < kNumTags; tag++)
            {
                SetQIdxForTag(8, tag);
                SetFcIdxForTag(tag < 10 ? DpsCoeffTables.FcDefaults[tag] : (tag == 10 ? 13 : 49), tag);
                SetGainIdxForTag(24, tag);
            }
            // The assignments go through the properties rather than the fields, so fDpsBlock is
            // filled as well. No handler can be attached yet, so no change events go out. Index 80
            // is 0 dB: (80 - 104) / 2 + 12 = 0.
            InputGainIdx = 80;
            OutputGainIdx = 80;
            // 20 is read as 20 Hz, not as an older step, so the low cut uses table row round(20 /
            // 20) - 1 = 0.
            InputFcIdx = 20;
            InputFcBypass = false;
            CompLoFcIdx = DpsCoeffTables.FcDefaults[10];
            CompHiFcIdx = DpsCoeffTables.FcDefaults[11];
            // With index 104 the threshold is 0 dB, and with index 80 the makeup is 0 dB. Release
            // index 20 displays as 100 ms and attack index 10 as 10 ms.
            Thresh1Idx = Thresh2Idx = Thresh3Idx = 104;
            Ratio1Idx = Ratio2Idx = Ratio3Idx = 0;
            Attack1Idx = Attack2Idx = Attack3Idx = 10;
            Release1Idx = Release2Idx = Release3Idx = 20;
            MakeupGain1Idx = MakeupGain2Idx = MakeupGain3Idx = 80;
            Shelf1GainIdx = Shelf2GainIdx = Shelf3GainIdx = Shelf4GainIdx = 24;
            // Two-band mode bypasses only the high band of the block and leaves the multiband and
            // mid band flags clear.
            OutputAgcMode = OutputAgcType.AgcType2Band;

            // The widener compressor gets the same threshold, ratio, attack, release and makeup
            // indices as the three AGC compressors.
            ThreshSwIdx = 104;
            RatioSwIdx = 0;
            AttackSwIdx = 10;
            ReleaseSwIdx = 20;
            MakeupGainSwIdx = 80;
            XOverSwIdx = DpsCoeffTables.FcDefaults[12];
            ShelfSwLoGainIdx = 24;
            SenseSwIdx = 0;
            LoGainSwIdx = MidGainSwIdx = MGainSwIdx = SGainSwIdx = 24;
            // Set on the backing field, so its property setter does not run.
            fUserStereoWideBypass = true;

            // From here on only the backing fields of the effect members are set, so their
            // property setters do not run here. Enable flags that are not assigned, such as the
            // limiters, karaoke and virtual bass, stay false.
            fUserGainIdx = 160;
            fHeadphonesBypass = fPitchShiftBypass = fNoiseGateBypass = true;
            fNoiseGateReleaseIdx = 10;
            fNoiseGateHoldIdx = 10;
            fNoiseGateThreshIdx = 40;
            fYLimiterRelease = fWLimiterRelease = 10;
            fWLimiterThreshIdx = fWLimiterCeilIdx = 160;
            fKaraokeCombGainIndex1 = fKaraokeCombGainIndex2 = fKaraokeCombGainIndex3 = fKaraokeCombGainIndex4 = 108;
            fKaraokeDryGainIndex = 120;
            fKaraokeReverbGainIndex = fKaraokeEchoGainIndex = 100;
            fKaraokeEchoDelayLength = 20;
            fKaraokeReverbDelayLength = 10;
            fKaraokeFeedbackLPF = 43;
            fVirtualBassRecLevel = 160;
            fVirtualBassThresh = 100;
            fVirtualBassLevelTarget = 140;
            fVirtualBassMaxBoost = 184;
            fVirtualBassResponseTime = 10;
            fResonantLpfFreqIdx = 57;
            fResonantLpfQIdx = 7;
        }

        #region Helpers

        /// <summary>
        /// Fixed-point value of f with q as 1.0 (a DPS_Qn constant), rounded. The int keeps the
        /// two's complement bits, so 1.0 in DPS_Q31 comes out as 0x80000000.
        /// </summary>
        public static int DPS_Fixed(float f, uint q)
        {
            // Multiplies in double and rounds with Math.Round's default midpoint-to-even rule. For
            // example, 0.5 in Q27 gives 67108864. Casting through long keeps the low 32 bits of an
            // out-of-range result, whereas a direct unchecked double-to-int cast would give an
            // unspecified value.
            return (int)(long)Math.Round(f * (double)q);
        }

        /// <summary>
        /// Inverse of DPS_Fixed, computed in double and then narrowed to float. For example,
        /// 67108864 in Q27 gives 0.5.
        /// </summary>
        public static float FixedToFloat(int fixedNum, uint q)
        {
            return (float)(fixedNum / (double)q);
        }

        public static string StringForDbs(float db)
        {
            // Uses one decimal place and the current culture's decimal separator, so 1.5f becomes
            // "1.5 dB" or "1,5 dB" depending on locale.
            return string.Format("{0:0.0} dB", db);
        }

        /// <summary>
        /// Tags 0..11 return bellFilter1..bellFilter12 by reference, and any other tag throws.
        /// Callers that index the tag arrays first hit an IndexOutOfRangeException there before
        /// reaching this check.
        /// </summary>
        private ref bellFilter Bell(int tag)
        {
            switch (tag)
            {
                case 0: return ref fDpsBlock.bellFilter1;
                case 1: return ref fDpsBlock.bellFilter2;
                case 2: return ref fDpsBlock.bellFilter3;
                case 3: return ref fDpsBlock.bellFilter4;
                case 4: return ref fDpsBlock.bellFilter5;
                case 5: return ref fDpsBlock.bellFilter6;
                case 6: return ref fDpsBlock.bellFilter7;
                case 7: return ref fDpsBlock.bellFilter8;
                case 8: return ref fDpsBlock.bellFilter9;
                case 9: return ref fDpsBlock.bellFilter10;
                case 10: return ref fDpsBlock.bellFilter11;
                case 11: return ref fDpsBlock.bellFilter12;
            }
            throw new ArgumentOutOfRangeException("tag");
        }

        /// <summary>
        /// n = 0 and n = 1 select compressor1 and compressor2, and every other value falls to
        /// compressor3. The shown setters index their three-element arrays with n first, so only
        /// 0..2 reach here from them.
        /// </summary>
        private ref compressor Comp(int n)
        {
            switch (n)
            {
                case 0: return ref fDpsBlock.compressor1;
                case 1: return ref fDpsBlock.compressor2;
            }
            return ref fDpsBlock.compressor3;
        }

        /// <summary>
        /// Copies one Linkwitz-Riley table row (columns 0, 1, 2, 4, 5, as XOverSwIdx does).
        /// </summary>
        private static void SetLinkwitz(ref linkwitzRileyFilter f, double[,] table, int row)
        {
            f.b0 = (float)table[row, 0];
            f.b1 = (float)table[row, 1];
            f.b2 = (float)table[row, 2];
            f.a1 = (float)table[row, 4];
            f.a2 = (float)table[row, 5];
        }

        #endregion

        #region Bell band tags

        public int GetFcIdxForTag(int tag)
        {
            return FcIndices[whichChannel, tag];
        }

        public int GetGainIdxForTag(int tag)
        {
            return GainIndices[whichChannel, tag];
        }

        /// <summary>
        /// Index 0..60 in half-dB steps, 24 is 0 dB (-12..+18 dB), the range of logTable2. The
        /// band is an allpass-based bell: gp and gm mix the dry path and the allpass section
        /// whose b0/b1 come from the Fc/Q tables.
        /// </summary>
        public void SetGainIdxForTag(int gainIdx, int tag)
        {
            // Out-of-range indices are clamped before they are stored, so 70 is kept as 60 and -5
            // as 0.
            gainIdx = Math.Max(0, Math.Min(gainIdx, 60));
            GainIndices[whichChannel, tag] = gainIdx;
            float k = fCoeffs.logTable2[gainIdx];
            // gp + gm is always 1 and gp - gm equals k, so the table value alone sets the balance
            // between the two paths.
            Bell(tag).gp = 0.5f * (1.0f + k);
            Bell(tag).gm = 0.5f * (1.0f - k);
        }

        public float GetGainDbForTag(int tag)
        {
            // Simplifies to idx / 2 - 12: index 0 is -12 dB, index 24 is 0 dB and index 60 is +18
            // dB.
            return (GetGainIdxForTag(tag) - 60) / 2.0f + 18.0f;
        }

        public string GetGainDbStrForTag(int tag)
        {
            return StringForDbs(GetGainDbForTag(tag));
        }

        public bool GetBypassForTag(int tag)
        {
            // The block stores the flag as an int, and any nonzero value counts as bypassed. The
            // setter below only ever writes 1 or 0.
            return Bell(tag).bypass != 0;
        }

        public void SetBypassForTag(bool bypass, int tag)
        {
            Bell(tag).bypass = bypass ? 1 : 0;
        }

        #endregion

        #region Gains and crossovers

        /// <summary>
        /// Half-dB steps: 80 is 0 dB, 104 is +12 dB (logTable4 starts at -40 dB).
        /// </summary>
        public int InputGainIdx
        {
            get { return fInputGainIdx; }
            set
            {
                // The index is not clamped, so it must lie within logTable4 for the lookup below
                // to succeed.
                fInputGainIdx = value;
                fDpsBlock.global_input_gain = fCoeffs.logTable4[value];
                NotifyPropertyChanged("InputGainIdx");
            }
        }
        public float InputGainDbs
        {
            // Simplifies to idx / 2 - 40, the same scale as the output gain and makeup gains.
            // Index 0 is -40 dB and index 104 is +12 dB.
            get { return (InputGainIdx - 104) / 2.0f + 12.0f; }
        }
        public string InputGainDbStr
        {
            get { return StringForDbs(InputGainDbs); }
        }
        public float InputGainFloatVal
        {
            get { return fCoeffs.logTable4[InputGainIdx]; }
        }

        /// <summary>
        /// Half-dB steps: 80 is 0 dB, 127 is +23.5 dB.
        /// </summary>
        public int OutputGainIdx
        {
            get { return fOutputGainIdx; }
            set
            {
                fOutputGainIdx = value;
                fDpsBlock.global_output_gain = fCoeffs.logTable4[value];
                NotifyPropertyChanged("OutputGainIdx");
            }
        }
        public float OutputGainDbs
        {
            // Also idx / 2 - 40, so index 127 is +23.5 dB and index 80 is 0 dB.
            get { return (OutputGainIdx - 127) / 2.0f + 23.5f; }
        }
        public float OutputGainFloatVal
        {
            get { return fCoeffs.logTable4[OutputGainIdx]; }
        }

        /// <summary>
        /// The low cut frequency in Hz (20..255, so it fits the ARM byte). Values below 20 are
        /// the older step form, (step + 1) * 20 Hz, which some readers still produce. The filter
        /// takes the nearest row of the 20 Hz-step low cut table.
        /// </summary>
        public int InputFcIdx
        {
            get { return fInputFcIdx; }
            set
            {
                fInputFcIdx = value;
                // Picks row round(Hz / 20) - 1, clamped to 0..19. A value of 255 gives
                // round(12.75) - 1 = row 12, and old step 5 gives 120 Hz, which is row 5.
                // Math.Round rounds halves to even, so 50 Hz gives round(2.5) = 2, which is row 1.
                int row = Math.Max(0, Math.Min((int)Math.Round(InputFcHz / 20.0f) - 1, 19));
                SetLinkwitz(ref fDpsBlock.lowCutFilter, fCoeffs.LinkwitzRiley_lfcut_Table, row);
                NotifyPropertyChanged("InputFcIdx");
            }
        }
        public float InputFcHz
        {
            // Step values 0..19 map to 20..400 Hz, so step 0 and the value 20 both mean 20 Hz.
            get { return (fInputFcIdx < 20) ? (fInputFcIdx + 1) * 20 : fInputFcIdx; }
        }
        public bool InputFcBypass
        {
            get { return fInputFcBypass; }
            set
            {
                fInputFcBypass = value;
                fDpsBlock.lowCutFilter.bypass = value;
                NotifyPropertyChanged("InputFcBypass");
            }
        }

        /// <summary>
        /// Low AGC crossover, an FcArray index: LRFilter1 is its low-pass half, LRFilter4 its
        /// high-pass half.
        /// </summary>
        public int CompLoFcIdx
        {
            get { return fCompLoFcIdx; }
            set
            {
                fCompLoFcIdx = value;
                // The same index selects a row in both the low-pass and high-pass tables, so both
                // halves of the crossover share one frequency. CompLoFcHz reads FcArray at that
                // same index.
                SetLinkwitz(ref fDpsBlock.LRFilter1, fCoeffs.LinkwitzRiley_lp_Table, value);
                SetLinkwitz(ref fDpsBlock.LRFilter4, fCoeffs.LinkwitzRiley_hp_Table, value);
                NotifyPropertyChanged("CompLoFcIdx");
            }
        }
        public float CompLoFcHz
        {
            get { return DpsCoeffTables.FcArray[CompLoFcIdx]; }
        }
        public string CompLoFcHzStr
        {
            get { return FcStrings[CompLoFcIdx] + " Hz"; }
        }

        /// <summary>
        /// High AGC crossover: LRFilter2 is its high-pass half, LRFilter3 its low-pass half.
        /// </summary>
        public int CompHiFcIdx
        {
            get { return fCompHiFcIdx; }
            set
            {
                fCompHiFcIdx = value;
                // As with the low crossover, one index fills both halves, but here the high-pass
                // half goes to LRFilter2 and the low-pass half to LRFilter3.
                SetLinkwitz(ref fDpsBlock.LRFilter2, fCoeffs.LinkwitzRiley_hp_Table, value);
                SetLinkwitz(ref fDpsBlock.LRFilter3, fCoeffs.LinkwitzRiley_lp_Table, value);
                NotifyPropertyChanged("CompHiFcIdx");
            }
        }
        public float CompHiFcHz
        {
            get { return DpsCoeffTables.FcArray[CompHiFcIdx]; }
        }
        public string CompHiFcHzStr
        {
            get { return FcStrings[CompHiFcIdx] + " Hz"; }
        }

        /// <summary>
        /// Sensitivity 0..100 (percent of 12 dB). The parameter form derives shelves 2 and 4
        /// from it itself.
        /// </summary>
        public int Sense1Idx
        {
            get { return fSense1Idx; }
            set { fSense1Idx = value; NotifyPropertyChanged("Sense1Idx"); }
        }

        #endregion

        #region Compressors

        // The three AGC compressors follow the stereo-widener compressor: thresholds index
        // threshTable (104 is 0 dB), attack and release their tables, the makeup gain logTable4
        // (80 is 0 dB) and the ratio is sent as its index.
        private void SetThresh(int n, int value)
        {
            // Stores the index first and then writes the table value into the compressor chosen by
            // Comp(n). The event name is built from n + 1 so that it matches the public property,
            // for example n = 2 raises "Thresh3Idx". Bindings depend on that exact string.
            fThreshIdx[n] = value;
            Comp(n).inverseThreshold = fCoeffs.threshTable[value];
            NotifyPropertyChanged("Thresh" + (n + 1) + "Idx");
        }
        private void SetAttack(int n, int value)
        {
            fAttackIdx[n] = value;
            Comp(n).attack = fCoeffs.attackTable[value];
            NotifyPropertyChanged("Attack" + (n + 1) + "Idx");
        }
        private void SetRelease(int n, int value)
        {
            fReleaseIdx[n] = value;
            Comp(n).release = fCoeffs.releaseTable[value];
            NotifyPropertyChanged("Release" + (n + 1) + "Idx");
        }
        private void SetRatio(int n, int value)
        {
            fRatioIdx[n] = value;
            // The compressor receives the ratio index itself, not the value from ratioArray.
            Comp(n).ratioIndex = value;
            NotifyPropertyChanged("Ratio" + (n + 1) + "Idx");
        }
        private void SetMakeupGain(int n, int value)
        {
            fMakeupGainIdx[n] = value;
            Comp(n).makeupGain = fCoeffs.logTable4[value];
            NotifyPropertyChanged("MakeupGain" + (n + 1) + "Idx");
        }
        /// <summary>
        /// Equals (idx - 104) / 2, so index 104 is 0 dB and index 80 is -12 dB.
        /// </summary>
        private static float ThreshDb(int idx) { return -((104 - idx) / 2.0f); }
        /// <summary>
        /// Equals idx / 2 - 40, the same scale as InputGainDbs: index 80 is 0 dB and index 104 is
        /// +12 dB.
        /// </summary>
        private static float MakeupDb(int idx) { return (idx - 104) / 2.0f + 12.0f; }
        private static string RatioStr(float ratio)
        {
            // Ratios above 100 are shown as "infty", and others with one decimal place, so 4
            // becomes "4.0:1".
            return (ratio > 100) ? "infty" : string.Format("{0:0.0}:1", ratio);
        }

        public int Thresh1Idx { get { return fThreshIdx[0]; } set { SetThresh(0, value); } }
        public int Thresh2Idx { get { return fThreshIdx[1]; } set { SetThresh(1, value); } }
        public int Thresh3Idx { get { return fThreshIdx[2]; } set { SetThresh(2, value); } }
        public float Thresh1Db { get { return ThreshDb(Thresh1Idx); } }
        public float Thresh2Db { get { return ThreshDb(Thresh2Idx); } }
        public float Thresh3Db { get { return ThreshDb(Thresh3Idx); } }
        public string Thresh1DbStr { get { return StringForDbs(Thresh1Db); } }
        public string Thresh2DbStr { get { return StringForDbs(Thresh2Db); } }
        public string Thresh3DbStr { get { return StringForDbs(Thresh3Db); } }

        public int Attack1Idx { get { return fAttackIdx[0]; } set { SetAttack(0, value); } }
        public int Attack2Idx { get { return fAttackIdx[1]; } set { SetAttack(1, value); } }
        public int Attack3Idx { get { return fAttackIdx[2]; } set { SetAttack(2, value); } }
        /// <summary>
        /// The display counts one millisecond per attack step, while the release strings below
        /// count five per step, so release index 20 shows "100 ms".
        /// </summary>
        public string Attack1Str { get { return Attack1Idx + " ms"; } }
        public string Attack2Str { get { return Attack2Idx + " ms"; } }
        public string Attack3Str { get { return Attack3Idx + " ms"; } }

        public int Release1Idx { get { return fReleaseIdx[0]; } set { SetRelease(0, value); } }
        public int Release2Idx { get { return fReleaseIdx[1]; } set { SetRelease(1, value); } }
        public int Release3Idx { get { return fReleaseIdx[2]; } set { SetRelease(2, value); } }
        public string Release1Str { get { return (Release1Idx * 5) + " ms"; } }
        public string Release2Str { get { return (Release2Idx * 5) + " ms"; } }
        public string Release3Str { get { return (Release3Idx * 5) + " ms"; } }

        public int Ratio1Idx { get { return fRatioIdx[0]; } set { SetRatio(0, value); } }
        public int Ratio2Idx { get { return fRatioIdx[1]; } set { SetRatio(1, value); } }
        public int Ratio3Idx { get { return fRatioIdx[2]; } set { SetRatio(2, value); } }
        public float Ratio1Val { get { return DpsCoeffTables.ratioArray[Ratio1Idx]; } }
        public float Ratio2Val { get { return DpsCoeffTables.ratioArray[Ratio2Idx]; } }
        public float Ratio3Val { get { return DpsCoeffTables.ratioArray[Ratio3Idx]; } }
        public string Ratio1Str { get { return RatioStr(Ratio1Val); } }
        public string Ratio2Str { get { return RatioStr(Ratio2Val); } }
        public string Ratio3Str { get { return RatioStr(Ratio3Val); } }

        public int MakeupGain1Idx { get { return fMakeupGainIdx[0]; } set { SetMakeupGain(0, value); } }
        public int MakeupGain2Idx { get { return fMakeupGainIdx[1]; } set { SetMakeupGain(1, value); } }
        public int MakeupGain3Idx { get { return fMakeupGainIdx[2]; } set { SetMakeupGain(2, value); } }
        public float MakeupGain1Db { get { return MakeupDb(MakeupGain1Idx); } }
        public float MakeupGain2Db { get { return MakeupDb(MakeupGain2Idx); } }
        public float MakeupGain3Db { get { return MakeupDb(MakeupGain3Idx); } }
        public string MakeupGain1DbStr { get { return StringForDbs(MakeupGain1Db); } }
        public string MakeupGain2DbStr { get { return StringForDbs(MakeupGain2Db); } }
        public string MakeupGain3DbStr { get { return StringForDbs(MakeupGain3Db); } }

        /// <summary>
        /// The release mode, log scale and look-ahead members only store and notify. Nothing here
        /// writes them into fDpsBlock.
        /// </summary>
        public int Agc1ReleaseMode { get { return fAgcReleaseMode[0]; } set { fAgcReleaseMode[0] = value; NotifyPropertyChanged("Agc1ReleaseMode"); } }
        public int Agc2ReleaseMode { get { return fAgcReleaseMode[1]; } set { fAgcReleaseMode[1] = value; NotifyPropertyChanged("Agc2ReleaseMode"); } }
        public int Agc3ReleaseMode { get { return fAgcReleaseMode[2]; } set { fAgcReleaseMode[2] = value; NotifyPropertyChanged("Agc3ReleaseMode"); } }
        public int Agc1LogScale { get { return fAgcLogScale[0]; } set { fAgcLogScale[0] = value; NotifyPropertyChanged("Agc1LogScale"); } }
        public int Agc2LogScale { get { return fAgcLogScale[1]; } set { fAgcLogScale[1] = value; NotifyPropertyChanged("Agc2LogScale"); } }
        public int Agc3LogScale { get { return fAgcLogScale[2]; } set { fAgcLogScale[2] = value; NotifyPropertyChanged("Agc3LogScale"); } }
        public bool Agc1LookAhead { get { return fAgcLookAhead[0]; } set { fAgcLookAhead[0] = value; NotifyPropertyChanged("Agc1LookAhead"); } }
        public bool Agc2LookAhead { get { return fAgcLookAhead[1]; } set { fAgcLookAhead[1] = value; NotifyPropertyChanged("Agc2LookAhead"); } }
        public bool Agc3LookAhead { get { return fAgcLookAhead[2]; } set { fAgcLookAhead[2] = value; NotifyPropertyChanged("Agc3LookAhead"); } }

        #endregion

        #region Modes

        /// <summary>
        /// Also sets the block's band bypass flags with the mapping BypassBandsToString writes.
        /// </summary>
        public OutputAgcType OutputAgcMode
        {
            get { return fOutputAgcMode; }
            set
            {
                fOutputAgcMode = value;
                // Full band bypasses the multiband section. Two-band bypasses the high band.
                // Low-only bypasses both the high and mid bands. Any other mode clears all three
                // flags.
                fDpsBlock.global_bypass_multiband = (value == OutputAgcType.AgcTypeFullBand);
                fDpsBlock.global_bypass_highband = (value == OutputAgcType.AgcType2Band || value == OutputAgcType.AgcTypeLowOnly);
                fDpsBlock.global_bypass_midband = (value == OutputAgcType.AgcTypeLowOnly);
                NotifyPropertyChanged("OutputAgcMode");
            }
        }

        /// <summary>
        /// This setter and the two mode setters below only store and notify, and no block field
        /// changes here.
        /// </summary>
        public SignalFlowModes SignalFlowMode
        {
            get { return fSignalFlowMode; }
            set { fSignalFlowMode = value; NotifyPropertyChanged("SignalFlowMode"); }
        }

        public LorsarenAgcIo LorsarenAgcMode
        {
            get { return fLorsarenAgcMode; }
            set { fLorsarenAgcMode = value; NotifyPropertyChanged("LorsarenAgcMode"); }
        }

        public HighAgcModes HighAgcMode
        {
            get { return fHighAgcMode; }
            set { fHighAgcMode = value; NotifyPropertyChanged("HighAgcMode"); }
        }

        #endregion
    }
}
