/*
 * Holds the effect parameters of the DPS chain as bindable properties and turns the filter block
 * and those parameters into export text. Most parameters are kept as a field or an integer index.
 * Each setter writes the field and then raises PropertyChanged with the property's own name, while
 * dB, linear and string views are recomputed from the index on every read. The dB and scalar
 * setters convert back to an index and go through the index property, so their event carries the
 * index's name, not their own. BgvaString, BgvaStringFixed and BgvaVer2String write label/value
 * line pairs, and MelvibexParamString and Melvibex4Pt1ParamString write one hex word per line. In
 * each builder the order of the appends is the layout, so moving a line moves that section in the
 * output.
 */
using System;
using System.Windows.Forms;
using System.IO;                        // File, StreamReader, StreamWriter
using System.Xml.Serialization;         // XmlSerializer
using System.Diagnostics;               // Debug

namespace WelraTia
{
    public partial class DpsParamData : System.ComponentModel.INotifyPropertyChanged
    {
        #region MidGainSw

        /// <summary>
        /// Read-only and recomputed from MidGainSwIdx on each read: index 48 gives +12 dB and each
        /// step is 0.5 dB, so index 60 gives 18 dB and index 24 gives 0 dB. Melvibex4Pt1ParamString
        /// converts this value to linear before writing it.
        /// </summary>
        public float MidGainSwDb
        {
            get { return 0.5f * (MidGainSwIdx - 48) + 12.0f; }            // 0.5 dB steps, +12 dB default
        }
        /// <summary>
        /// Formats the 0.5 dB step value through StringForDbs, so it follows MidGainSwIdx with no
        /// stored copy.
        /// </summary>
        public string MidGainSwDbStr
        {
            get { return StringForDbs(MidGainSwDb); }
        }

        #endregion

        #region AGC Switches

        /// <summary>
        /// Like every plain property here, the setter stores the value first and then raises
        /// PropertyChanged with a literal name. That literal must match the property name exactly,
        /// or bindings on this property never see the change.
        /// </summary>
        public int AgcSwReleaseMode
        {
            get { return fAgcSwReleaseMode; }
            set { fAgcSwReleaseMode = value; NotifyPropertyChanged("AgcSwReleaseMode");}
        }
        public int AgcSwLogScale
        {
            get { return fAgcSwLogScale; }
            set { fAgcSwLogScale = value; NotifyPropertyChanged("AgcSwLogScale"); }
        }
        public bool AgcSwLookAhead
        {
            get { return fAgcSwLookAhead; }
            set { fAgcSwLookAhead = value; NotifyPropertyChanged("AgcSwLookAhead"); }
        }
        
        #endregion

        #region User Gain

        /// <summary>
        /// Index into fCoeffs.ugTable, read by UserGainFloatVal; nothing here checks its range, so
        /// an index outside the table makes UserGainFloatVal throw when it is read.
        /// </summary>
        public int UserGainIdx
        {
            get { return fUserGainIdx; }
            set { fUserGainIdx = value; NotifyPropertyChanged("UserGainIdx"); }
        }

        /// <summary>
        /// The getter maps index to dB as -80 + 0.5 × index, so index 136 is -12 dB. The setter
        /// inverts this and truncates toward zero: -12.3 dB gives (67.7 × 2) = 135.4, stored as
        /// 135, which reads back as -12.5 dB. Below -80 dB the product is negative; -80.4 gives
        /// -0.8, which truncates to 0. The event raised is UserGainIdx's, because the setter goes
        /// through that property.
        /// </summary>
        public float UserGainDbs                                                // 0.5 dB steps, -80 dB at index 0
        {
            get { return -80.0f + 0.5f * UserGainIdx; }
            set { UserGainIdx = (int)((value + 80.0f) * 2); }
        }

        /// <summary>
        /// Text form of the 0.5 dB step gain, built by StringForDbs from UserGainDbs.
        /// </summary>
        public string UserGainDbStr
        {
            get { return StringForDbs((float) UserGainDbs); }
        }

        /// <summary>
        /// Linear gain comes from the precomputed ugTable at the current index rather than from a
        /// formula, so it stays in step with UserGainIdx.
        /// </summary>
        public float UserGainFloatVal
        {
            get { return fCoeffs.ugTable[UserGainIdx]; }
        }

        #endregion

        #region User EQ

        /// <summary>
        /// Written three ways: BgvaString and BgvaStringFixed turn it into a flag that is true only
        /// when it equals 1, while BgvaVer2String and both Melvibex builders write the raw integer.
        /// </summary>
        public int UserEqPosition
        {
            get { return fUserEqPosition; }
            set { fUserEqPosition = value; NotifyPropertyChanged("UserEqPosition"); }
        }

        // For convenience, include isolated Bass and Treble bells.

        // Bass Bell

        // expose as a read/write property
        public int UserEqBassFcIdx
        {
            // The bass properties read and write the bell with tag 10 through the tag helpers, and
            // the treble properties use tag 11. The event raised carries the Bass or Treble name,
            // not a name for the bell itself.
            get { return GetFcIdxForTag(10); }
            set { SetFcIdxForTag(value, 10); NotifyPropertyChanged("UserEqBassFcIdx"); }
        }
        public int UserEqBassGainIdx
        {
            get { return GetGainIdxForTag(10); }
            set { SetGainIdxForTag(value, 10); NotifyPropertyChanged("UserEqBassGainIdx"); }
        }
        public int UserEqBassQIdx
        {
            get { return GetQIdxForTag(10); }
            set { SetQIdxForTag(value, 10); NotifyPropertyChanged("UserEqBassQIdx"); }
        }

