/*
 * Serializes the DPS parameter state in two forms: newline-separated lowercase hexadecimal text
 * for the coefficient registers, and string-keyed dictionaries of slider indices used to save and
 * restore settings. MelvibexCevaParamString builds the text by calling the per-block helpers in a
 * fixed order, so each value lands at the line position the receiving side reads it from. Each
 * helper returns whole lines, or an empty string for a block number it does not handle. The
 * snapshot methods read and write the same properties the text path later converts, so a restored
 * snapshot changes the next hex dump. Keys written by each snapshot method must match exactly the
 * keys its restore method reads.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Security.Cryptography;
using System.Windows.Forms.VisualStyles;

namespace WelraTia
{
    public partial class DpsParamData : INotifyPropertyChanged
    {

        /// <summary>
        /// Converts current DPS state to a hex format understandable by the SCX coefficient registers.
        /// </summary>
        public string MelvibexCevaParamString(bool includeStereoWide)
        {
            //Build a string of hex values to represent all the coefficients.
            string outString = "";

            // Global Input Gain
            outString += $"{DPS_Fixed(fDpsBlock.global_input_gain, DPS_Q27):x6}\n";

            // Dynamics blocks
            outString += CompressorToMelvibexCeva(1);
            outString += CompressorToMelvibexCeva(2);
            outString += CompressorToMelvibexCeva(3);

            // Shelving
            outString += ShelfToMelvibexCeva(1);
            // Each shelf adds three lines, so the four shelves take twelve lines in total,
            // directly after the eighteen compressor lines.
            outString += ShelfToMelvibexCeva(2);
            outString += ShelfToMelvibexCeva(3);
            outString += ShelfToMelvibexCeva(4);

            // Linkwitz-Riley
            outString += LinkwitzRileyToMelvibexCeva(0); // Input
            // Each Linkwitz-Riley block adds three lines. Block 0 is the input filter, and 1 to 4
            // are the two crossover pairs around the compressor bands.
            outString += LinkwitzRileyToMelvibexCeva(1);
            outString += LinkwitzRileyToMelvibexCeva(2);
            outString += LinkwitzRileyToMelvibexCeva(3);
            outString += LinkwitzRileyToMelvibexCeva(4);

            // Bell Filters - dsp_input_eq module.
            outString += BellFilterToMelvibexCeva(1);
            // Each bell filter adds four lines, so the twelve filters take 48 lines. The helper
            // turns these one-based numbers into zero-based tags.
            outString += BellFilterToMelvibexCeva(2);
            outString += BellFilterToMelvibexCeva(3);
            outString += BellFilterToMelvibexCeva(4);
            outString += BellFilterToMelvibexCeva(5);
            outString += BellFilterToMelvibexCeva(6);
            outString += BellFilterToMelvibexCeva(7);
            outString += BellFilterToMelvibexCeva(8);
            outString += BellFilterToMelvibexCeva(9);
            outString += BellFilterToMelvibexCeva(10);
            outString += BellFilterToMelvibexCeva(11);
            outString += BellFilterToMelvibexCeva(12);

            // Post-filter gain
            outString += $"{DPS_Fixed(fDpsBlock.global_output_gain, DPS_Q27):x6}\n";

            // AGC Bypass
            outString += BypassBandsToMelvibexCeva();

            // PEQ position
            outString += $"{UserEqPosition:x6}\n";

            // Stereo wide coefficients
            if (includeStereoWide)
            {
                // The stereo-wide values are appended only after the PEQ position line, so every
                // line before them sits at the same position whether or not they are included. The
                // section reuses the helpers with block numbers 4, 5, 6, 5 and 6, which read the
                // stereo-wide properties.
                outString += CompressorToMelvibexCeva(4);
                outString += ShelfToMelvibexCeva(5);
                outString += ShelfToMelvibexCeva(6);
                outString += LinkwitzRileyToMelvibexCeva(5);
                outString += LinkwitzRileyToMelvibexCeva(6);

                // Gain vars in linear scale
                outString += $"{DPS_Fixed(DpsCoeffTables.DecibelToLinear(LoGainSwDb), DPS_Q27):x6}\n";
                // Each of these gains goes through the same dB-to-linear-to-fixed path as the
                // global gains above, one line per gain, in the order low, mid, M, S.
                outString += $"{DPS_Fixed(DpsCoeffTables.DecibelToLinear(MidGainSwDb), DPS_Q27):x6}\n";
                outString += $"{DPS_Fixed(DpsCoeffTables.DecibelToLinear(MGainSwDb), DPS_Q27):x6}\n";
                outString += $"{DPS_Fixed(DpsCoeffTables.DecibelToLinear(SGainSwDb), DPS_Q27):x6}\n";
                // The bypass flag is written as 000001 when set and 000000 when clear.
                outString += $"{(UserStereoWideBypass ? 1 : 0):x6}\n";
            }

            // When includeStereoWide is false, the text ends at the PEQ position line.
            return outString;
        }

        /// <summary>
        /// Build an output that will bypass the AGC section based on the output mode.
        /// </summary>
        private string BypassBandsToMelvibexCeva()
        {
            string outString = "";
            // Three lines are always emitted for a handled mode, one per band selector. The value
            // patterns are 0,1,0 for 2-band, 0,0,0 for 3-band, 1,0,0 for full-band and 0,1,1 for
            // low-only. There is no default case, so any other mode value returns an empty string
            // and the PEQ position line follows directly after the output gain.
            switch (OutputAgcMode)
            {
                case OutputAgcType.AgcType2Band:
                    // 2-band sets only the second of the three lines.
                    outString = $"{0:x6}\n{1:x6}\n{0:x6}\n";
                    break;
                case OutputAgcType.AgcType3Band:
                    outString = $"{0:x6}\n{0:x6}\n{0:x6}\n";
                    break;
                case OutputAgcType.AgcTypeFullBand:
                    // Full-band sets only the first line.
                    outString = $"{1:x6}\n{0:x6}\n{0:x6}\n";
                    break;
                case OutputAgcType.AgcTypeLowOnly:
                    // Low-only sets the second and third lines.
                    outString = $"{0:x6}\n{1:x6}\n{1:x6}\n";
                    break;
            }

            return outString;
        }

        /// <summary>
        /// Produces a single compressor block in ceva hex format.
        /// </summary>
        /// <param name="num">Number of this block.</param>
        private string CompressorToMelvibexCeva(int num)
        {
            string outString = "";
            // Each case writes six lines in the same order: attack index, release index times
            // five, makeup gain, threshold, ratio and a trailing zero. For example, a release
            // index of 4 becomes 20 and prints as 000014. The ratio is truncated by the int cast,
            // so 2.7 prints as 000002.
            switch (num)
            {
                case 1:
                    // The threshold is the only value scaled with DPS_Q31 and printed with eight
                    // digits. Every other value in the block uses six digits.
                    outString += $"{Attack1Idx:x6}\n" +
                    $"{Release1Idx * 5:x6}\n" +
                    $"{DPS_Fixed(DpsCoeffTables.DecibelToLinear(MakeupGain1Db), DPS_Q27):x6}\n" +
                    $"{DPS_Fixed(DpsCoeffTables.DecibelToLinear(Thresh1Db),DPS_Q31):x8}\n" +
                    $"{(int)Ratio1Val:x6}\n" +
                    $"{0:x6}\n";     //Ceva mode
                    break;
                case 2:
                    outString += $"{Attack2Idx:x6}\n" +
                    $"{Release2Idx * 5:x6}\n" +
                    $"{DPS_Fixed(DpsCoeffTables.DecibelToLinear(MakeupGain2Db), DPS_Q27):x6}\n" +
                    $"{DPS_Fixed(DpsCoeffTables.DecibelToLinear(Thresh2Db),DPS_Q31):x8}\n" +
                    $"{(int)Ratio2Val:x6}\n" +
                    $"{0:x6}\n";
                    break;
                case 3:
                    outString += $"{Attack3Idx:x6}\n" +
                    $"{Release3Idx * 5:x6}\n" +
                    $"{DPS_Fixed(DpsCoeffTables.DecibelToLinear(MakeupGain3Db), DPS_Q27):x6}\n" +
                    $"{DPS_Fixed(DpsCoeffTables.DecibelToLinear(Thresh3Db), DPS_Q31):x8}\n" +
                    $"{(int)Ratio3Val:x6}\n" +
                    $"{0:x6}\n";
                    break;
                // Stereo Wide
                case 4:
                    // Block 4 reads the stereo-wide properties. Its makeup gain and threshold come
                    // from the properties ending in DbVal rather than Db.
                    outString += $"{AttackSwIdx:x6}\n" +
                    $"{ReleaseSwIdx * 5:x6}\n" +
                    $"{DPS_Fixed(DpsCoeffTables.DecibelToLinear(MakeupGainSwDbVal), DPS_Q27):x6}\n" +
                    $"{DPS_Fixed(DpsCoeffTables.DecibelToLinear(ThreshSwDbVal), DPS_Q31):x8}\n" +
                    $"{(int)RatioSwVal:x6}\n" +
                    $"{0:x6}\n";
                    break;
            }

            // A number outside 1 to 4 matches no case, and the method returns an empty string.
            return outString;
        }

        /// <summary>
        /// Produces a single shelf block in ceva hex format.
        /// </summary>
        /// <param name="num">Number of this block.</param>
        private string ShelfToMelvibexCeva(int num)
        {
            string outString = "";

            float db = (Sense1Idx / 100f) * 12f;

            // Each shelf writes three lines: gain, a flag and a zero. The gain index maps to dB as
            // (idx - 48) / 2 + 12, in half-dB steps, so index 48 gives 12 dB, index 24 gives 0 dB
            // and index 0 gives -12 dB. That dB value is then converted to linear and to fixed
            // point.
            switch (num)
            {
                // Low Shelf 1 (sense)
                case 1:
                    // The flag line is 1 for blocks 1, 3 and 5 and 0 for blocks 2, 4 and 6.
                    db = ((float)Shelf1GainIdx - 48) / 2f + 12f;
                    outString += $"{DPS_Fixed(DpsCoeffTables.DecibelToLinear(db), DPS_Q27):x6}\n" +
                    $"{1:x6}\n" +
                    $"{0:x6}\n";
                    break;
                // Low Shelf 2 (Low)
                case 2:
                    db = ((float)Shelf2GainIdx - 48) / 2f + 12f;
                    outString += $"{DPS_Fixed(DpsCoeffTables.DecibelToLinear(db), DPS_Q27):x6}\n" +
                    $"{0:x6}\n" +
                    $"{0:x6}\n";
                    break;
                // High Shelf 1 (Mid)
                case 3:
                    db = ((float)Shelf3GainIdx - 48) / 2f + 12f;
                    outString += $"{DPS_Fixed(DpsCoeffTables.DecibelToLinear(db), DPS_Q27):x6}\n" +      // Shelf gain
                    $"{1:x6}\n" +
                    $"{0:x6}\n";
                    break;
                // High Shelf 2 (High)
                case 4:
                    db = ((float)Shelf4GainIdx - 48) / 2f + 12f;
                    outString += $"{DPS_Fixed(DpsCoeffTables.DecibelToLinear(db), DPS_Q27):x6}\n" +
                    $"{0:x6}\n" +
                    $"{0:x6}\n";
                    break;
                // Stereo Wide
                case 5:
                    // Blocks 5 and 6 use the same index-to-dB formula, applied to the stereo-wide
                    // low and high shelf indices.
                    db = ((float)ShelfSwLoGainIdx - 48) / 2f + 12f;
                    outString += $"{DPS_Fixed(DpsCoeffTables.DecibelToLinear(db), DPS_Q27):x6}\n" +      // Shelf gain
                    $"{1:x6}\n" +
                    $"{0:x6}\n";
                    break;
                case 6:
                    db = ((float)ShelfSwHiGainIdx - 48) / 2f + 12f;
                    outString += $"{DPS_Fixed(DpsCoeffTables.DecibelToLinear(db), DPS_Q27):x6}\n" +      // Shelf gain
                    $"{0:x6}\n" +
                    $"{0:x6}\n";
                    break;
            }

            // A number outside 1 to 6 returns an empty string.
            return outString;
        }

        /// <summary>
        /// Produces a Linkwitz-Riley coefficients block string in ceva hex format (3 values).
        /// </summary>
        /// <param name="num">Filter number LR_(num).</param>
        private string LinkwitzRileyToMelvibexCeva(int num)
        {
            string outString = "";

            // Each block writes three lines: the cutoff in Hz truncated to an int, the filter-type
            // flag and a bypass flag. For example, 120.7 Hz becomes 120 and prints as 000078.
            switch (num)
            {
                // Only the input filter takes its bypass line from state. Every other block writes
                // 0 there.
                case 0:
                    outString += $"{(int)InputFcHz:x6}\n" +
                    $"{0:x6}\n" +   // High-pass
                    $"{(InputFcBypass ? 1 : 0):x6}\n";
                    break;
                case 1:
                    // Blocks 1 and 4 share CompLoFcHz, and blocks 2 and 3 share CompHiFcHz. Each
                    // pair therefore gives a low-pass and a high-pass at the same cutoff. Blocks 5
                    // and 6 form the same kind of pair at XOverSwHz.
                    outString += $"{(int)CompLoFcHz:x6}\n" +  // fc
                    $"{1:x6}\n" +   // Low Pass
                    $"{0:x6}\n";
                    break;
                case 2:
                    outString += $"{(int)CompHiFcHz:x6}\n" +  // fc
                    $"{0:x6}\n" +   // High-pass
                    $"{0:x6}\n";
                    break;
                case 3:
                    outString += $"{(int)CompHiFcHz:x6}\n" +  // fc
                    $"{1:x6}\n" +   // Low Pass
                    $"{0:x6}\n";
                    break;
                case 4:
                    outString += $"{(int)CompLoFcHz:x6}\n" +  // fc
                    $"{0:x6}\n" +   // High-pass
                    $"{0:x6}\n";
                    break;
                // Stereo Wide
                case 5:
                    outString += $"{(int)XOverSwHz:x6}\n" +  // fc
                    $"{1:x6}\n" +   // Low Pass
                    $"{0:x6}\n";
                    break;
                case 6:
                    outString += $"{(int)XOverSwHz:x6}\n" +  // fc
                    $"{0:x6}\n" +   // High-pass
                    $"{0:x6}\n";
                    break;
            }

            // An unhandled number returns an empty string.
            return outString;
        }

        /// <summary>
        /// Produces a Bell filter coefficients block string in ceva hex format (4 values).
        /// </summary>
        /// <param name="num">Filter number PEQ_(num), 1 to 12.</param>
        private string BellFilterToMelvibexCeva(int num)
        {
            string outString = "";

            // num - 1 turns the one-based filter number into the zero-based tag the getters take,
            // so filter 1 reads tag 0. The four lines are gain (dB to linear to fixed), cutoff
            // truncated to an int, Q through DPS_Fixed with the same scale as the gain, and bypass
            // as 1 or 0.
            outString += $"{DPS_Fixed(DpsCoeffTables.DecibelToLinear(GetGainDbForTag(num - 1)), DPS_Q27):x6}\n" + // DB Gain
            $"{(int)GetFcHzForTag(num - 1):x6}\n" + // Fc
            $"{DPS_Fixed(GetQValForTag(num - 1), DPS_Q27):x6}\n" + // Q Value
            $"{(GetBypassForTag(num - 1) ? 1 : 0):x6}\n";// Bypass

            return outString;
        }

        /// <summary>
        /// Take a snapshot of the current state of the App.
        /// The snapshot is returned as a dictionary.  Used to save/load states.
        /// </summary>
        public Dictionary<string, object> SnapshotOfCurState()
        {
            // Values go into the dictionary boxed. SetCurStateFromSnapshot unboxes each one with
            // an exact cast, so a value stored here as an int must be read back as an int, a float
            // as a float, and so on.
            Dictionary<string, object> dict = new Dictionary<string, object>();
            // Collect the bell filter arrays
            int[] Garr2 = new int[10];
            int[] Qarr2 = new int[10];
            int[] Farr2 = new int[10];
            bool[] bypassarr2 = new bool[10];

            // Tags 0 to 9 are copied into fresh arrays as indices rather than dB or Hz values. On
            // restore, the arrays are read back by the same position.
            for (int i = 0; i < 10; i++)
            {
                Garr2[i] = GetGainIdxForTag(i);
                Farr2[i] = GetFcIdxForTag(i);
                Qarr2[i] = GetQIdxForTag(i);
                bypassarr2[i] = GetBypassForTag(i);
            }

            // Output Type
            dict["OutputAgcMode"] = OutputAgcMode;
            // DPS controls
            dict["inputGainSliderKey"] = InputGainIdx;
            // Stored under the older slider key names. The restore method must use the identical
            // strings.
            dict["preqFcKey"] = InputFcIdx;
            dict["preqFcBypassKey"] = InputFcBypass;
            dict["outputGainSliderKey"] = OutputGainIdx;
            dict["sense1SliderKey"] = Sense1Idx;
            dict["shelf1GainSliderKey"] = Shelf1GainIdx;
            dict["shelf2GainSliderKey"] = Shelf2GainIdx;
            dict["shelf3GainSliderKey"] = Shelf3GainIdx;
            dict["shelf4GainSliderKey"] = Shelf4GainIdx;
            dict["thresh1SliderKey"] = Thresh1Idx;
            dict["thresh2SliderKey"] = Thresh2Idx;
            dict["thresh3SliderKey"] = Thresh3Idx;
            dict["ratio1SliderKey"] = Ratio1Idx;
            dict["ratio2SliderKey"] = Ratio2Idx;
            dict["ratio3SliderKey"] = Ratio3Idx;
            dict["attack1SliderKey"] = Attack1Idx;
            dict["attack2SliderKey"] = Attack2Idx;
            dict["attack3SliderKey"] = Attack3Idx;
            dict["release1SliderKey"] = Release1Idx;
            dict["release2SliderKey"] = Release2Idx;
            dict["release3SliderKey"] = Release3Idx;
            dict["makeupGain1SliderKey"] = MakeupGain1Idx;
            dict["makeupGain2SliderKey"] = MakeupGain2Idx;
            dict["makeupGain3SliderKey"] = MakeupGain3Idx;
            dict["compLoFcSliderKey"] = CompLoFcIdx;
            dict["compHiFcSliderKey"] = CompHiFcIdx;
            dict["GArrayKey"] = Garr2;
            dict["QArrayKey"] = Qarr2;
            dict["FcArrayKey"] = Farr2;
            dict["BypassArrayKey"] = bypassarr2;
            // User block controls
            dict["UserGainIdx"] = UserGainIdx;
            dict["UserStereoWideBypass"] = UserStereoWideBypass;
            dict["UserEqPosition"] = UserEqPosition;
            dict["UserEqBassFcIdx"] = UserEqBassFcIdx;
            dict["UserEqBassGainIdx"] = UserEqBassGainIdx;
            dict["UserEqBassQIdx"] = UserEqBassQIdx;
            dict["UserEqTrebleFcIdx"] = UserEqTrebleFcIdx;
            dict["UserEqTrebleGainIdx"] = UserEqTrebleGainIdx;
            dict["UserEqTrebleQIdx"] = UserEqTrebleQIdx;
            dict["UserEqBypass"] = UserEqBypass;
            // DPS Hear Enhancement
            dict["DpsHearEnabled"] = DpsHearEnabled;
            // User Noise Gate
            dict["NoiseGateReleaseIdx"] = NoiseGateReleaseIdx;
            dict["NoiseGateHysteresisIdx"] = NoiseGateHysteresisIdx;
            dict["NoiseGateFloorIdx"] = NoiseGateFloorIdx;
            dict["NoiseGateHoldIdx"] = NoiseGateHoldIdx;
            dict["NoiseGateThreshIdx"] = NoiseGateThreshIdx;
            // User Y-Limiter
            dict["YLimiterEnabled"] = YLimiterEnabled;
            dict["YLimiterThreshDb"] = YLimiterThreshDb;        
            dict["YLimiterCeilDb"] = YLimiterCeilDb;            
            dict["YLimiterGainDb"] = YLimiterGainDb;            
            dict["YLimiterRelease"] = YLimiterRelease;          
            dict["YLimiterSoftClipEnabled"] = YLimiterSoftClipEnabled;
            // User W-Limiter
            dict["WLimiterEnabled"] = WLimiterEnabled;
            dict["WLimiterThreshDb"] = WLimiterThreshDb;
            dict["WLimiterCeilDb"] = WLimiterCeilDb;
            // The stored value is twice the property and is halved again on restore. For example,
            // 1.5 is saved as 3.0 and restored as 1.5, so any other reader of this key sees the
            // doubled number.
            dict["WLimiterRelease"] = WLimiterRelease * 2f; // 2 bits for index
            dict["WLimiterThreshIdx"] = WLimiterThreshIdx;
            dict["WLimiterCeilIdx"] = WLimiterCeilIdx;

            // User Headphones
            dict["HeadphonesMode"] = HeadphonesMode;
            dict["HeadphonesDelaySamples"] = HeadphonesDelaySamples;
            dict["HeadphonesSideGainDb"] = HeadphonesSideGainDb;
            dict["HeadphonesBypass"] = HeadphonesBypass;
            dict["PitchShiftSemitones"] = PitchShiftSemitones;
            dict["PitchShiftMode"] = PitchShiftMode;
            dict["PitchShiftQuality"] = PitchShiftQuality;
            dict["PitchShiftBypass"] = PitchShiftBypass;
            // User Mixer
            for (int i = 0; i < 8; i++)
            {
                // Eight pre-mixer columns are stored under PreMixColumn0 to PreMixColumn7. The
                // restore builds the same names by string concatenation.
                var arr = DevicesMgr.GetPreMixerPercents(i);
                dict[$"PreMixColumn{i}"] = arr;
            }
            for (int i = 0; i < 8; i++)
            {
                var arr = DevicesMgr.GetPostMixerPercents(i);
                dict[$"PostMixColumn{i}"] = arr;
            }
            for (int i = 0; i < 8; i++)
            {
                // Each delay is later unboxed as a float, so the restore only succeeds if GetDelay
                // returns a float.
                var delay = DevicesMgr.GetDelay(i);
                dict[$"Delay{i}"] = delay;
            }
            // User Karaoke
            dict["KaraokeEnabled"] = KaraokeEnabled;
            dict["KaraokeAllPassLPFEnabled"] = KaraokeAllPassLPFEnabled;
            dict["KaraokeCombLPFEnabled"] = KaraokeCombLPFEnabled;
            dict["KaraokeCombGainIndex1"] = KaraokeCombGainIndex1;
            dict["KaraokeCombGainIndex2"] = KaraokeCombGainIndex2;
            dict["KaraokeCombGainIndex3"] = KaraokeCombGainIndex3;
            dict["KaraokeCombGainIndex4"] = KaraokeCombGainIndex4;
            dict["KaraokeFeedbackLPF"] = KaraokeFeedbackLPF;
            dict["KaraokeReverbDelayLengthIndex"] = KaraokeReverbDelayLengthIndex;
            dict["KaraokeEchoDelayLengthIndex"] = KaraokeEchoDelayLengthIndex;
            dict["KaraokeReverbGainIndex"] = KaraokeReverbGainIndex;
            dict["KaraokeEchoGainIndex"] = KaraokeEchoGainIndex;
            dict["KaraokeDryGainIndex"] = KaraokeDryGainIndex;
            // User Virtual Bass
            dict["VirtualBassEnabled"] = VirtualBassEnabled;
            dict["VirtualBassLevelTarget"] = VirtualBassLevelTarget;
            dict["VirtualBassMaxBoost"] = VirtualBassMaxBoost;
            dict["VirtualBassRecLevel"] = VirtualBassRecLevel;
            dict["VirtualBassResponseTime"] = VirtualBassResponseTime;
            dict["VirtualBassThresh"] = VirtualBassThresh;
            dict["NoiseGateBypass"] = NoiseGateBypass;
            dict["SignalFlowMode"] = SignalFlowMode;
            dict["ResonantLpfFreqIdx"] = ResonantLpfFreqIdx;
            dict["ResonantLpfQIdx"] = ResonantLpfQIdx;
            // AGC
            dict["LorsarenAgcMode"] = LorsarenAgcMode;
            dict["HighAgcMode"] = HighAgcMode;
            dict["Agc1ReleaseMode"] = Agc1ReleaseMode;
            dict["Agc1LogScale"] = Agc1LogScale;
            dict["Agc1LookAhead"] = Agc1LookAhead;
            dict["Agc2ReleaseMode"] = Agc2ReleaseMode;
            dict["Agc2LogScale"] = Agc2LogScale;
            dict["Agc2LookAhead"] = Agc2LookAhead;
            dict["Agc3ReleaseMode"] = Agc3ReleaseMode;
            dict["Agc3LogScale"] = Agc3LogScale;
            dict["Agc3LookAhead"] = Agc3LookAhead;
            dict["AgcSwReleaseMode"] = AgcSwReleaseMode;
            dict["AgcSwLogScale"] = AgcSwLogScale;
            dict["AgcSwLookAhead"] = AgcSwLookAhead;

            // The returned dictionary holds only the keys written above, which are exactly the
            // keys SetCurStateFromSnapshot reads.
            return dict;
        }

        /// <summary>
        /// Restore the state of the App using the passed in snapshot dictionary of state.
        /// </summary>
        public void SetCurStateFromSnapshot(Dictionary<string, object> dict)
        {
            // All assignments run in order inside one try block. The first missing key, wrong
            // boxed type or too-short array throws, which stops the restore. Properties set before
            // that point keep their new values, and the rest keep their old ones.
            try
            {
                // The flow mode goes first: while a 1.1 flow is still set, the parameter window
                // refuses the 2-band or full-band AGC of the state coming in, with a warning.
                SignalFlowMode = (SignalFlowModes)dict["SignalFlowMode"];
                // Output Type
                OutputAgcType Mode = (OutputAgcType) dict["OutputAgcMode"];
                // The "Low Only" mode boots with the 2 band setting.
                OutputAgcMode = (Mode == OutputAgcType.AgcTypeLowOnly) ? OutputAgcType.AgcType2Band : Mode;

                // DPS controls
                InputGainIdx = (int)dict["inputGainSliderKey"];
                InputFcBypass = (bool)dict["preqFcBypassKey"];
                InputFcIdx = (int)dict["preqFcKey"];
                OutputGainIdx = (int)dict["outputGainSliderKey"];
                Sense1Idx = (int)dict["sense1SliderKey"];
                Shelf1GainIdx = (int)dict["shelf1GainSliderKey"];
                Shelf2GainIdx = (int)dict["shelf2GainSliderKey"];
                Shelf3GainIdx = (int)dict["shelf3GainSliderKey"];
                Shelf4GainIdx = (int)dict["shelf4GainSliderKey"];
                Thresh1Idx = (int)dict["thresh1SliderKey"];
                Thresh2Idx = (int)dict["thresh2SliderKey"];
                Thresh3Idx = (int)dict["thresh3SliderKey"];
                Ratio1Idx = (int)dict["ratio1SliderKey"];
                Ratio2Idx = (int)dict["ratio2SliderKey"];
                Ratio3Idx = (int)dict["ratio3SliderKey"];
                Attack1Idx = (int)dict["attack1SliderKey"];
                Attack2Idx = (int)dict["attack2SliderKey"];
                Attack3Idx = (int)dict["attack3SliderKey"];
                Release1Idx = (int)dict["release1SliderKey"];
                Release2Idx = (int)dict["release2SliderKey"];
                Release3Idx = (int)dict["release3SliderKey"];
                MakeupGain1Idx = (int)dict["makeupGain1SliderKey"];
                MakeupGain2Idx = (int)dict["makeupGain2SliderKey"];
                MakeupGain3Idx = (int)dict["makeupGain3SliderKey"];
                CompLoFcIdx = (int)dict["compLoFcSliderKey"];
                CompHiFcIdx = (int)dict["compHiFcSliderKey"];
                // Both the bypass array and the index arrays below must hold at least ten
                // elements. Element i goes to tag i.
                bool[] bypass = (bool[])dict["BypassArrayKey"];
                for (int i = 0; i < 10; i++)
                {
                    SetBypassForTag(bypass[i],i);
                }

                int[] garr = (int[]) dict["GArrayKey"];
                int[] qarr = (int[]) dict["QArrayKey"];
                int[] farr = (int[]) dict["FcArrayKey"];

                // Element k of each array goes into the numbered properties with suffix k + 1. For
                // example, farr[0] becomes FcIdx1.
                FcIdx1 = farr[0];
                GainIdx1 = garr[0];
                QIdx1 = qarr[0];

                FcIdx2 = farr[1];
                GainIdx2 = garr[1];
                QIdx2 = qarr[1];

                FcIdx3 = farr[2];
                GainIdx3 = garr[2];
                QIdx3 = qarr[2];

                FcIdx4 = farr[3];
                GainIdx4 = garr[3];
                QIdx4 = qarr[3];

                FcIdx5 = farr[4];
                GainIdx5 = garr[4];
                QIdx5 = qarr[4];

                FcIdx6 = farr[5];
                GainIdx6 = garr[5];
                QIdx6 = qarr[5];

                FcIdx7 = farr[6];
                GainIdx7 = garr[6];
                QIdx7 = qarr[6];

                FcIdx8 = farr[7];
                GainIdx8 = garr[7];
                QIdx8 = qarr[7];

                FcIdx9 = farr[8];
                GainIdx9 = garr[8];
                QIdx9 = qarr[8];

                FcIdx10 = farr[9];
                GainIdx10 = garr[9];
                QIdx10 = qarr[9];

                // User block controls
                UserGainIdx = (int)dict["UserGainIdx"];
                UserStereoWideBypass = (bool)dict["UserStereoWideBypass"];
                UserEqPosition = (int)dict["UserEqPosition"];
                UserEqBassFcIdx = (int)dict["UserEqBassFcIdx"];
                UserEqBassGainIdx = (int)dict["UserEqBassGainIdx"];
                UserEqBassQIdx = (int)dict["UserEqBassQIdx"];
                UserEqTrebleFcIdx = (int)dict["UserEqTrebleFcIdx"];
                UserEqTrebleGainIdx = (int)dict["UserEqTrebleGainIdx"];
                UserEqTrebleQIdx = (int)dict["UserEqTrebleQIdx"];
                UserEqBypass = (bool)dict["UserEqBypass"];
                // DPS Hear Enhancement
                DpsHearEnabled = (int)dict["DpsHearEnabled"];
                // User Noise Gate
                NoiseGateReleaseIdx = (int)dict["NoiseGateReleaseIdx"];
                NoiseGateHysteresisIdx = (int)dict["NoiseGateHysteresisIdx"];
                NoiseGateFloorIdx = (int)dict["NoiseGateFloorIdx"];
                NoiseGateHoldIdx = (int)dict["NoiseGateHoldIdx"];
                NoiseGateThreshIdx = (int)dict["NoiseGateThreshIdx"];
                // User Y-Limiter
                YLimiterEnabled = (bool)dict["YLimiterEnabled"];
                YLimiterThreshDb = (float)dict["YLimiterThreshDb"];
                YLimiterCeilDb = (float)dict["YLimiterCeilDb"];
                YLimiterGainDb = (float)dict["YLimiterGainDb"];
                YLimiterRelease = (float)dict["YLimiterRelease"];
                YLimiterSoftClipEnabled = (bool)dict["YLimiterSoftClipEnabled"];
                // User W-Limiter
                WLimiterEnabled = (bool)dict["WLimiterEnabled"];
                WLimiterThreshDb = (float)dict["WLimiterThreshDb"];
                WLimiterCeilDb = (float)dict["WLimiterCeilDb"];
                WLimiterRelease = ((float)dict["WLimiterRelease"]) / 2f;    // 2 bits for index;
                WLimiterThreshIdx = (int)dict["WLimiterThreshIdx"];
                WLimiterCeilIdx = (int)dict["WLimiterCeilIdx"];
                // User Headphones
                HeadphonesMode = (int)dict["HeadphonesMode"];
                HeadphonesDelaySamples = (int)dict["HeadphonesDelaySamples"];
                HeadphonesSideGainDb = (float)dict["HeadphonesSideGainDb"];
                HeadphonesBypass = (bool)dict["HeadphonesBypass"];
                PitchShiftSemitones = (int)dict["PitchShiftSemitones"];
                PitchShiftMode = (int)dict["PitchShiftMode"];
                PitchShiftQuality = (int)dict["PitchShiftQuality"];
                PitchShiftBypass = (bool)dict["PitchShiftBypass"];
                // User Mixer
                for (int i = 0; i < 8; i++)
                {
                    // Each column is unboxed as a float array. The key built here must match the
                    // PostMixColumn and PreMixColumn names written by the snapshot.
                    DevicesMgr.SetPreMixerPercents(i,(float[])dict["PreMixColumn" + i]);
                }
                for (int i = 0; i < 8; i++)
                {
                    DevicesMgr.SetPostMixerPercents(i, (float[])dict["PostMixColumn" + i]);
                }   
                for (int i = 0; i < 8; i++)
                {
                    // This loop, like the two mixer loops above, covers eight entries, matching
                    // the eight entries the snapshot writes.
                    DevicesMgr.SetDelay(i, (float)dict["Delay" + i]);
                }
                // User Karaoke
                KaraokeEnabled = (bool)dict["KaraokeEnabled"];
                KaraokeAllPassLPFEnabled = (bool)dict["KaraokeAllPassLPFEnabled"];
                KaraokeCombLPFEnabled = (bool)dict["KaraokeCombLPFEnabled"];
                KaraokeCombGainIndex1 = (int)dict["KaraokeCombGainIndex1"];
                KaraokeCombGainIndex2 = (int)dict["KaraokeCombGainIndex2"];
                KaraokeCombGainIndex3 = (int)dict["KaraokeCombGainIndex3"];
                KaraokeCombGainIndex4 = (int)dict["KaraokeCombGainIndex4"];
                KaraokeFeedbackLPF = (int)dict["KaraokeFeedbackLPF"];
                KaraokeReverbDelayLengthIndex = (int)dict["KaraokeReverbDelayLengthIndex"];
                KaraokeEchoDelayLengthIndex = (int)dict["KaraokeEchoDelayLengthIndex"];
                KaraokeReverbGainIndex = (int)dict["KaraokeReverbGainIndex"];
                KaraokeEchoGainIndex = (int)dict["KaraokeEchoGainIndex"];
                KaraokeDryGainIndex = (int)dict["KaraokeDryGainIndex"];
                // User Virtual Bass
                VirtualBassEnabled = (bool)dict["VirtualBassEnabled"]; 
                VirtualBassLevelTarget = (int)dict["VirtualBassLevelTarget"]; 
                VirtualBassMaxBoost = (int)dict["VirtualBassMaxBoost"]; 
                VirtualBassRecLevel = (int)dict["VirtualBassRecLevel"]; 
                VirtualBassResponseTime = (int)dict["VirtualBassResponseTime"]; 
                VirtualBassThresh = (int)dict["VirtualBassThresh"];
                NoiseGateBypass = (bool)dict["NoiseGateBypass"];
                // Enum fields are unboxed to their own enum types and must be stored as those
                // types (SignalFlowMode is restored first, above).
                // These two indices are floats, unlike most other indices, and must be stored as
                // floats.
                ResonantLpfFreqIdx = (float)dict["ResonantLpfFreqIdx"];
                ResonantLpfQIdx = (float)dict["ResonantLpfQIdx"];
                // Each enum value is unboxed to its own enum type, the same type it was boxed as
                // in the snapshot.
                LorsarenAgcMode = (LorsarenAgcIo)dict["LorsarenAgcMode"];
                HighAgcMode = (HighAgcModes)dict["HighAgcMode"];
                Agc1ReleaseMode = (int)dict["Agc1ReleaseMode"];
                Agc1LogScale = (int)dict["Agc1LogScale"];
                Agc1LookAhead = (bool)dict["Agc1LookAhead"];
                Agc2ReleaseMode = (int)dict["Agc2ReleaseMode"];
                Agc2LogScale = (int)dict["Agc2LogScale"];
                Agc2LookAhead = (bool)dict["Agc2LookAhead"];
                Agc3ReleaseMode = (int)dict["Agc3ReleaseMode"];
                Agc3LogScale = (int)dict["Agc3LogScale"];
                Agc3LookAhead = (bool)dict["Agc3LookAhead"];
                AgcSwReleaseMode = (int)dict["AgcSwReleaseMode"];
                AgcSwLogScale = (int)dict["AgcSwLogScale"];
                AgcSwLookAhead = (bool)dict["AgcSwLookAhead"];
            }
            catch (Exception e)
            {
                // Only the exception message is written to the console. The caller gets no return
                // value or exception, so a partial restore looks the same to it as a complete one.
                Console.WriteLine("SetCurStateFromSnapshot: " + e.Message);
            }
        }

        /// <summary>
        /// Take a snapshot of the current state of the Stereo Wide block.
        /// </summary>
        public Dictionary<string, object> SwSnapshotOfCurState()
        {
            // Only stereo-wide slider indices are stored. These keys live in a separate dictionary
            // from the main snapshot, so names such as thresholdSliderKey cannot clash with the
            // main snapshot's keys.
            return new Dictionary<string, object>
            {
                ["shelfLOGainSliderKey"] = ShelfSwLoGainIdx,
                ["shelfHIGainSliderKey"] = ShelfSwHiGainIdx,
                ["thresholdSliderKey"] = ThreshSwIdx,
                ["ratioSliderKey"] = RatioSwIdx,
                ["attackSliderKey"] = AttackSwIdx,
                ["releaseSliderKey"] = ReleaseSwIdx,
                ["makeupGainSliderKey"] = MakeupGainSwIdx,
                ["xover1KnobKey"] = XOverSwIdx,
                ["loGainSliderKey"] = LoGainSwIdx,
                ["midGainSliderKey"] = MidGainSwIdx,
                ["mGainSliderKey"] = MGainSwIdx,
                ["sGainSliderKey"] = SGainSwIdx,
                ["senseSwSliderKey"] = SenseSwIdx
            };
        }

        /// <summary>
        /// Set the current state of the Stereo Wide block with a snapshot.
        /// </summary>
        public void SwSetCurStateFromSnapshot(Dictionary<string, object> dict)
        {
            // Assignments run in order, and any failure stops the restore at that key. The
            // exception is discarded with no message, so earlier properties stay updated and later
            // ones stay unchanged.
            try
            {
                ShelfSwLoGainIdx = (int)dict["shelfLOGainSliderKey"];
                ShelfSwHiGainIdx = (int)dict["shelfHIGainSliderKey"];
                ThreshSwIdx = (int)dict["thresholdSliderKey"];
                RatioSwIdx = (int)dict["ratioSliderKey"];
                AttackSwIdx = (int)dict["attackSliderKey"];
                ReleaseSwIdx = (int)dict["releaseSliderKey"];
                MakeupGainSwIdx = (int)dict["makeupGainSliderKey"];
                XOverSwIdx = (int)dict["xover1KnobKey"];
                LoGainSwIdx = (int)dict["loGainSliderKey"];
                MidGainSwIdx = (int)dict["midGainSliderKey"];
                MGainSwIdx = (int)dict["mGainSliderKey"];
                SGainSwIdx = (int)dict["sGainSliderKey"];
                SenseSwIdx = (int)dict["senseSwSliderKey"];
            }
            catch (Exception)
            {
            }
        }
    }
}
