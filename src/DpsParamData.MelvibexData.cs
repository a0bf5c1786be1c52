/*
 * Translates a flat queue of integers into the index-based settings of DpsParamData, with one
 * method per chip variant: SetCurrentStateFromMelvibex and SetCurrentStateFromMelvibexCeva. Both
 * read the same slot layout strictly in order. Gain, threshold and Q slots pass through
 * FixedToFloat, then LinearToDecibel, then a linear formula that gives a UI index; frequency and
 * ratio slots are looked up in DpsCoeffTables arrays; other slots are copied raw or discarded. The
 * variants differ in the fixed-point constants given to FixedToFloat and in how they round: the
 * first mostly uses Math.Round, the Ceva one mostly casts, which truncates. Each returns 0, or -1
 * once any exception stops the read.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace WelraTia
{
    public partial class DpsParamData : INotifyPropertyChanged
    {
        /// <summary>
        /// Consumes vals front to back, so the caller must enqueue values in exactly this slot
        /// order; every discarded Dequeue keeps later slots aligned. Properties are assigned as
        /// soon as each slot is read, so a failure partway leaves earlier properties updated and
        /// later ones unchanged. A null or short queue makes a call throw, which the catch turns
        /// into -1.
        /// </summary>
        public Int32 SetCurrentStateFromMelvibex(Queue<Int32> vals)
        {
            // Stays 0 unless the catch block runs.
            Int32 retval = 0;
            try
            {
                // The noise-gate slots at the head are stored as raw indices with no scaling or
                // lookup.
                NoiseGateReleaseIdx = vals.Dequeue();
                NoiseGateReleaseIdx = vals.Dequeue();
                NoiseGateThreshIdx = vals.Dequeue();
                NoiseGateFloorIdx = vals.Dequeue();
                NoiseGateHoldIdx = vals.Dequeue();
                NoiseGateHysteresisIdx = vals.Dequeue();
                // Maps decibels to an index with two steps per dB centred on 104 at 12 dB. For
                // example, a result of 12 dB gives (12-12)*2+104 = 104, and 0 dB gives 80.
                // Math.Round uses the default midpoint rule, which rounds halves to the even
                // integer.
                InputGainIdx = (Int32)Math.Round((DpsCoeffTables.LinearToDecibel(FixedToFloat(vals.Dequeue(), DPS_Q19)) - 12) * 2 + 104);
                // Each compressor band takes six slots: attack, release, makeup gain, threshold,
                // ratio and one discarded slot. The same pattern repeats for bands 2 and 3.
                Attack1Idx = vals.Dequeue();
                // Integer division truncates, so a raw 100 gives index 20 and a raw 7 gives 1.
                Release1Idx = vals.Dequeue() / 5;
                MakeupGain1Idx = (Int32)Math.Round((DpsCoeffTables.LinearToDecibel(FixedToFloat(vals.Dequeue(), DPS_Q19)) - 12) * 2 + 104);
                // Thresholds use DPS_Q23 and have no 12 dB offset: 0 dB gives index 104, and -20
                // dB gives -40+104 = 64.
                Thresh1Idx = (Int32)Math.Round((DpsCoeffTables.LinearToDecibel(FixedToFloat(vals.Dequeue(), DPS_Q23)) * 2 + 104));
                // The raw integer is turned into a float and must equal a ratioArray entry
                // exactly. When no entry matches, IndexOf returns -1 and Math.Max clamps the
                // result to 0.
                Ratio1Idx = Math.Max(0, Array.IndexOf(DpsCoeffTables.ratioArray, (float)vals.Dequeue()));
                // Unused slot, dequeued only so that band 2 starts at the right position.
                vals.Dequeue();
                Attack2Idx = vals.Dequeue();
                Release2Idx = vals.Dequeue() / 5;
                MakeupGain2Idx = (Int32)Math.Round((DpsCoeffTables.LinearToDecibel(FixedToFloat(vals.Dequeue(), DPS_Q19)) - 12) * 2 + 104);
                Thresh2Idx = (Int32)Math.Round((DpsCoeffTables.LinearToDecibel(FixedToFloat(vals.Dequeue(), DPS_Q23)) * 2 + 104));
                Ratio2Idx = Math.Max(0, Array.IndexOf(DpsCoeffTables.ratioArray, (float)vals.Dequeue()));
                vals.Dequeue();
                Attack3Idx = vals.Dequeue();
                Release3Idx = vals.Dequeue() / 5;
                MakeupGain3Idx = (Int32)Math.Round((DpsCoeffTables.LinearToDecibel(FixedToFloat(vals.Dequeue(), DPS_Q19)) - 12) * 2 + 104);
                Thresh3Idx = (Int32)Math.Round((DpsCoeffTables.LinearToDecibel(FixedToFloat(vals.Dequeue(), DPS_Q23)) * 2 + 104));
                Ratio3Idx = Math.Max(0, Array.IndexOf(DpsCoeffTables.ratioArray, (float)vals.Dequeue()));
                vals.Dequeue();

                // Shelf gains map -12 dB to 0, 0 dB to 24 and +12 dB to 48, at two steps per dB.
                Shelf1GainIdx = (Int32)Math.Round((DpsCoeffTables.LinearToDecibel(FixedToFloat(vals.Dequeue(), DPS_Q19)) + 12) * 2);
                // The two slots after each shelf gain are not used here.
                vals.Dequeue();
                vals.Dequeue();

                // this value for normal mode i.e. not DRC
                Single Shelf1Gain = DpsCoeffTables.LinearToDecibel(FixedToFloat(vals.Dequeue(), DPS_Q19));
                // One decoded gain feeds two settings. At 6 dB, Sense1Idx is round(600/12) = 50
                // and Shelf2GainIdx is round(18*2) = 36. At 0 dB both give 0 and 24.
                Sense1Idx = (Int32)Math.Round(Shelf1Gain * 100 / 12);
                Shelf2GainIdx = (Int32)Math.Round((Shelf1Gain + 12) * 2);

                vals.Dequeue();
                vals.Dequeue();

                // Same shelf mapping as Shelf1GainIdx, each gain followed by two discarded slots.
                Shelf3GainIdx = (Int32)Math.Round((DpsCoeffTables.LinearToDecibel(FixedToFloat(vals.Dequeue(), DPS_Q19)) + 12) * 2);
                vals.Dequeue();
                vals.Dequeue();
                Shelf4GainIdx = (Int32)Math.Round((DpsCoeffTables.LinearToDecibel(FixedToFloat(vals.Dequeue(), DPS_Q19)) + 12) * 2);
                vals.Dequeue();

                vals.Dequeue();
                // The raw value is divided by 20 in integer arithmetic and shifted down by one:
                // 100 gives 4, 20 gives 0, and anything below 20 gives -1.
                InputFcIdx = (vals.Dequeue() / 20) - 1;
                vals.Dequeue();

                // Only exactly 1 counts as bypassed; any other value, including 2, gives false.
                InputFcBypass = (vals.Dequeue() == 1);

                // Frequencies need an exact float match in FcArray. Unlike the ratio lookups, a
                // miss is not clamped and stores -1.
                CompLoFcIdx = Array.IndexOf(DpsCoeffTables.FcArray, (float)vals.Dequeue());
                vals.Dequeue();
                vals.Dequeue();
                CompHiFcIdx = Array.IndexOf(DpsCoeffTables.FcArray, (float)vals.Dequeue());
                vals.Dequeue();
                vals.Dequeue();

                CompHiFcIdx = Array.IndexOf(DpsCoeffTables.FcArray, (float)vals.Dequeue());
                vals.Dequeue();
                vals.Dequeue();
                CompLoFcIdx = Array.IndexOf(DpsCoeffTables.FcArray, (float)vals.Dequeue());

                vals.Dequeue();
                vals.Dequeue();

                // Each EQ band takes four slots: gain, frequency, Q and bypass flag. Gain maps 18
                // dB to 60 at two steps per dB, so 0 dB gives (0-18)*2+60 = 24. Bands 1 to 10 use
                // bypass tags 0 to 9.
                Int32 GainIdx = (Int32)Math.Round((DpsCoeffTables.LinearToDecibel(FixedToFloat(vals.Dequeue(), DPS_Q19)) - 18) * 2 + 60);
                GainIdx1 = GainIdx;
                Int32 FcIdx = Array.IndexOf(DpsCoeffTables.FcArray, (float)vals.Dequeue());
                FcIdx1 = FcIdx;

                // Q is read before the bypass slot but rounded after it, so the dequeue order
                // stays gain, Fc, Q, bypass.
                Single Q = FixedToFloat(vals.Dequeue(), DPS_Q19);
                var bypass = vals.Dequeue();
                // The tag passed to SetBypassForTag is the zero-based band number. It runs 0 to 9
                // for the ten bands, then 10 for bass and 11 for treble.
                SetBypassForTag(bypass == 1, 0);
                // Rounding to one decimal lets a value such as 0.707 become 0.7 so it can match a
                // QArray entry exactly. A value that rounds to no entry stores -1.
                Q = (Single)Math.Round((double)Q, 1);
                Int32 QIdx = Array.IndexOf(DpsCoeffTables.QArray, Q);
                QIdx1 = QIdx;

                // Bands 2 to 10 repeat the same four-slot decode, each writing its own GainIdxN,
                // FcIdxN and QIdxN.
                GainIdx = (Int32)Math.Round((DpsCoeffTables.LinearToDecibel(FixedToFloat(vals.Dequeue(), DPS_Q19)) - 18) * 2 + 60);
                GainIdx2 = GainIdx;

                FcIdx = Array.IndexOf(DpsCoeffTables.FcArray, (float)vals.Dequeue());
                FcIdx2 = FcIdx;

                Q = FixedToFloat(vals.Dequeue(), DPS_Q19);
                bypass = vals.Dequeue();
                SetBypassForTag(bypass == 1, 1);
                Q = (Single)Math.Round((double)Q, 1);
                QIdx = Array.IndexOf(DpsCoeffTables.QArray, Q);
                QIdx2 = QIdx;

                GainIdx = (Int32)Math.Round((DpsCoeffTables.LinearToDecibel(FixedToFloat(vals.Dequeue(), DPS_Q19)) - 18) * 2 + 60);
                GainIdx3 = GainIdx;

                FcIdx = Array.IndexOf(DpsCoeffTables.FcArray, (float)vals.Dequeue());
                FcIdx3 = FcIdx;

                Q = FixedToFloat(vals.Dequeue(), DPS_Q19);
                bypass = vals.Dequeue();
                SetBypassForTag(bypass == 1, 2);
                Q = (Single)Math.Round((double)Q, 1);
                QIdx = Array.IndexOf(DpsCoeffTables.QArray, Q);
                QIdx3 = QIdx;

                GainIdx = (Int32)Math.Round((DpsCoeffTables.LinearToDecibel(FixedToFloat(vals.Dequeue(), DPS_Q19)) - 18) * 2 + 60);
                GainIdx4 = GainIdx;

                FcIdx = Array.IndexOf(DpsCoeffTables.FcArray, (float)vals.Dequeue());
                FcIdx4 = FcIdx;

                Q = FixedToFloat(vals.Dequeue(), DPS_Q19);
                bypass = vals.Dequeue();
                SetBypassForTag(bypass == 1, 3);
                Q = (Single)Math.Round((double)Q, 1);
                QIdx = Array.IndexOf(DpsCoeffTables.QArray, Q);
                QIdx4 = QIdx;

                GainIdx = (Int32)Math.Round((DpsCoeffTables.LinearToDecibel(FixedToFloat(vals.Dequeue(), DPS_Q19)) - 18) * 2 + 60);
                GainIdx5 = GainIdx;

                FcIdx = Array.IndexOf(DpsCoeffTables.FcArray, (float)vals.Dequeue());
                FcIdx5 = FcIdx;

                Q = FixedToFloat(vals.Dequeue(), DPS_Q19);
                bypass = vals.Dequeue();
                SetBypassForTag(bypass == 1, 4);
                Q = (Single)Math.Round((double)Q, 1);
                QIdx = Array.IndexOf(DpsCoeffTables.QArray, Q);
                QIdx5 = QIdx;

                GainIdx = (Int32)Math.Round((DpsCoeffTables.LinearToDecibel(FixedToFloat(vals.Dequeue(), DPS_Q19)) - 18) * 2 + 60);
                GainIdx6 = GainIdx;

                FcIdx = Array.IndexOf(DpsCoeffTables.FcArray, (float)vals.Dequeue());
                FcIdx6 = FcIdx;

                Q = FixedToFloat(vals.Dequeue(), DPS_Q19);
                bypass = vals.Dequeue();
                SetBypassForTag(bypass == 1, 5);
                Q = (Single)Math.Round((double)Q, 1);
                QIdx = Array.IndexOf(DpsCoeffTables.QArray, Q);
                QIdx6 = QIdx;

                GainIdx = (Int32)Math.Round((DpsCoeffTables.LinearToDecibel(FixedToFloat(vals.Dequeue(), DPS_Q19)) - 18) * 2 + 60);
                GainIdx7 = GainIdx;

                FcIdx = Array.IndexOf(DpsCoeffTables.FcArray, (float)vals.Dequeue());
                FcIdx7 = FcIdx;

                Q = FixedToFloat(vals.Dequeue(), DPS_Q19);
                bypass = vals.Dequeue();
                SetBypassForTag(bypass == 1, 6);
                Q = (Single)Math.Round((double)Q, 1);
                QIdx = Array.IndexOf(DpsCoeffTables.QArray, Q);
                QIdx7 = QIdx;

                GainIdx = (Int32)Math.Round((DpsCoeffTables.LinearToDecibel(FixedToFloat(vals.Dequeue(), DPS_Q19)) - 18) * 2 + 60);
                GainIdx8 = GainIdx;

                FcIdx = Array.IndexOf(DpsCoeffTables.FcArray, (float)vals.Dequeue());
                FcIdx8 = FcIdx;

                Q = FixedToFloat(vals.Dequeue(), DPS_Q19);
                bypass = vals.Dequeue();
                SetBypassForTag(bypass == 1, 7);
                Q = (Single)Math.Round((double)Q, 1);
                QIdx = Array.IndexOf(DpsCoeffTables.QArray, Q);
                QIdx8 = QIdx;

                GainIdx = (Int32)Math.Round((DpsCoeffTables.LinearToDecibel(FixedToFloat(vals.Dequeue(), DPS_Q19)) - 18) * 2 + 60);
                GainIdx9 = GainIdx;

                FcIdx = Array.IndexOf(DpsCoeffTables.FcArray, (float)vals.Dequeue());
                FcIdx9 = FcIdx;

                Q = FixedToFloat(vals.Dequeue(), DPS_Q19);
                bypass = vals.Dequeue();
                SetBypassForTag(bypass == 1, 8);
                Q = (Single)Math.Round((double)Q, 1);
                QIdx = Array.IndexOf(DpsCoeffTables.QArray, Q);
                QIdx9 = QIdx;

                GainIdx = (Int32)Math.Round((DpsCoeffTables.LinearToDecibel(FixedToFloat(vals.Dequeue(), DPS_Q19)) - 18) * 2 + 60);
                GainIdx10 = GainIdx;

                FcIdx = Array.IndexOf(DpsCoeffTables.FcArray, (float)vals.Dequeue());
                FcIdx10 = FcIdx;

                Q = FixedToFloat(vals.Dequeue(), DPS_Q19);
                bypass = vals.Dequeue();
                SetBypassForTag(bypass == 1, 9);
                Q = (Single)Math.Round((double)Q, 1);
                QIdx = Array.IndexOf(DpsCoeffTables.QArray, Q);
                QIdx10 = QIdx;

                // The bass filter uses the same four-slot band layout and bypass tag 10.
                GainIdx = (Int32)Math.Round((DpsCoeffTables.LinearToDecibel(FixedToFloat(vals.Dequeue(), DPS_Q19)) - 18) * 2 + 60);
                UserEqBassGainIdx = GainIdx;

                FcIdx = Array.IndexOf(DpsCoeffTables.FcArray, (float)vals.Dequeue());
                UserEqBassFcIdx = FcIdx;

                Q = FixedToFloat(vals.Dequeue(), DPS_Q19);
                bypass = vals.Dequeue();
                SetBypassForTag(bypass == 1, 10);
                Q = (Single)Math.Round((double)Q, 1);
                QIdx = Array.IndexOf(DpsCoeffTables.QArray, Q);
                UserEqBassQIdx = QIdx;

                // The treble filter is the last EQ band, with bypass tag 11.
                GainIdx = (Int32)Math.Round((DpsCoeffTables.LinearToDecibel(FixedToFloat(vals.Dequeue(), DPS_Q19)) - 18) * 2 + 60);
                UserEqTrebleGainIdx = GainIdx;

                FcIdx = Array.IndexOf(DpsCoeffTables.FcArray, (float)vals.Dequeue());
                UserEqTrebleFcIdx = FcIdx;

                Q = FixedToFloat(vals.Dequeue(), DPS_Q19);
                bypass = vals.Dequeue();
                SetBypassForTag(bypass == 1, 11);
                Q = (Single)Math.Round((double)Q, 1);
                QIdx = Array.IndexOf(DpsCoeffTables.QArray, Q);
                UserEqTrebleQIdx = QIdx;

                // The output gain index is centred on 127 at 23.5 dB, two steps per dB: 23.5 dB
                // gives 127 and 0 dB gives 80.
                OutputGainIdx = (Int32)Math.Round((DpsCoeffTables.LinearToDecibel(FixedToFloat(vals.Dequeue(), DPS_Q19)) - 23.5) * 2 + 127);

                // Three flags are read unconditionally, so all three slots are always consumed
                // whatever mode results.
                var useFb = vals.Dequeue();
                var use2Bands = vals.Dequeue();
                var use3Bands = vals.Dequeue();
                // The checks are ordered. Full-band wins when its flag is 1. Otherwise both band
                // flags set to 1 give low-only, and use2Bands alone gives 2-band.
                if (1 == useFb)
                {
                    OutputAgcMode = OutputAgcType.AgcTypeFullBand;
                }
                else if (1 == use3Bands && 1 == use2Bands)
                {
                    OutputAgcMode = OutputAgcType.AgcTypeLowOnly;
                }
                else if (1 == use2Bands)
                {
                    OutputAgcMode = OutputAgcType.AgcType2Band;
                }
                else
                {
                    // Reached when neither useFb nor use2Bands is 1, which includes use3Bands
                    // alone and all flags clear.
                    OutputAgcMode = OutputAgcType.AgcType3Band;
                }

                // Stored raw, with no mapping.
                UserEqPosition = vals.Dequeue();
                // The tail below reads 23 slots. It runs only when more than 20 values remain;
                // otherwise the properties it sets keep their previous values.
                if (vals.Count > 20)
                {
                    AttackSwIdx = vals.Dequeue();
                    // Same integer division by 5 as the band release indices.
                    ReleaseSwIdx = vals.Dequeue() / 5;

                    // This offset is 104, the same as the other makeup gains, since Math.Round
                    // already rounds to the nearest index.
                    MakeupGainSwIdx = (Int32)Math.Round((DpsCoeffTables.LinearToDecibel(FixedToFloat(vals.Dequeue(), DPS_Q19)) - 12) * 2 + 104);
                    // Same threshold mapping as Thresh1Idx, with 0 dB at index 104.
                    ThreshSwIdx = (Int32)Math.Round(104 + DpsCoeffTables.LinearToDecibel(FixedToFloat(vals.Dequeue(), DPS_Q23)) * 2);
                    // An unmatched ratio clamps to 0, as in the three compressor bands.
                    RatioSwIdx = Math.Max(0, Array.IndexOf(DpsCoeffTables.ratioArray, (float)vals.Dequeue()));
                    vals.Dequeue();

                    // Same -12 dB to 0, +12 dB to 48 mapping as the other shelves.
                    ShelfSwLoGainIdx = (Int32)Math.Round((DpsCoeffTables.LinearToDecibel(FixedToFloat(vals.Dequeue(), DPS_Q19)) + 12) * 2);
                    vals.Dequeue();
                    vals.Dequeue();

                    // This index also drives SenseSwIdx below. An index of 36 gives (12*100)/24 =
                    // 50 in integer math, then 50.5, which truncates to 50.
                    ShelfSwHiGainIdx = (Int32)Math.Round((DpsCoeffTables.LinearToDecibel(FixedToFloat(vals.Dequeue(), DPS_Q19)) + 12) * 2);

                    // this is not a great way to do this but the DPS setting UI sets it this way also, so..
                    SenseSwIdx = (Int32)((ShelfSwHiGainIdx - 24) * 100 / 24 + 0.5f);

                    vals.Dequeue();
                    vals.Dequeue();

                    // The crossover frequency needs an exact FcArray match, and a miss stores -1.
                    XOverSwIdx = Array.IndexOf(DpsCoeffTables.FcArray, (float)vals.Dequeue());

                    // Five consecutive slots are skipped to reach the gain block.
                    vals.Dequeue();
                    vals.Dequeue();
                    vals.Dequeue();
                    vals.Dequeue();
                    vals.Dequeue();

                    // These four gains map 12 dB to index 48 at two steps per dB, so 0 dB gives 24
                    // and 18 dB gives 60.
                    LoGainSwIdx = (Int32)Math.Round((DpsCoeffTables.LinearToDecibel(FixedToFloat(vals.Dequeue(), DPS_Q19)) - 12) * 2 + 48);
                    MidGainSwIdx = (Int32)Math.Round((DpsCoeffTables.LinearToDecibel(FixedToFloat(vals.Dequeue(), DPS_Q19)) - 12) * 2 + 48);
                    MGainSwIdx = (Int32)Math.Round((DpsCoeffTables.LinearToDecibel(FixedToFloat(vals.Dequeue(), DPS_Q19)) - 12) * 2 + 48);
                    SGainSwIdx = (Int32)Math.Round((DpsCoeffTables.LinearToDecibel(FixedToFloat(vals.Dequeue(), DPS_Q19)) - 12) * 2 + 48);

                    // Only a raw value of 1 marks the stereo-wide stage as bypassed.
                    UserStereoWideBypass = vals.Dequeue() == 1;
                }
            }
            catch (Exception ex)
            {
                // The message goes to the console, and the caller learns of the failure only
                // through -1. Properties assigned before the exception keep their new values.
                Console.WriteLine(ex.Message);
                retval = -1;
            }
            return retval;
        }

        /// <summary>
        /// Reads the same slot layout as SetCurrentStateFromMelvibex, for the other chip variant.
        /// Gains and Q use DPS_Q27 and thresholds use DPS_Q31 in place of Q19 and Q23. It also
        /// returns 0 on success or -1 after a failure, and in that case fields may be only partly
        /// updated.
        /// </summary>
        public Int32 SetCurrentStateFromMelvibexCeva(Queue<Int32> vals)
        {
            // Stays 0 unless the catch block runs.
            Int32 retval = 0;
            try
            {
                NoiseGateReleaseIdx = vals.Dequeue();
                NoiseGateReleaseIdx = vals.Dequeue();
                NoiseGateThreshIdx = vals.Dequeue();
                NoiseGateFloorIdx = vals.Dequeue();
                NoiseGateHoldIdx = vals.Dequeue();
                NoiseGateHysteresisIdx = vals.Dequeue();
                // Unlike the first method, the bare cast truncates toward zero instead of
                // rounding. A result of 12.4 dB gives 104.8, which stores 104, where Math.Round
                // would give 105.
                InputGainIdx = (Int32)((DpsCoeffTables.LinearToDecibel(FixedToFloat(vals.Dequeue(), DPS_Q27)) - 12) * 2 + 104);
                Attack1Idx = vals.Dequeue();
                Release1Idx = vals.Dequeue() / 5;
                MakeupGain1Idx = (Int32)((DpsCoeffTables.LinearToDecibel(FixedToFloat(vals.Dequeue(), DPS_Q27)) - 12) * 2 + 104);
                // The threshold also truncates: -10.3 dB gives -20.6+104 = 83.4, which stores 83.
                Thresh1Idx = (Int32)((DpsCoeffTables.LinearToDecibel(FixedToFloat(vals.Dequeue(), DPS_Q31)) * 2 + 104));
                Ratio1Idx = Math.Max(0, Array.IndexOf(DpsCoeffTables.ratioArray, (float)vals.Dequeue()));
                vals.Dequeue();
                Attack2Idx = vals.Dequeue();
                Release2Idx = vals.Dequeue() / 5;
                MakeupGain2Idx = (Int32)((DpsCoeffTables.LinearToDecibel(FixedToFloat(vals.Dequeue(), DPS_Q27)) - 12) * 2 + 104);
                Thresh2Idx = (Int32)((DpsCoeffTables.LinearToDecibel(FixedToFloat(vals.Dequeue(), DPS_Q31)) * 2 + 104));
                Ratio2Idx = Math.Max(0, Array.IndexOf(DpsCoeffTables.ratioArray, (float)vals.Dequeue()));
                vals.Dequeue();
                Attack3Idx = vals.Dequeue();
                Release3Idx = vals.Dequeue() / 5;
                MakeupGain3Idx = (Int32)((DpsCoeffTables.LinearToDecibel(FixedToFloat(vals.Dequeue(), DPS_Q27)) - 12) * 2 + 104);
                Thresh3Idx = (Int32)((DpsCoeffTables.LinearToDecibel(FixedToFloat(vals.Dequeue(), DPS_Q31)) * 2 + 104));
                Ratio3Idx = Math.Max(0, Array.IndexOf(DpsCoeffTables.ratioArray, (float)vals.Dequeue()));
                vals.Dequeue();

                // Truncation toward zero means a gain slightly below -12 dB, such as -12.2 dB
                // giving -0.4, still stores 0 rather than -1.
                Shelf1GainIdx = (Int32)((DpsCoeffTables.LinearToDecibel(FixedToFloat(vals.Dequeue(), DPS_Q27)) + 12) * 2);
                vals.Dequeue();
                vals.Dequeue();

                // this value for normal mode i.e. not DRC
                Single Shelf1Gain = DpsCoeffTables.LinearToDecibel(FixedToFloat(vals.Dequeue(), DPS_Q27));
                // At 5.9 dB the sense index is 49.17, which truncates to 49. At -3 dB it is -25,
                // and the shelf index is (9*2) = 18.
                Sense1Idx = (Int32)((Shelf1Gain) * 100 / 12);
                Shelf2GainIdx = (Int32)((Shelf1Gain + 12) * 2);

                vals.Dequeue();
                vals.Dequeue();

                Shelf3GainIdx = (Int32)((DpsCoeffTables.LinearToDecibel(FixedToFloat(vals.Dequeue(), DPS_Q27)) + 12) * 2);
                vals.Dequeue();
                vals.Dequeue();
                Shelf4GainIdx = (Int32)((DpsCoeffTables.LinearToDecibel(FixedToFloat(vals.Dequeue(), DPS_Q27)) + 12) * 2);
                vals.Dequeue();

                vals.Dequeue();
                // Same integer mapping as the first method: 100 gives 4.
                InputFcIdx = (vals.Dequeue() / 20) - 1;
                vals.Dequeue();

                InputFcBypass = (vals.Dequeue() == 1);

                // Exact FcArray matches are required, and misses store -1.
                CompLoFcIdx = Array.IndexOf(DpsCoeffTables.FcArray, (float)vals.Dequeue());
                vals.Dequeue();
                vals.Dequeue();
                CompHiFcIdx = Array.IndexOf(DpsCoeffTables.FcArray, (float)vals.Dequeue());
                vals.Dequeue();
                vals.Dequeue();

                CompHiFcIdx = Array.IndexOf(DpsCoeffTables.FcArray, (float)vals.Dequeue());
                vals.Dequeue();
                vals.Dequeue();
                CompLoFcIdx = Array.IndexOf(DpsCoeffTables.FcArray, (float)vals.Dequeue());

                vals.Dequeue();
                vals.Dequeue();

                // The EQ gains here use Math.Round, unlike the truncating casts above, so both
                // methods give the same index for the same decibel value.
                Int32 GainIdx = (Int32)Math.Round((DpsCoeffTables.LinearToDecibel(FixedToFloat(vals.Dequeue(), DPS_Q27)) - 18) * 2 + 60);
                GainIdx1 = GainIdx;
                Int32 FcIdx = Array.IndexOf(DpsCoeffTables.FcArray, (float)vals.Dequeue());
                FcIdx1 = FcIdx;

                // the fb code just rounds floats to nearest tenth
                Single Q = FixedToFloat(vals.Dequeue(), DPS_Q27);
                var bypass = vals.Dequeue();
                SetBypassForTag(bypass == 1, 0);
                // A Q of 0.707 becomes 0.7 before the exact QArray lookup. With no match, QIdx
                // becomes -1.
                Q = (Single)Math.Round((double)Q, 1);
                Int32 QIdx = Array.IndexOf(DpsCoeffTables.QArray, Q);
                QIdx1 = QIdx;

                GainIdx = (Int32)Math.Round((DpsCoeffTables.LinearToDecibel(FixedToFloat(vals.Dequeue(), DPS_Q27)) - 18) * 2 + 60);
                GainIdx2 = GainIdx;

                FcIdx = Array.IndexOf(DpsCoeffTables.FcArray, (float)vals.Dequeue());
                FcIdx2 = FcIdx;

                Q = FixedToFloat(vals.Dequeue(), DPS_Q27);
                bypass = vals.Dequeue();
                SetBypassForTag(bypass == 1, 1);
                Q = (Single)Math.Round((double)Q, 1);
                QIdx = Array.IndexOf(DpsCoeffTables.QArray, Q);
                QIdx2 = QIdx;

                GainIdx = (Int32)Math.Round((DpsCoeffTables.LinearToDecibel(FixedToFloat(vals.Dequeue(), DPS_Q27)) - 18) * 2 + 60);
                GainIdx3 = GainIdx;

                FcIdx = Array.IndexOf(DpsCoeffTables.FcArray, (float)vals.Dequeue());
                FcIdx3 = FcIdx;

                Q = FixedToFloat(vals.Dequeue(), DPS_Q27);
                bypass = vals.Dequeue();
                SetBypassForTag(bypass == 1, 2);
                Q = (Single)Math.Round((double)Q, 1);
                QIdx = Array.IndexOf(DpsCoeffTables.QArray, Q);
                QIdx3 = QIdx;

                GainIdx = (Int32)Math.Round((DpsCoeffTables.LinearToDecibel(FixedToFloat(vals.Dequeue(), DPS_Q27)) - 18) * 2 + 60);
                GainIdx4 = GainIdx;

                FcIdx = Array.IndexOf(DpsCoeffTables.FcArray, (float)vals.Dequeue());
                FcIdx4 = FcIdx;

                Q = FixedToFloat(vals.Dequeue(), DPS_Q27);
                bypass = vals.Dequeue();
                SetBypassForTag(bypass == 1, 3);
                Q = (Single)Math.Round((double)Q, 1);
                QIdx = Array.IndexOf(DpsCoeffTables.QArray, Q);
                QIdx4 = QIdx;

                GainIdx = (Int32)Math.Round((DpsCoeffTables.LinearToDecibel(FixedToFloat(vals.Dequeue(), DPS_Q27)) - 18) * 2 + 60);
                GainIdx5 = GainIdx;

                FcIdx = Array.IndexOf(DpsCoeffTables.FcArray, (float)vals.Dequeue());
                FcIdx5 = FcIdx;

                Q = FixedToFloat(vals.Dequeue(), DPS_Q27);
                bypass = vals.Dequeue();
                SetBypassForTag(bypass == 1, 4);
                Q = (Single)Math.Round((double)Q, 1);
                QIdx = Array.IndexOf(DpsCoeffTables.QArray, Q);
                QIdx5 = QIdx;

                GainIdx = (Int32)Math.Round((DpsCoeffTables.LinearToDecibel(FixedToFloat(vals.Dequeue(), DPS_Q27)) - 18) * 2 + 60);
                GainIdx6 = GainIdx;

                FcIdx = Array.IndexOf(DpsCoeffTables.FcArray, (float)vals.Dequeue());
                FcIdx6 = FcIdx;

                Q = FixedToFloat(vals.Dequeue(), DPS_Q27);
                bypass = vals.Dequeue();
                SetBypassForTag(bypass == 1, 5);
                Q = (Single)Math.Round((double)Q, 1);
                QIdx = Array.IndexOf(DpsCoeffTables.QArray, Q);
                QIdx6 = QIdx;

                GainIdx = (Int32)Math.Round((DpsCoeffTables.LinearToDecibel(FixedToFloat(vals.Dequeue(), DPS_Q27)) - 18) * 2 + 60);
                GainIdx7 = GainIdx;

                FcIdx = Array.IndexOf(DpsCoeffTables.FcArray, (float)vals.Dequeue());
                FcIdx7 = FcIdx;

                Q = FixedToFloat(vals.Dequeue(), DPS_Q27);
                bypass = vals.Dequeue();
                SetBypassForTag(bypass == 1, 6);
                Q = (Single)Math.Round((double)Q, 1);
                QIdx = Array.IndexOf(DpsCoeffTables.QArray, Q);
                QIdx7 = QIdx;

                GainIdx = (Int32)Math.Round((DpsCoeffTables.LinearToDecibel(FixedToFloat(vals.Dequeue(), DPS_Q27)) - 18) * 2 + 60);
                GainIdx8 = GainIdx;

                FcIdx = Array.IndexOf(DpsCoeffTables.FcArray, (float)vals.Dequeue());
                FcIdx8 = FcIdx;

                Q = FixedToFloat(vals.Dequeue(), DPS_Q27);
                bypass = vals.Dequeue();
                SetBypassForTag(bypass == 1, 7);
                Q = (Single)Math.Round((double)Q, 1);
                QIdx = Array.IndexOf(DpsCoeffTables.QArray, Q);
                QIdx8 = QIdx;

                GainIdx = (Int32)Math.Round((DpsCoeffTables.LinearToDecibel(FixedToFloat(vals.Dequeue(), DPS_Q27)) - 18) * 2 + 60);
                GainIdx9 = GainIdx;

                FcIdx = Array.IndexOf(DpsCoeffTables.FcArray, (float)vals.Dequeue());
                FcIdx9 = FcIdx;

                Q = FixedToFloat(vals.Dequeue(), DPS_Q27);
                bypass = vals.Dequeue();
                SetBypassForTag(bypass == 1, 8);
                Q = (Single)Math.Round((double)Q, 1);
                QIdx = Array.IndexOf(DpsCoeffTables.QArray, Q);
                QIdx9 = QIdx;

                GainIdx = (Int32)Math.Round((DpsCoeffTables.LinearToDecibel(FixedToFloat(vals.Dequeue(), DPS_Q27)) - 18) * 2 + 60);
                GainIdx10 = GainIdx;

                FcIdx = Array.IndexOf(DpsCoeffTables.FcArray, (float)vals.Dequeue());
                FcIdx10 = FcIdx;

                Q = FixedToFloat(vals.Dequeue(), DPS_Q27);
                bypass = vals.Dequeue();
                SetBypassForTag(bypass == 1, 9);
                Q = (Single)Math.Round((double)Q, 1);
                QIdx = Array.IndexOf(DpsCoeffTables.QArray, Q);
                QIdx10 = QIdx;

                // Bass uses bypass tag 10, and treble below uses 11.
                GainIdx = (Int32)Math.Round((DpsCoeffTables.LinearToDecibel(FixedToFloat(vals.Dequeue(), DPS_Q27)) - 18) * 2 + 60);
                UserEqBassGainIdx = GainIdx;

                FcIdx = Array.IndexOf(DpsCoeffTables.FcArray, (float)vals.Dequeue());
                UserEqBassFcIdx = FcIdx;

                Q = FixedToFloat(vals.Dequeue(), DPS_Q27);
                bypass = vals.Dequeue();
                SetBypassForTag(bypass == 1, 10);
                Q = (Single)Math.Round((double)Q, 1);
                QIdx = Array.IndexOf(DpsCoeffTables.QArray, Q);
                UserEqBassQIdx = QIdx;

                GainIdx = (Int32)Math.Round((DpsCoeffTables.LinearToDecibel(FixedToFloat(vals.Dequeue(), DPS_Q27)) - 18) * 2 + 60);
                UserEqTrebleGainIdx = GainIdx;

                FcIdx = Array.IndexOf(DpsCoeffTables.FcArray, (float)vals.Dequeue());
                UserEqTrebleFcIdx = FcIdx;

                Q = FixedToFloat(vals.Dequeue(), DPS_Q27);
                bypass = vals.Dequeue();
                SetBypassForTag(bypass == 1, 11);
                Q = (Single)Math.Round((double)Q, 1);
                QIdx = Array.IndexOf(DpsCoeffTables.QArray, Q);
                UserEqTrebleQIdx = QIdx;

                // Truncates: 0 dB gives 80.0, which stores 80, and 0.9 dB gives 81.8, which stores
                // 81.
                OutputGainIdx = (Int32)((DpsCoeffTables.LinearToDecibel(FixedToFloat(vals.Dequeue(), DPS_Q27)) - 23.5) * 2 + 127);

                var useFb = vals.Dequeue();
                var use2Bands = vals.Dequeue();
                var use3Bands = vals.Dequeue();
                // Same ordered AGC mode selection as the first method. Full-band wins first, then
                // both band flags together give low-only.
                if (1 == useFb)
                {
                    OutputAgcMode = OutputAgcType.AgcTypeFullBand;
                }
                else if (1 == use3Bands && 1 == use2Bands)
                {
                    OutputAgcMode = OutputAgcType.AgcTypeLowOnly;
                }
                else if (1 == use2Bands)
                {
                    OutputAgcMode = OutputAgcType.AgcType2Band;
                }
                else
                {
                    OutputAgcMode = OutputAgcType.AgcType3Band;
                }

                UserEqPosition = vals.Dequeue();
                // As in the first method, the 23-slot tail is read only when more than 20 values
                // remain.
                if (vals.Count > 20)
                {
                    AttackSwIdx = vals.Dequeue();
                    ReleaseSwIdx = vals.Dequeue() / 5;

                    // Adding 0.5 before truncating rounds half up for non-negative sums. For
                    // example, 12.3 dB gives 0.6+104.5 = 105.1, which stores 105.
                    MakeupGainSwIdx = (Int32)((DpsCoeffTables.LinearToDecibel(FixedToFloat(vals.Dequeue(), DPS_Q27)) - 12) * 2 + 104.5f);
                    // Same half-offset rounding applied to the DPS_Q31 threshold: 0 dB gives
                    // 104.5, which stores 104.
                    ThreshSwIdx = (Int32)(104.5f + DpsCoeffTables.LinearToDecibel(FixedToFloat(vals.Dequeue(), DPS_Q31)) * 2);
                    RatioSwIdx = Math.Max(0, Array.IndexOf(DpsCoeffTables.ratioArray, (float)vals.Dequeue()));
                    vals.Dequeue();

                    // This shelf still uses a plain truncating cast, with no half offset.
                    ShelfSwLoGainIdx = (Int32)((DpsCoeffTables.LinearToDecibel(FixedToFloat(vals.Dequeue(), DPS_Q27)) + 12) * 2);
                    vals.Dequeue();
                    vals.Dequeue();

                    // This index also drives SenseSwIdx, with the same integer formula as the
                    // first method.
                    ShelfSwHiGainIdx = (Int32)((DpsCoeffTables.LinearToDecibel(FixedToFloat(vals.Dequeue(), DPS_Q27)) + 12) * 2);

                    // this is not a great way to do this but the DPS setting UI sets it this way also, so..
                    SenseSwIdx = (Int32)((ShelfSwHiGainIdx - 24) * 100 / 24 + 0.5f);

                    vals.Dequeue();
                    vals.Dequeue();

                    // A crossover frequency with no exact FcArray match stores -1.
                    XOverSwIdx = Array.IndexOf(DpsCoeffTables.FcArray, (float)vals.Dequeue());

                    vals.Dequeue();
                    vals.Dequeue();
                    vals.Dequeue();
                    vals.Dequeue();
                    vals.Dequeue();

                    // The 48.5 offset rounds positive results half up after truncation: 12 dB
                    // gives 48.5, which stores 48, and 12.3 dB gives 49.1, which stores 49.
                    LoGainSwIdx = (Int32)((DpsCoeffTables.LinearToDecibel(FixedToFloat(vals.Dequeue(), DPS_Q27)) - 12) * 2 + 48.5);
                    MidGainSwIdx = (Int32)((DpsCoeffTables.LinearToDecibel(FixedToFloat(vals.Dequeue(), DPS_Q27)) - 12) * 2 + 48.5);
                    MGainSwIdx = (Int32)((DpsCoeffTables.LinearToDecibel(FixedToFloat(vals.Dequeue(), DPS_Q27)) - 12) * 2 + 48.5);
                    SGainSwIdx = (Int32)((DpsCoeffTables.LinearToDecibel(FixedToFloat(vals.Dequeue(), DPS_Q27)) - 12) * 2 + 48.5);

                    // Only a raw value of 1 marks the stereo-wide stage as bypassed.
                    UserStereoWideBypass = vals.Dequeue() == 1;
                }
            }
            catch (Exception ex)
            {
                // On failure the method returns -1. Whatever was assigned before the exception
                // stays assigned.
                Console.WriteLine(ex.Message);
                retval = -1;
            }
            return retval;
        }
    }
}