        // Treble Bell

        public int UserEqTrebleFcIdx
        {
            // Same pattern as the bass bell, on the bell tagged 11.
            get { return GetFcIdxForTag(11); }
            set { SetFcIdxForTag(value, 11); NotifyPropertyChanged("UserEqTrebleFcIdx"); }
        }
        public int UserEqTrebleGainIdx      
        {
            get { return GetGainIdxForTag(11); }
            set { SetGainIdxForTag(value, 11); NotifyPropertyChanged("UserEqTrebleGainIdx"); }

        }
        public int UserEqTrebleQIdx 
        {
            get { return GetQIdxForTag(11); }
            set { SetQIdxForTag(value, 11); NotifyPropertyChanged("UserEqTrebleQIdx"); }
        }

        #endregion

        #region DPS Hear

        /// <summary>
        /// Kept as an int, not a bool, so any integer the caller sets is stored and reported as is.
        /// </summary>
        public int DpsHearEnabled
        {
            get { return fDpsHearEnabled; }
            set { fDpsHearEnabled = value; NotifyPropertyChanged("DpsHearEnabled");}
        }

        #endregion

        #region Bypass State

        /// <summary>
        /// Plain flag with notification.
        /// </summary>
        public bool UserEqBypass
        {
            get { return fUserEqBypass; }
            set { fUserEqBypass = value; NotifyPropertyChanged("UserEqBypass");}
        }

        /// <summary>
        /// Exported as the stereowiden.bypass flag in BgvaVer2String, and as a 1 or 0 word at the
        /// end of the widener block in Melvibex4Pt1ParamString.
        /// </summary>
        public bool UserStereoWideBypass
        {
            get { return fUserStereoWideBypass; }
            set { fUserStereoWideBypass = value; NotifyPropertyChanged("UserStereoWideBypass"); }
        }

        #endregion

        #region Headphone Virtualizer

        public bool HeadphonesBypass
        {
            get { return fHeadphonesBypass; }
            set { fHeadphonesBypass = value; NotifyPropertyChanged("HeadphonesBypass"); }
        }

        public int HeadphonesMode
        {
            get { return fHeadphonesMode; }
            set { fHeadphonesMode = value; NotifyPropertyChanged("HeadphonesMode"); }
        }

        /// <summary>
        /// Delay given as a whole number of samples.
        /// </summary>
        public int HeadphonesDelaySamples
        {
            get { return fHeadphonesDelaySamples; }
            set { fHeadphonesDelaySamples = value; NotifyPropertyChanged("HeadphonesDelaySamples"); }
        }

        /// <summary>
        /// Kept in dB, with no linear view in this file.
        /// </summary>
        public float HeadphonesSideGainDb
        {
            get { return fHeadphonesSideGainDb; }
            set { fHeadphonesSideGainDb = value; NotifyPropertyChanged("HeadphonesSideGainDb"); }
        }

        #endregion

        #region Pitch Shift

        public bool PitchShiftBypass
        {
            get { return fPitchShiftBypass; }
            set { fPitchShiftBypass = value; NotifyPropertyChanged("PitchShiftBypass"); }
        }

        /// <summary>
        /// Read-only ratio 2^(semitones/12): 12 gives 2.0, -12 gives 0.5, 7 gives about 1.498, and
        /// 0 gives 1.0. It has no event of its own; a change arrives as PitchShiftSemitones.
        /// </summary>
        public float PitchShift
        {
            get { return (float) Math.Pow(2, PitchShiftSemitones / 12.0); }
        }

        public int PitchShiftSemitones
        {
            get { return fPitchShiftSemitones; }
            set { fPitchShiftSemitones = value; NotifyPropertyChanged("PitchShiftSemitones"); }
        }

        public int PitchShiftMode
        {
            get { return fPitchShiftMode; }
            set { fPitchShiftMode = value; NotifyPropertyChanged("PitchShiftMode");}
        }

        public int PitchShiftQuality
        {
            get { return fPitchShiftQuality; }
            set { fPitchShiftQuality = value; NotifyPropertyChanged("PitchShiftQuality");}
        }

        #endregion

        #region Noise Gate

        public bool NoiseGateBypass
        {
            get { return fNoiseGateBypass; }
            set { fNoiseGateBypass = value; NotifyPropertyChanged("NoiseGateBypass"); }
        }

        /// <summary>
        /// Index behind NoiseGateReleaseScalar; the scalar depends on both this index and the
        /// current sample rate.
        /// </summary>
        public int NoiseGateReleaseIdx
        {
            get { return fNoiseGateReleaseIdx; }
            set { fNoiseGateReleaseIdx = value; NotifyPropertyChanged("NoiseGateReleaseIdx"); }
        }
        /// <summary>
        /// The getter evaluates exp(-400 / ((1 + idx) × fs)). With idx 9 and fs 48000 that is
        /// exp(-400/480000), about 0.99917. The setter solves for (1 + idx), subtracts 0.5 and
        /// truncates, which lands on the nearest whole value minus one: 10.0 gives 9, and 10.6
        /// gives 10. Both directions read GlobalState.Instance.SampleRate at call time, so the same
        /// index yields a different scalar after the rate changes.
        /// </summary>
        public float NoiseGateReleaseScalar             // exp(-400 / ((1 + <release_idx>) * sample_rate))
        {
            get { return (float)Math.Exp(-400.0f / ((1.0f + NoiseGateReleaseIdx) * GlobalState.Instance.SampleRate)); }
            set { NoiseGateReleaseIdx = (int) ((-400.0 / (Math.Log(value) * GlobalState.Instance.SampleRate)) - 0.5); }
        }

        public int NoiseGateHoldIdx
        {
            get { return fNoiseGateHoldIdx; }
            set { fNoiseGateHoldIdx = value; NotifyPropertyChanged("NoiseGateHoldIdx"); }
        }

        public int NoiseGateThreshIdx
        {
            get { return fNoiseGateThreshIdx; }
            set { fNoiseGateThreshIdx = value; NotifyPropertyChanged("NoiseGateThreshIdx"); }
        }
        /// <summary>
        /// Index 100 is 0 dB (scalar 1.0) and each index step is 1 dB, so index 80 gives 10^-1 =
        /// 0.1, which is -20 dB. The setter takes 20·log10 and adds 100, then truncates toward
        /// zero, so a value between steps falls to the lower index while the result stays positive.
        /// </summary>
        public float NoiseGateThreshScalar
        {
            get { return (float)Math.Pow(10, (0.05f * (NoiseGateThreshIdx - 100))); }           // linear scale equivalent
            set { NoiseGateThreshIdx = (int) (Math.Log10(value) * 20.0 + 100.0); }              // 0 dB + 100 dB offset
        }

        public int NoiseGateFloorIdx
        {
            get { return fNoiseGateFloorIdx; }
            set { fNoiseGateFloorIdx = value; NotifyPropertyChanged("NoiseGateFloorIdx"); }
        }
        /// <summary>
        /// Index 40 is 0 dB (1.0), and index 0 is -40 dB (0.01); index 20 gives 0.1. The setter
        /// inverts this with the same truncation as the threshold.
        /// </summary>
        public float NoiseGateFloorScalar
        {
            get { return (float) Math.Pow(10, (0.05f * (NoiseGateFloorIdx - 40)));  }           // linear scale equivalent
            set { NoiseGateFloorIdx = (int) (Math.Log10(value) * 20.0 + 40.0); }               // -40 dB + 40 dB offset
        }

        public int NoiseGateHysteresisIdx
        {
            get { return fNoiseGateHysteresisIdx; }
            set { fNoiseGateHysteresisIdx = value; NotifyPropertyChanged("NoiseGateHysteresisIdx"); }
        }
        /// <summary>
        /// The index is the dB value with no offset: index 0 gives 1.0, and index 6 gives about
        /// 1.995. The setter truncates 20·log10 of the value.
        /// </summary>
        public float NoiseGateHysteresisScalar
        {
            get { return (float) Math.Pow(10, (0.05f * NoiseGateHysteresisIdx)); }            // linear scale equivalent
            set { NoiseGateHysteresisIdx = (int) (Math.Log10(value) * 20.0); }                // 0 dB offset
        }

        #endregion

        #region Y Limiter

        public bool YLimiterEnabled
        {
            get { return fYLimiterEnabled; }
            set { fYLimiterEnabled = value; NotifyPropertyChanged("YLimiterEnabled"); }
        }

        /// <summary>
        /// The Y limiter keeps its threshold, ceiling and gain as dB floats, not indices. Each
        /// Float property converts them through DpsCoeffTables.DecibelToLinear on every read.
        /// </summary>
        public float YLimiterThreshDb
        {
            get { return fYLimiterThreshDb; }
            set { fYLimiterThreshDb = value; NotifyPropertyChanged("YLimiterThreshDb"); }
        }
        /// <summary>
        /// Same conversion as the other Y limiter Float views; it reads the property while the
        /// others read the field, and both hold the same value.
        /// </summary>
        public float YLimiterThreshFloat
        {
            get { return DpsCoeffTables.DecibelToLinear(YLimiterThreshDb); }
        }

        public float YLimiterCeilDb
        {
            get { return fYLimiterCeilDb; }
            set { fYLimiterCeilDb = value; NotifyPropertyChanged("YLimiterCeilDb"); }
        }
        public float YLimiterCeilFloat
        {
            get { return DpsCoeffTables.DecibelToLinear(fYLimiterCeilDb); }
        }

        public float YLimiterRelease
        {
            get { return fYLimiterRelease; }
            set { fYLimiterRelease = value; NotifyPropertyChanged("YLimiterRelease"); }
        }

        public float YLimiterGainDb
        {
            get { return fYLimiterGainDb; }
            set { fYLimiterGainDb = value; NotifyPropertyChanged("YLimiterGainDb"); }
        }
        public float YLimiterGainFloat
        {
            get { return DpsCoeffTables.DecibelToLinear(fYLimiterGainDb); }
        }

        public bool YLimiterSoftClipEnabled
        {
            get { return fYLimiterSoftClipEnabled; }
            set { fYLimiterSoftClipEnabled = value; NotifyPropertyChanged("YLimiterSoftClipEnabled"); }
        }

        #endregion

        #region W Limiter

        public bool WLimiterEnabled
        {
            get { return fWLimiterEnabled; }
            set { fWLimiterEnabled = value; NotifyPropertyChanged("WLimiterEnabled"); }
        }

        /// <summary>
        /// The threshold is converted to linear only from this dB value. WLimiterThreshIdx is a
        /// separate field, and neither setter updates the other.
        /// </summary>
        public float WLimiterThreshDb
        {
            get { return fWLimiterThreshDb; }
            set { fWLimiterThreshDb = value; NotifyPropertyChanged("WLimiterThreshDb"); }
        }

        public float WLimiterThreshFloat
        {
            get { return DpsCoeffTables.DecibelToLinear(WLimiterThreshDb); }
        }

        /// <summary>
        /// Stored on its own; setting it leaves WLimiterThreshDb and WLimiterThreshFloat unchanged.
        /// </summary>
        public int WLimiterThreshIdx
        {
            get { return fWLimiterThreshIdx; }
            set { fWLimiterThreshIdx = value; NotifyPropertyChanged("WLimiterThreshIdx"); }
        }

        public float WLimiterCeilDb
        {
            get { return fWLimiterCeilDb; }
            set { fWLimiterCeilDb = value; NotifyPropertyChanged("WLimiterCeilDb"); }
        }
        public float WLimiterCeilFloat
        {
            get { return DpsCoeffTables.DecibelToLinear(fWLimiterCeilDb); }
        }

        /// <summary>
        /// Like the threshold index, this is independent of WLimiterCeilDb; WLimiterCeilFloat reads
        /// only the dB field.
        /// </summary>
        public int WLimiterCeilIdx
        {
            get { return fWLimiterCeilIdx; }
            set { fWLimiterCeilIdx = value; NotifyPropertyChanged("WLimiterCeilIdx"); }
        }

        public float WLimiterRelease
        {
            get { return fWLimiterRelease; }
            set { fWLimiterRelease = value; NotifyPropertyChanged("WLimiterRelease"); }
        }

        #endregion

        #region Karaoke

        /// <summary>
        /// Karaoke settings are plain stored values; this file does not use them in any of its
        /// builders.
        /// </summary>
        public bool KaraokeEnabled
        {
            get { return fKaraokeEnabled; }
            set { fKaraokeEnabled = value; NotifyPropertyChanged("KaraokeEnabled"); }
        }

        public bool KaraokeCombLPFEnabled
        {
            get { return fKaraokeCombLPFEnabled; }
            set { fKaraokeCombLPFEnabled = value; NotifyPropertyChanged("KaraokeCombLPFEnabled"); }
        }

        public bool KaraokeAllPassLPFEnabled
        {
            get { return fKaraokeAllPassLPFEnabled; }
            set { fKaraokeAllPassLPFEnabled = value; NotifyPropertyChanged("KaraokeAllPassLPFEnabled"); }
        }

        public int KaraokeCombGainIndex1
        {
            get { return fKaraokeCombGainIndex1; }
            set { fKaraokeCombGainIndex1 = value; NotifyPropertyChanged("KaraokeCombGainIndex1"); }
        }

        public int KaraokeCombGainIndex2
        {
            get { return fKaraokeCombGainIndex2; }
            set { fKaraokeCombGainIndex2 = value; NotifyPropertyChanged("KaraokeCombGainIndex2"); }
        }

        public int KaraokeCombGainIndex3
        {
            get { return fKaraokeCombGainIndex3; }
            set { fKaraokeCombGainIndex3 = value; NotifyPropertyChanged("KaraokeCombGainIndex3"); }
        }

        public int KaraokeCombGainIndex4
        {
            get { return fKaraokeCombGainIndex4; }
            set { fKaraokeCombGainIndex4 = value; NotifyPropertyChanged("KaraokeCombGainIndex4"); }
        }
        public int KaraokeDryGainIndex
        {
            get { return fKaraokeDryGainIndex; }
            set { fKaraokeDryGainIndex = value; NotifyPropertyChanged("KaraokeDryGainIndex"); }
        }

        public int KaraokeReverbGainIndex
        {
            get { return fKaraokeReverbGainIndex; }
            set { fKaraokeReverbGainIndex = value; NotifyPropertyChanged("KaraokeReverbGainIndex"); }
        }

        public int KaraokeEchoGainIndex
        {
            get { return fKaraokeEchoGainIndex; }
            set { fKaraokeEchoGainIndex = value; NotifyPropertyChanged("KaraokeEchoGainIndex"); }
        }

        /// <summary>
        /// The backing field is fKaraokeEchoDelayLength, but the event uses the property name
        /// KaraokeEchoDelayLengthIndex, which is what bindings listen for.
        /// </summary>
        public int KaraokeEchoDelayLengthIndex
        {
            get { return fKaraokeEchoDelayLength; }
            set { fKaraokeEchoDelayLength = value; NotifyPropertyChanged("KaraokeEchoDelayLengthIndex"); }
        }

        /// <summary>
        /// Same naming split as the echo delay: field fKaraokeReverbDelayLength, event name
        /// KaraokeReverbDelayLengthIndex.
        /// </summary>
        public int KaraokeReverbDelayLengthIndex
        {
            get { return fKaraokeReverbDelayLength; }
            set { fKaraokeReverbDelayLength = value; NotifyPropertyChanged("KaraokeReverbDelayLengthIndex"); }
        }

        public int KaraokeFeedbackLPF
        {
            get { return fKaraokeFeedbackLPF; }
            set { fKaraokeFeedbackLPF = value; NotifyPropertyChanged("KaraokeFeedbackLPF"); }
        }

        #endregion

        #region Virtual Bass

        /// <summary>
        /// Virtual bass values are plain stored ints and a flag. BgvaStringFixed and BgvaVer2String
        /// export them through their own writers.
        /// </summary>
        public bool VirtualBassEnabled
        {
            get { return fVirtualBassEnabled; }
            set { fVirtualBassEnabled = value; NotifyPropertyChanged("VirtualBassEnabled"); }
        }

        public int VirtualBassRecLevel
        {
            get { return fVirtualBassRecLevel; }
            set { fVirtualBassRecLevel = value; NotifyPropertyChanged("VirtualBassRecLevel"); }
        }

        public int VirtualBassThresh
        {
            get { return fVirtualBassThresh; }
            set { fVirtualBassThresh = value; NotifyPropertyChanged("VirtualBassThresh"); }
        }

        public int VirtualBassLevelTarget
        {
            get { return fVirtualBassLevelTarget; }
            set { fVirtualBassLevelTarget = value; NotifyPropertyChanged("VirtualBassLevelTarget"); }
        }

        public int VirtualBassMaxBoost
        {
            get { return fVirtualBassMaxBoost; }
            set { fVirtualBassMaxBoost = value; NotifyPropertyChanged("VirtualBassMaxBoost"); }
        }

        public int VirtualBassResponseTime
        {
            get { return fVirtualBassResponseTime; }
            set { fVirtualBassResponseTime = value; NotifyPropertyChanged("VirtualBassResponseTime"); }
        }

        #endregion

        #region Resonant LPF

        /// <summary>
        /// Stored as a float but used as an array index after truncation: 12.7 reads FcArray[12]
        /// and FcStrings[12] alike.
        /// </summary>
        public float ResonantLpfFreqIdx
        {
            get { return fResonantLpfFreqIdx; }
            set { fResonantLpfFreqIdx = value; NotifyPropertyChanged("ResonantLpfFreqIdx"); }
        }

        public float ResonantLpfFreqVal
        {
            // Looks up the cutoff in DpsCoeffTables.FcArray; a negative index, or one past the
            // table, throws here and in ResonantLpfFreqStr.
            get { return DpsCoeffTables.FcArray[(int)fResonantLpfFreqIdx]; }
        }

        public string ResonantLpfFreqStr
        {
            // Appends " Hz" to the table string for the same truncated index.
            get { return FcStrings[(int)fResonantLpfFreqIdx] + " Hz"; }
        }

        public float ResonantLpfQIdx
        {
            get { return fResonantLpfQIdx; }
            set { fResonantLpfQIdx = value; NotifyPropertyChanged("ResonantLpfQIdx"); }
        }

        /// <summary>
        /// Q is the index divided by 10, so index 7 gives 0.7. The setter writes fResonantLpfQIdx
        /// directly, so unlike the index property it raises no PropertyChanged.
        /// </summary>
        public float ResonantLpfQVal
        {
            get { return fResonantLpfQIdx / 10.0f; }
            set { fResonantLpfQIdx = value * 10.0f; }
        }

        #endregion

        #region BGVA String Builder

        /// <summary>
        /// Builds the labelled text layout in a fixed section order: input gain, 3 compressors, 4
        /// shelves, the low-cut and 4 Linkwitz-Riley filters, 10 bells, output gain, bypass bands
        /// and the user EQ flag. Each helper gets its block, a label and false; BgvaStringFixed
        /// appends the same sections with true.
        /// </summary>
        public string BgvaString()
        {
            // section label string, alternating with data element

            String result = "";

            result += GainToString(fDpsBlock.global_input_gain, "globalInputGain", false);

            // structure and algorithm blocks appear to be subdivided by purpose: compressor, shelfFilter, linkwitz, bell...

            result += CompressorToString(fDpsBlock.compressor1, "compressor1", false);
            result += CompressorToString(fDpsBlock.compressor2, "compressor2", false);
            result += CompressorToString(fDpsBlock.compressor3, "compressor3", false);

            result += ShelfToString(fDpsBlock.shelfFilter1, "shelfFilter1", false);
            result += ShelfToString(fDpsBlock.shelfFilter2, "shelfFilter2", false);
            result += ShelfToString(fDpsBlock.shelfFilter3, "shelfFilter3", false);
            result += ShelfToString(fDpsBlock.shelfFilter4, "shelfFilter4", false);

            // low cut is a special case of a linkwitz...
            result += LinkwitzRileyToString(fDpsBlock.lowCutFilter, "lowCutFilter", false);

            result += LinkwitzRileyToString(fDpsBlock.LRFilter1, "LRFilter1", false);
            result += LinkwitzRileyToString(fDpsBlock.LRFilter2, "LRFilter2", false);
            result += LinkwitzRileyToString(fDpsBlock.LRFilter3, "LRFilter3", false);
            result += LinkwitzRileyToString(fDpsBlock.LRFilter4, "LRFilter4", false);

            result += BellFilterToString(fDpsBlock.bellFilter1, "bellFilter1", false);
            result += BellFilterToString(fDpsBlock.bellFilter2, "bellFilter2", false);
            result += BellFilterToString(fDpsBlock.bellFilter3, "bellFilter3", false);
            result += BellFilterToString(fDpsBlock.bellFilter4, "bellFilter4", false);
            result += BellFilterToString(fDpsBlock.bellFilter5, "bellFilter5", false);
            result += BellFilterToString(fDpsBlock.bellFilter6, "bellFilter6", false);
            result += BellFilterToString(fDpsBlock.bellFilter7, "bellFilter7", false);
            result += BellFilterToString(fDpsBlock.bellFilter8, "bellFilter8", false);
            result += BellFilterToString(fDpsBlock.bellFilter9, "bellFilter9", false);
            result += BellFilterToString(fDpsBlock.bellFilter10, "bellFilter10", false);

            result += GainToString(fDpsBlock.global_output_gain, "globalOutputGain", false);

            result += BypassBandsToString();

            // The position goes out as a boolean that is true only when UserEqPosition is 1; any
            // other value, 2 included, writes the same as 0.
            result += BypassToString(UserEqPosition == 1, "userEQPosition");

            return result;
        }

        /// <summary>
        /// Same section order as BgvaString, with true passed to each helper, followed by the noise
        /// gate and virtual bass sections.
        /// </summary>
        public string BgvaStringFixed()
        {
            String result = "";

            result += GainToString(fDpsBlock.global_input_gain, "globalInputGain", true);

            result += CompressorToString(fDpsBlock.compressor1, "compressor1", true);
            result += CompressorToString(fDpsBlock.compressor2, "compressor2", true);
            result += CompressorToString(fDpsBlock.compressor3, "compressor3", true);

            result += ShelfToString(fDpsBlock.shelfFilter1, "shelfFilter1", true);
            result += ShelfToString(fDpsBlock.shelfFilter2, "shelfFilter2", true);
            result += ShelfToString(fDpsBlock.shelfFilter3, "shelfFilter3", true);
            result += ShelfToString(fDpsBlock.shelfFilter4, "shelfFilter4", true);

            // low cut is a special case of a linkwitz...
            result += LinkwitzRileyToString(fDpsBlock.lowCutFilter, "lowCutFilter", true);

            result += LinkwitzRileyToString(fDpsBlock.LRFilter1, "LRFilter1", true);
            result += LinkwitzRileyToString(fDpsBlock.LRFilter2, "LRFilter2", true);
            result += LinkwitzRileyToString(fDpsBlock.LRFilter3, "LRFilter3", true);
            result += LinkwitzRileyToString(fDpsBlock.LRFilter4, "LRFilter4", true);

            result += BellFilterToString(fDpsBlock.bellFilter1, "bellFilter1", true);
            result += BellFilterToString(fDpsBlock.bellFilter2, "bellFilter2", true);
            result += BellFilterToString(fDpsBlock.bellFilter3, "bellFilter3", true);
            result += BellFilterToString(fDpsBlock.bellFilter4, "bellFilter4", true);
            result += BellFilterToString(fDpsBlock.bellFilter5, "bellFilter5", true);
            result += BellFilterToString(fDpsBlock.bellFilter6, "bellFilter6", true);
            result += BellFilterToString(fDpsBlock.bellFilter7, "bellFilter7", true);
            result += BellFilterToString(fDpsBlock.bellFilter8, "bellFilter8", true);
            result += BellFilterToString(fDpsBlock.bellFilter9, "bellFilter9", true);
            result += BellFilterToString(fDpsBlock.bellFilter10, "bellFilter10", true);

            result += GainToString(fDpsBlock.global_output_gain, "globalOutputGain", true);

            result += BypassBandsToString();

            result += BypassToString(UserEqPosition == 1, "userEQPosition");

            // NoiseGate and VirtualBass
            
            result += NoiseGateToStringFixed();
            // These two trailing sections are the only additions to BgvaString's layout, so
            // everything before them lines up section for section.
            result += VirtualBassToStringFixed();

            return result;
        }

        /// <summary>
        /// Writes the version 7 layout. A "version" header comes first, and most blocks are chosen
        /// by number through the Ver2 helpers instead of being passed as fields. After the shared
        /// EQ sections come the limiters, pitch shift, the stereo-widener blocks and gains, virtual
        /// bass, noise gate, headphones, the resonant LPF and three mode integers.
        /// </summary>
        public string BgvaVer2String()
        {
            // section label string, alternating with data element; 'version 7' layout

            String result = "";
            // The header pair must stay first, since it is the only part of this layout not found
            // in BgvaString.
            result += "version\n7\n";
            result += GainToString(fDpsBlock.global_input_gain, "globalInputGain", false);

            // structure and algorithm blocks appear to be subdivided by purpose: compressor, shelfFilter, linkwitz, bell...
            result += CompressorVer2ToString(1);
            result += CompressorVer2ToString(2);
            result += CompressorVer2ToString(3);

            result += ShelfVer2ToString(1);
            result += ShelfVer2ToString(2);
            result += ShelfVer2ToString(3);
            result += ShelfVer2ToString(4);

            // Index 0 sits where BgvaString writes lowCutFilter, and indices 1 to 4 follow in the
            // LRFilter1 to LRFilter4 positions.
            result += LinkwitzRileyVer2ToString(0);
            result += LinkwitzRileyVer2ToString(1);
            result += LinkwitzRileyVer2ToString(2);
            result += LinkwitzRileyVer2ToString(3);
            result += LinkwitzRileyVer2ToString(4);

            // Only bells 1 to 10 are written here. Melvibex4Pt1ParamString writes 12.
            result += BellFilterVer2ToString(1);
            result += BellFilterVer2ToString(2);
            result += BellFilterVer2ToString(3);
            result += BellFilterVer2ToString(4);
            result += BellFilterVer2ToString(5);
            result += BellFilterVer2ToString(6);
            result += BellFilterVer2ToString(7);
            result += BellFilterVer2ToString(8);
            result += BellFilterVer2ToString(9);
            result += BellFilterVer2ToString(10);
            result += GainToString(fDpsBlock.global_output_gain, "globalOutputGain", false);

            result += BypassBandsToString();

            // Unlike BgvaString, this writes the raw integer rather than an equals-1 flag.
            result += string.Format("{0}\n{1}\n", "userEQPosition", UserEqPosition);

            result += YLimiterToString();
            result += WLimiterToString();
            result += PitchShiftToString();

            // Compressor 4, shelves 5 and 6, and Linkwitz-Riley filters 5 and 6 are the same
            // indices that Melvibex4Pt1ParamString emits in its stereo-widener section.
            result += CompressorVer2ToString(4);

            result += ShelfVer2ToString(5);
            result += ShelfVer2ToString(6);

            result += LinkwitzRileyVer2ToString(5);
            result += LinkwitzRileyVer2ToString(6);

            // These four gains come straight from fStereoWidener, while Melvibex4Pt1ParamString
            // builds its widener gains from the *SwDb properties.
            result += GainToString(fStereoWidener.loGain, "stereowiden.loGain", false);
            result += GainToString(fStereoWidener.midGain, "stereowiden.midGain", false);
            result += GainToString(fStereoWidener.mGain, "stereowiden.mGain", false);
            result += GainToString(fStereoWidener.sGain, "stereowiden.sGain", false);

            // The flag is written after the four widener gains and before the virtual bass
            // section.
            result += BypassToString(UserStereoWideBypass, "stereowiden.bypass");

            result += VirtualBassToString();

            result += NoiseGateToString();
            result += HeadphoneToString();

            // One label line and then two value lines: Q with one decimal (index 7 gives "0.7"),
            // then the cutoff from FcArray in default formatting.
            result += string.Format("{0}\n{1:0.0}\n{2}\n", "resonantLPF", ResonantLpfQVal, ResonantLpfFreqVal);

            // Each mode is cast to int, so the file holds the numeric enum value, not its name.
            result += string.Format("{0}\n{1}\n", "signalFlowMode", (int)SignalFlowMode);
            result += string.Format("{0}\n{1}\n", "lorsarenAgcMode", (int)LorsarenAgcMode);
            result += string.Format("{0}\n{1}\n", "highAgcMode", (int)HighAgcMode);

            return result;
        }

        #endregion // BgvaString()

        #region Melvibex IP ParamString Builder

        /// <summary>
        /// Writes one lowercase hex word per line with at least eight digits. Gains go through
        /// DPS_Fixed with DPS_Q19, and the other blocks go through the Melvibex helpers. The main
        /// chain follows BgvaString's order, and a stereo-widener block from fStereoWidener follows
        /// it.
        /// </summary>
        public string MelvibexParamString()
        {
            String result = "";

            // Input gain is the first word; the "x8" format pads to eight digits but never cuts a
            // longer value.
            result += String.Format("{0:x8}\n", DPS_Fixed(fDpsBlock.global_input_gain, DPS_Q19));

            result += CompressorToMelvibex(fDpsBlock.compressor1);
            result += CompressorToMelvibex(fDpsBlock.compressor2);
            result += CompressorToMelvibex(fDpsBlock.compressor3);

            result += ShelfToMelvibex(fDpsBlock.shelfFilter1);
            result += ShelfToMelvibex(fDpsBlock.shelfFilter2);
            result += ShelfToMelvibex(fDpsBlock.shelfFilter3);
            result += ShelfToMelvibex(fDpsBlock.shelfFilter4);

            result += LinkwitzRileyToMelvibex(fDpsBlock.lowCutFilter);
            result += LinkwitzRileyToMelvibex(fDpsBlock.LRFilter1);
            result += LinkwitzRileyToMelvibex(fDpsBlock.LRFilter2);
            result += LinkwitzRileyToMelvibex(fDpsBlock.LRFilter3);
            result += LinkwitzRileyToMelvibex(fDpsBlock.LRFilter4);

            result += BellFilterToMelvibex(fDpsBlock.bellFilter1);
            result += BellFilterToMelvibex(fDpsBlock.bellFilter2);
            result += BellFilterToMelvibex(fDpsBlock.bellFilter3);
            result += BellFilterToMelvibex(fDpsBlock.bellFilter4);
            result += BellFilterToMelvibex(fDpsBlock.bellFilter5);
            result += BellFilterToMelvibex(fDpsBlock.bellFilter6);
            result += BellFilterToMelvibex(fDpsBlock.bellFilter7);
            result += BellFilterToMelvibex(fDpsBlock.bellFilter8);
            result += BellFilterToMelvibex(fDpsBlock.bellFilter9);
            result += BellFilterToMelvibex(fDpsBlock.bellFilter10);

            result += String.Format("{0:x8}\n", DPS_Fixed(fDpsBlock.global_output_gain, DPS_Q19));

            result += BypassBandsToMelvibex();
            // Raw position word: 1 is written as "00000001".
            result += String.Format("{0:x8}\n", UserEqPosition);

            // The widener section uses fStereoWidener's own compressor, its LO and HI shelves, and
            // its LO and HI crossovers, in that order.
            result += CompressorToMelvibex(fStereoWidener.compressor1);
            result += ShelfToMelvibex(fStereoWidener.shelfFilterLO);
            result += ShelfToMelvibex(fStereoWidener.shelfFilterHI);
            result += LinkwitzRileyToMelvibex(fStereoWidener.xover1LO);
            result += LinkwitzRileyToMelvibex(fStereoWidener.xover1HI);

            // The four widener gains use the same Q19 conversion as the global gains, read from
            // fStereoWidener fields.
            result += String.Format("{0:x8}\n", DPS_Fixed(fStereoWidener.loGain, DPS_Q19));
            result += String.Format("{0:x8}\n", DPS_Fixed(fStereoWidener.midGain, DPS_Q19));
            result += String.Format("{0:x8}\n", DPS_Fixed(fStereoWidener.mGain, DPS_Q19));
            result += String.Format("{0:x8}\n", DPS_Fixed(fStereoWidener.sGain, DPS_Q19));

            // note : bypass '1' and 'bypass2' flags
            result += String.Format("{0:x8}\n{0:x8}\n", 0x00);

            // The output ends with two zero words written from one argument, whatever the
            // widener's bypass state.
            return result;
        }

        // Returns a set of ascii hex representations with newline characters added...

        public string Melvibex4Pt1ParamString(bool includeStereoWide)
        {
            // Hex word list for the 4.1 table: words use "x6", which gives at least six digits.
            // Blocks are chosen by number, and 12 bells are written instead of 10.
            String result = "";

            // "x6" pads to six digits; a value that needs more digits is still written in full.
            result += String.Format("{0:x6}\n", DPS_Fixed(fDpsBlock.global_input_gain, DPS_Q19));

            result += CompressorToMelvibex4Pt1(1);
            result += CompressorToMelvibex4Pt1(2);
            result += CompressorToMelvibex4Pt1(3);

            result += ShelfToMelvibex4Pt1(1);
            result += ShelfToMelvibex4Pt1(2);
            result += ShelfToMelvibex4Pt1(3);
            result += ShelfToMelvibex4Pt1(4);

            // Index 0 takes the low-cut position and 1 to 4 follow, matching the order of the
            // other builders.
            result += LinkwitzRileyToMelvibex4Pt1(0);
            result += LinkwitzRileyToMelvibex4Pt1(1);
            result += LinkwitzRileyToMelvibex4Pt1(2);
            result += LinkwitzRileyToMelvibex4Pt1(3);
            result += LinkwitzRileyToMelvibex4Pt1(4);

            result += BellFilterToMelvibex4Pt1(1);
            result += BellFilterToMelvibex4Pt1(2);
            result += BellFilterToMelvibex4Pt1(3);
            result += BellFilterToMelvibex4Pt1(4);
            result += BellFilterToMelvibex4Pt1(5);
            result += BellFilterToMelvibex4Pt1(6);
            result += BellFilterToMelvibex4Pt1(7);
            result += BellFilterToMelvibex4Pt1(8);
            result += BellFilterToMelvibex4Pt1(9);
            result += BellFilterToMelvibex4Pt1(10);
            // Bells 11 and 12 appear only in this builder; BgvaVer2String stops at bell 10.
            result += BellFilterToMelvibex4Pt1(11);
            result += BellFilterToMelvibex4Pt1(12);

            result += String.Format("{0:x6}\n", DPS_Fixed(fDpsBlock.global_output_gain, DPS_Q19));

            // This table has its own bypass-band writer, separate from BypassBandsToMelvibex.
            result += BypassBandsToMelvibex4Pt1();
            // Raw position word; 1 is written as "000001".
            result += String.Format("{0:x6}\n", UserEqPosition);

            // When this is false, the output ends at the user EQ position word, and no widener
            // words are written at all.
            if (includeStereoWide)
            {
                // Compressor 4, shelves 5 and 6, and Linkwitz-Riley 5 and 6 are the same indices
                // BgvaVer2String writes in its widener part.
                result += CompressorToMelvibex4Pt1(4);
                result += ShelfToMelvibex4Pt1(5);
                result += ShelfToMelvibex4Pt1(6);
                result += LinkwitzRileyToMelvibex4Pt1(5);
                result += LinkwitzRileyToMelvibex4Pt1(6);

                // Each gain goes from its *SwDb property to linear and then to Q19 fixed point;
                // MidGainSwIdx 24, for example, enters as 0 dB.
                result += String.Format("{0:x6}\n", DPS_Fixed(DpsCoeffTables.DecibelToLinear(LoGainSwDb), DPS_Q19));
                result += String.Format("{0:x6}\n", DPS_Fixed(DpsCoeffTables.DecibelToLinear(MidGainSwDb), DPS_Q19));
                result += String.Format("{0:x6}\n", DPS_Fixed(DpsCoeffTables.DecibelToLinear(MGainSwDb), DPS_Q19));
                result += String.Format("{0:x6}\n", DPS_Fixed(DpsCoeffTables.DecibelToLinear(SGainSwDb), DPS_Q19));

                // This is a single word, 1 when the widener is bypassed and 0 otherwise, unlike
                // the two always-zero flag words in MelvibexParamString.
                result += String.Format("{0:x6}\n", UserStereoWideBypass ? 0x01 : 0x00);
            }

            // Without the widener block this returns 12 fewer lines than it does with it: 5 filter
            // blocks of varying size are left out, along with 4 gain words and the bypass word.
            return result;
        }

        #endregion
    }       // end class
}           // end namespace
