/*
 * Converts the DpsParamData state to and from a flat sequence of ints in a Queue<int>, and checks
 * a received sequence against the current state. GetCurrentStateArmData writes 116 values in a
 * fixed order, SetCurrentStateFromArmData reads that same order back into properties, and
 * IsStateEqualToArmData walks the order comparing values. The methods share nothing but the
 * properties, yet all three depend on the one layout: adding, removing or moving a value in one
 * must be matched in the others, or every later value lands on the wrong property. Booleans travel
 * as ints, some inverted, and the output AGC mode travels as three flags.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;

namespace WelraTia
{
    public partial class DpsParamData:INotifyPropertyChanged
    {
        /// <summary>
        /// Consumes the queue from its head and assigns each value to its property in layout order.
        /// Returns 0 once all 116 values are read, and -1 if anything throws, such as Dequeue on a
        /// queue that runs short or a null queue. Nothing is rolled back: with a queue of only 20
        /// items, the first 20 properties are set before -1 is returned. Values past the 116th stay
        /// in the queue.
        /// </summary>
        public int SetCurrentStateFromArmData(Queue<int> data)
        {
            int retVal = 0;

            try
            {
                // Offsets 0..52 are plain indices copied straight through: InputFcIdx,
                // InputGainIdx, Shelf1/Shelf2, the Thresh1..MakeupGain1 group, Shelf3/Shelf4, ten
                // bands, CompLoFcIdx, the groups ending in 2 and 3, then OutputGainIdx.
                this.InputFcIdx = data.Dequeue();
                this.InputGainIdx = data.Dequeue();
                this.Shelf1GainIdx = data.Dequeue();
                this.Shelf2GainIdx = data.Dequeue();
                this.Thresh1Idx = data.Dequeue();
                this.Ratio1Idx = data.Dequeue();
                this.Attack1Idx = data.Dequeue();
                this.Release1Idx = data.Dequeue();
                this.MakeupGain1Idx = data.Dequeue();
                this.Shelf3GainIdx = data.Dequeue();
                this.Shelf4GainIdx = data.Dequeue();
                // Each band is sent as GainIdx, QIdx, FcIdx in that order, so band n starts at
                // zero-based offset 11 + 3*(n-1): band 1 at 11, band 10 at 38, with FcIdx10 at 40.
                this.GainIdx1 = data.Dequeue();
                this.QIdx1 = data.Dequeue();
                this.FcIdx1 = data.Dequeue();
                this.GainIdx2 = data.Dequeue();
                this.QIdx2 = data.Dequeue();
                this.FcIdx2 = data.Dequeue();
                this.GainIdx3 = data.Dequeue();
                this.QIdx3 = data.Dequeue();
                this.FcIdx3 = data.Dequeue();
                this.GainIdx4 = data.Dequeue();
                this.QIdx4 = data.Dequeue();
                this.FcIdx4 = data.Dequeue();
                this.GainIdx5 = data.Dequeue();
                this.QIdx5 = data.Dequeue();
                this.FcIdx5 = data.Dequeue();
                this.GainIdx6 = data.Dequeue();
                this.QIdx6 = data.Dequeue();
                this.FcIdx6 = data.Dequeue();
                this.GainIdx7 = data.Dequeue();
                this.QIdx7 = data.Dequeue();
                this.FcIdx7 = data.Dequeue();
                this.GainIdx8 = data.Dequeue();
                this.QIdx8 = data.Dequeue();
                this.FcIdx8 = data.Dequeue();
                this.GainIdx9 = data.Dequeue();
                this.QIdx9 = data.Dequeue();
                this.FcIdx9 = data.Dequeue();
                this.GainIdx10 = data.Dequeue();
                this.QIdx10 = data.Dequeue();
                this.FcIdx10 = data.Dequeue();
                this.CompLoFcIdx = data.Dequeue();
                this.Thresh2Idx = data.Dequeue();
                this.Ratio2Idx = data.Dequeue();
                this.Attack2Idx = data.Dequeue();
                this.Release2Idx = data.Dequeue();
                this.MakeupGain2Idx = data.Dequeue();
                this.Thresh3Idx = data.Dequeue();
                this.Ratio3Idx = data.Dequeue();
                this.Attack3Idx = data.Dequeue();
                this.Release3Idx = data.Dequeue();
                this.MakeupGain3Idx = data.Dequeue();
                this.OutputGainIdx = data.Dequeue();
                // Any nonzero value reads as true, so 2 or -1 also give true; the writer only ever
                // sends 0 or 1.
                this.InputFcBypass = (0 == data.Dequeue()) ? false : true;
                // Offsets 54..63 hold ten flags, passed to SetBypassForTag with the loop index
                // 0..9 as the tag, using the same nonzero-is-true rule.
                for (int i = 0; i < 10; i++)
                {
                    this.SetBypassForTag(((0 == data.Dequeue()) ? false : true), i);
                }
                // Offsets 64..66 carry the output AGC mode as three separate flags, not one
                // number.
                int agc1 = data.Dequeue();
                int agc2 = data.Dequeue();
                int agc3 = data.Dequeue();
                // Decoding goes by priority: agc1 == 1 wins whatever the others hold, then agc2
                // and agc3 both 1, then agc3 alone, and every other combination falls to
                // AgcType3Band. For example, (0,1,1) gives AgcTypeLowOnly, (0,0,1) gives
                // AgcType2Band, and (0,1,0) gives AgcType3Band, because agc2 alone is never
                // tested. Only an exact 1 counts, so a flag of 2 acts like 0.
                if (1 == agc1)
                {
                    this.OutputAgcMode = OutputAgcType.AgcTypeFullBand;
                }
                else if ((1 == agc2) && (1 == agc3))
                {
                    this.OutputAgcMode = OutputAgcType.AgcTypeLowOnly;
                }
                else if (1 == agc3)
                {
                    this.OutputAgcMode = OutputAgcType.AgcType2Band;
                }
                else
                {
                    this.OutputAgcMode = OutputAgcType.AgcType3Band;
                }
                // Offsets 67..84 (UserEqPosition, the Sw group and the NoiseGate indices) are
                // copied straight through.
                this.UserEqPosition = data.Dequeue();
                this.XOverSwIdx = data.Dequeue();
                this.ShelfSwLoGainIdx = data.Dequeue();
                this.ShelfSwHiGainIdx = data.Dequeue();
                this.ThreshSwIdx = data.Dequeue();
                this.RatioSwIdx = data.Dequeue();
                this.AttackSwIdx = data.Dequeue();
                this.ReleaseSwIdx = data.Dequeue();
                this.MakeupGainSwIdx = data.Dequeue();
                this.MGainSwIdx = data.Dequeue();
                this.SGainSwIdx = data.Dequeue();
                this.LoGainSwIdx = data.Dequeue();
                this.MidGainSwIdx = data.Dequeue();
                this.NoiseGateReleaseIdx = data.Dequeue();
                this.NoiseGateHysteresisIdx = data.Dequeue();
                this.NoiseGateFloorIdx = data.Dequeue();
                this.NoiseGateHoldIdx = data.Dequeue();
                this.NoiseGateThreshIdx = data.Dequeue();
                // Inverted: 0 means true and any other value false, the opposite of the flag rule
                // above; the writer mirrors this by sending 0 for true.
                this.VirtualBassEnabled = (0 == data.Dequeue()) ? true : false;
                this.VirtualBassRecLevel = data.Dequeue();
                this.VirtualBassThresh = data.Dequeue();
                this.VirtualBassLevelTarget = data.Dequeue();
                this.VirtualBassMaxBoost = data.Dequeue();
                this.VirtualBassResponseTime = data.Dequeue();
                this.ResonantLpfQIdx = data.Dequeue();
                this.ResonantLpfFreqIdx = data.Dequeue();
                // The raw ints are cast to the enum types with no range check, so an out-of-range
                // number is stored as an undefined enum value rather than throwing and returning
                // -1.
                int value = data.Dequeue();
                this.SignalFlowMode = (SignalFlowModes)value;
                value = data.Dequeue();
                this.LorsarenAgcMode = (LorsarenAgcIo)value;
                this.CompHiFcIdx = data.Dequeue();
                value = data.Dequeue();
                this.HighAgcMode = (HighAgcModes)value;
                // Offsets 97..108 are four triples (Agc1, Agc2, Agc3, AgcSw), each holding release
                // mode, log scale and look-ahead. Look-ahead is true only for an exact 1, unlike
                // the nonzero rule used for InputFcBypass.
                this.Agc1ReleaseMode = data.Dequeue();
                this.Agc1LogScale = data.Dequeue();
                this.Agc1LookAhead = (1 == data.Dequeue()) ? true : false;
                this.Agc2ReleaseMode = data.Dequeue();
                this.Agc2LogScale = data.Dequeue();
                this.Agc2LookAhead = (1 == data.Dequeue()) ? true : false;
                this.Agc3ReleaseMode = data.Dequeue();
                this.Agc3LogScale = data.Dequeue();
                this.Agc3LookAhead = (1 == data.Dequeue()) ? true : false;   
                this.AgcSwReleaseMode = data.Dequeue();
                this.AgcSwLogScale = data.Dequeue();
                this.AgcSwLookAhead = (1 == data.Dequeue()) ? true : false;
                // Both flags are true only for exactly 1.
                this.UserStereoWideBypass = (1 == data.Dequeue()) ? true : false;
                this.NoiseGateBypass = (1 == data.Dequeue()) ? true : false;
                // Inverted like VirtualBassEnabled: 0 reads as true.
                this.WLimiterEnabled = (0 == data.Dequeue()) ? true : false;
                // The value must still be dequeued so that the three limiter values after it, at
                // offsets 113..115, land on the right properties.
                value = data.Dequeue();  // unused link from UI to limiter enable
                this.WLimiterThreshIdx = data.Dequeue();
                this.WLimiterCeilIdx   = data.Dequeue();
                this.WLimiterRelease   = data.Dequeue();

            }
            catch (Exception e)
            {
                // The error text goes only to the console; the caller learns of the failure from
                // the -1 result.
                Console.WriteLine(e.Message);
                retVal = -1;
            }

            return retVal;
        }

        /// <summary>
        /// Builds a new queue holding the current state in the order SetCurrentStateFromArmData
        /// reads. Feeding the result back to that method therefore restores the properties, except
        /// the Agc*LogScale values, which are not taken from state here. If a getter or
        /// GetBypassForTag throws, the message is printed and the partly filled queue is returned,
        /// with no other sign of failure.
        /// </summary>
        public Queue<int> GetCurrentStateArmData()
        {
            Queue<int> data = new Queue<int>();

            try
            {
                data.Enqueue(this.InputFcIdx);
                data.Enqueue(this.InputGainIdx);
                data.Enqueue(this.Shelf1GainIdx);
                data.Enqueue(this.Shelf2GainIdx);
                data.Enqueue(this.Thresh1Idx);
                data.Enqueue(this.Ratio1Idx);
                data.Enqueue(this.Attack1Idx);
                data.Enqueue(this.Release1Idx);
                data.Enqueue(this.MakeupGain1Idx);
                data.Enqueue(this.Shelf3GainIdx);
                data.Enqueue(this.Shelf4GainIdx);
                data.Enqueue(this.GainIdx1);
                data.Enqueue(this.QIdx1);
                data.Enqueue(this.FcIdx1);
                data.Enqueue(this.GainIdx2);
                data.Enqueue(this.QIdx2);
                data.Enqueue(this.FcIdx2);
                data.Enqueue(this.GainIdx3);
                data.Enqueue(this.QIdx3);
                data.Enqueue(this.FcIdx3);
                data.Enqueue(this.GainIdx4);
                data.Enqueue(this.QIdx4);
                data.Enqueue(this.FcIdx4);
                data.Enqueue(this.GainIdx5);
                data.Enqueue(this.QIdx5);
                data.Enqueue(this.FcIdx5);
                data.Enqueue(this.GainIdx6);
                data.Enqueue(this.QIdx6);
                data.Enqueue(this.FcIdx6);
                data.Enqueue(this.GainIdx7);
                data.Enqueue(this.QIdx7);
                data.Enqueue(this.FcIdx7);
                data.Enqueue(this.GainIdx8);
                data.Enqueue(this.QIdx8);
                data.Enqueue(this.FcIdx8);
                data.Enqueue(this.GainIdx9);
                data.Enqueue(this.QIdx9);
                data.Enqueue(this.FcIdx9);
                data.Enqueue(this.GainIdx10);
                data.Enqueue(this.QIdx10);
                data.Enqueue(this.FcIdx10);
                data.Enqueue(this.CompLoFcIdx);
                data.Enqueue(this.Thresh2Idx);
                data.Enqueue(this.Ratio2Idx);
                data.Enqueue(this.Attack2Idx);
                data.Enqueue(this.Release2Idx);
                data.Enqueue(this.MakeupGain2Idx);
                data.Enqueue(this.Thresh3Idx);
                data.Enqueue(this.Ratio3Idx);
                data.Enqueue(this.Attack3Idx);
                data.Enqueue(this.Release3Idx);
                data.Enqueue(this.MakeupGain3Idx);
                data.Enqueue(this.OutputGainIdx);
                // True goes out as 1 and false as 0, which the reader decodes with its nonzero
                // rule.
                data.Enqueue(InputFcBypass ? 1 : 0);
                for (int i = 0; i < 10; i++)
                {
                    data.Enqueue(GetBypassForTag(i) ? 1 : 0);
                }
                // Each case writes the triple (agc1, agc2, agc3) that the reader's priority
                // decoding maps back to the same mode: full band (1,0,0), low only (0,1,1), two
                // band (0,0,1), three band (0,0,0). Only these four modes write anything, so the
                // queue keeps its 116-value length only when OutputAgcMode holds one of them.
                switch(this.OutputAgcMode)
                {
                    case OutputAgcType.AgcType2Band:
                        {
                            // default
                            data.Enqueue(0);
                            data.Enqueue(0);
                            data.Enqueue(1);
                            break;
                        }
                    case OutputAgcType.AgcType3Band:
                        {
                            // managed 3 bands
                            data.Enqueue(0);
                            data.Enqueue(0);
                            data.Enqueue(0);
                            break;
                        }
                    case OutputAgcType.AgcTypeFullBand:
                        {
                            // full band
                            data.Enqueue(1);
                            data.Enqueue(0);
                            data.Enqueue(0);
                            break;
                        }
                    case OutputAgcType.AgcTypeLowOnly:
                        {
                            // low band only
                            data.Enqueue(0);
                            data.Enqueue(1);
                            data.Enqueue(1);
                            break;
                        }
                }
                data.Enqueue(this.UserEqPosition);
                data.Enqueue(this.XOverSwIdx);
                data.Enqueue(this.ShelfSwLoGainIdx);
                data.Enqueue(this.ShelfSwHiGainIdx);
                data.Enqueue(this.ThreshSwIdx);
                data.Enqueue(this.RatioSwIdx);
                data.Enqueue(this.AttackSwIdx);
                data.Enqueue(this.ReleaseSwIdx);
                data.Enqueue(this.MakeupGainSwIdx);
                data.Enqueue(this.MGainSwIdx);
                data.Enqueue(this.SGainSwIdx);
                data.Enqueue(this.LoGainSwIdx);
                data.Enqueue(this.MidGainSwIdx);
                data.Enqueue(this.NoiseGateReleaseIdx);
                data.Enqueue(this.NoiseGateHysteresisIdx);
                data.Enqueue(this.NoiseGateFloorIdx);
                data.Enqueue(this.NoiseGateHoldIdx);
                data.Enqueue(this.NoiseGateThreshIdx);
                // Inverted to match the reader: true is sent as 0.
                data.Enqueue(this.VirtualBassEnabled ? 0 : 1);
                data.Enqueue(this.VirtualBassRecLevel);
                data.Enqueue(this.VirtualBassThresh);
                data.Enqueue(this.VirtualBassLevelTarget);
                data.Enqueue(this.VirtualBassMaxBoost);
                data.Enqueue(this.VirtualBassResponseTime);
                // These values and the enum properties go out through an int cast, the inverse of
                // the casts in SetCurrentStateFromArmData.
                data.Enqueue((int)this.ResonantLpfQIdx);
                data.Enqueue((int)this.ResonantLpfFreqIdx);
                data.Enqueue((int)this.SignalFlowMode);
                data.Enqueue((int)this.LorsarenAgcMode);
                data.Enqueue(this.CompHiFcIdx);
                data.Enqueue((int)this.HighAgcMode);
                // In each of the four AGC triples, the middle log-scale slot is a literal 0 rather
                // than the property, so applying this queue sets every Agc*LogScale to 0.
                data.Enqueue(this.Agc1ReleaseMode);
                data.Enqueue(0);
                data.Enqueue((this.Agc1LookAhead == true) ? 1 : 0);
                data.Enqueue(this.Agc2ReleaseMode);
                data.Enqueue(0);
                data.Enqueue((this.Agc2LookAhead == true) ? 1 : 0);
                data.Enqueue(this.Agc3ReleaseMode);
                data.Enqueue(0);
                data.Enqueue((this.Agc3LookAhead == true) ? 1 : 0);
                data.Enqueue(this.AgcSwReleaseMode);
                data.Enqueue(0);
                data.Enqueue((this.AgcSwLookAhead == true) ? 1 : 0);
                data.Enqueue(this.UserStereoWideBypass ? 1 : 0);
                data.Enqueue(this.NoiseGateBypass ? 1 : 0);
                // Same inversion as VirtualBassEnabled.
                data.Enqueue(this.WLimiterEnabled ? 0 : 1);
                // The reader dequeues and discards this slot, so the number here has no effect on
                // the state it restores.
                data.Enqueue(160);   // placeholder for the unused link from UI to limiter enable
                data.Enqueue(this.WLimiterThreshIdx);
                data.Enqueue(this.WLimiterCeilIdx);
                data.Enqueue((int)this.WLimiterRelease);

            }
            catch(Exception e)
            {
                // The error is printed only; the caller still gets the queue built so far.
                Console.WriteLine(e.Message);
            }

            return data;
        }

        /// <summary>
        /// Walks the queue in the shared layout and returns false at the first compared value that
        /// differs from the current state, or true if all compared values match. The caller's queue
        /// is consumed as it goes, so how much is left depends on where the first mismatch falls.
        /// Comparison stops at NoiseGateThreshIdx (offset 84), so at most 85 values are read. A
        /// null or short queue throws inside the try and yields false.
        /// </summary>
        public bool IsStateEqualToArmData(Queue<int> data)
        {
            try
            {
                // Each step dequeues the next value and compares it with the property at that
                // offset; a mismatch returns at once, leaving the rest unread.
                int val1 = data.Dequeue();
                if (this.InputFcIdx != val1)
                {
                    return false;
                }
                val1 = data.Dequeue();
                if (this.InputGainIdx != val1)
                {
                    return false;
                }
                val1 = data.Dequeue();
                if (this.Shelf1GainIdx != val1)
                {

                    return false;
                }
                val1 = data.Dequeue();
                if (this.Shelf2GainIdx != val1)
                {
                    return false;
                }
                val1 = data.Dequeue();
                if (this.Thresh1Idx != val1)
                {
                    return false;
                }
                val1 = data.Dequeue();
                if (this.Ratio1Idx != val1)
                {
                    return false;
                }
                val1 = data.Dequeue();
                if (this.Attack1Idx != val1)
                {
                    return false;
                }
                val1 = data.Dequeue();
                if (this.Release1Idx != val1)
                {
                    return false;
                }
                val1 = data.Dequeue();
                if (this.MakeupGain1Idx != val1)
                {
                    return false;
                }
                val1 = data.Dequeue();
                if (this.Shelf3GainIdx != val1)
                {
                    return false;
                }
                val1 = data.Dequeue();
                if (this.Shelf4GainIdx != val1)
                {
                    return false;
                }
                val1 = data.Dequeue();
                if (this.GainIdx1 != val1)
                {
                    return false;
                }
                val1 = data.Dequeue();
                if (this.QIdx1 != val1)
                {
                    return false;
                }
                val1 = data.Dequeue();
                if (this.FcIdx1 != val1)
                {
                    return false;
                }
                val1 = data.Dequeue();
                if (this.GainIdx2 != val1)
                {
                    return false;
                }
                val1 = data.Dequeue();
                if (this.QIdx2 != val1)
                {
                    return false;
                }
                val1 = data.Dequeue();
                if (this.FcIdx2 != val1)
                {
                    return false;
                }
                val1 = data.Dequeue();
                if (this.GainIdx3 != val1)
                {
                    return false;
                }
                val1 = data.Dequeue();
                if (this.QIdx3 != val1)
                {
                    return false;
                }
                val1 = data.Dequeue();
                if (this.FcIdx3 != val1)
                {
                    return false;
                }
                val1 = data.Dequeue();
                if (this.GainIdx4 != val1)
                {
                    return false;
                }
                val1 = data.Dequeue();
                if (this.QIdx4 != val1)
                {
                    return false;
                }
                val1 = data.Dequeue();
                if (this.FcIdx4 != val1)
                {
                    return false;
                }
                val1 = data.Dequeue();
                if (this.GainIdx5 != val1)
                {
                    return false;
                }
                val1 = data.Dequeue();
                if (this.QIdx5 != val1)
                {
                    return false;
                }
                val1 = data.Dequeue();
                if (this.FcIdx5 != val1)
                {
                    return false;
                }
                val1 = data.Dequeue();
                if (this.GainIdx6 != val1)
                {
                    return false;
                }
                val1 = data.Dequeue();
                if (this.QIdx6 != val1)
                {
                    return false;
                }
                val1 = data.Dequeue();
                if (this.FcIdx6 != val1)
                {
                    return false;
                }
                val1 = data.Dequeue();
                if (this.GainIdx7 != val1)
                {
                    return false;
                }
                val1 = data.Dequeue();
                if (this.QIdx7 != val1)
                {
                    return false;
                }
                val1 = data.Dequeue();
                if (this.FcIdx7 != val1)
                {
                    return false;
                }
                val1 = data.Dequeue();
                if (this.GainIdx8 != val1)
                {
                    return false;
                }
                val1 = data.Dequeue();
                if (this.QIdx8 != val1)
                {
                    return false;
                }
                val1 = data.Dequeue();
                if (this.FcIdx8 != val1)
                {
                    return false;
                }
                val1 = data.Dequeue();
                if (this.GainIdx9 != val1)
                {
                    return false;
                }
                val1 = data.Dequeue();
                if (this.QIdx9 != val1)
                {
                    return false;
                }
                val1 = data.Dequeue();
                if (this.FcIdx9 != val1)
                {
                    return false;
                }
                val1 = data.Dequeue();
                if (this.GainIdx10 != val1)
                {
                    return false;
                }
                val1 = data.Dequeue();
                if (this.QIdx10 != val1)
                {
                    return false;
                }
                val1 = data.Dequeue();
                if (this.FcIdx10 != val1)
                {
                    return false;
                }
                val1 = data.Dequeue();
                if (this.CompLoFcIdx != val1)
                {
                    return false;
                }
                val1 = data.Dequeue();
                if (this.Thresh2Idx != val1)
                {
                    return false;
                }
                val1 = data.Dequeue();
                if (this.Ratio2Idx != val1)
                {
                    return false;
                }
                val1 = data.Dequeue();
                if (this.Attack2Idx != val1)
                {
                    return false;
                }
                val1 = data.Dequeue();
                if (this.Release2Idx != val1)
                {
                    return false;
                }
                val1 = data.Dequeue();
                if (this.MakeupGain2Idx != val1)
                {
                    return false;
                }
                val1 = data.Dequeue();
                if (this.Thresh3Idx != val1)
                {
                    return false;
                }
                val1 = data.Dequeue();
                if (this.Ratio3Idx != val1)
                {
                    return false;
                }
                val1 = data.Dequeue();
                if (this.Attack3Idx != val1)
                {
                    return false;
                }
                val1 = data.Dequeue();
                if (this.Release3Idx != val1)
                {
                    return false;
                }
                val1 = data.Dequeue();
                if (this.MakeupGain3Idx != val1)
                {
                    return false;
                }
                val1 = data.Dequeue();
                if (this.OutputGainIdx != val1)
                {
                    return false;
                }
                // Offsets 53..63 (InputFcBypass and the ten tag flags) are only dequeued to step
                // past them and are not compared, so a difference there never makes the result
                // false.
                int fcBypass = data.Dequeue();
                for (int i = 0; i < 10; i++)
                {
                    int valx = data.Dequeue();
                }
                // The flags are decoded with the same priority rules as in
                // SetCurrentStateFromArmData, and the resulting mode is compared. Raw triples that
                // differ but decode alike, such as (1,0,0) and (1,1,1), both mean full band and
                // count as equal.
                int agc1 = data.Dequeue();
                int agc2 = data.Dequeue();
                int agc3 = data.Dequeue();
                // Every branch below overwrites this starting value, so a state holding
                // AgcTypeNone never matches.
                OutputAgcType valx1 = OutputAgcType.AgcTypeNone;
                if (1 == agc1)
                {
                    valx1 = OutputAgcType.AgcTypeFullBand;
                }
                else if ((1 == agc2) && (1 == agc3))
                {
                    valx1 = OutputAgcType.AgcTypeLowOnly;
                }
                else if (1 == agc3)
                {
                    valx1 = OutputAgcType.AgcType2Band;
                }
                else
                {
                    valx1 = OutputAgcType.AgcType3Band;
                }
                if (this.OutputAgcMode != valx1)
                {
                    return false;
                }
                // Offsets 67..84 continue the one-to-one comparison.
                val1 = data.Dequeue();
                if (this.UserEqPosition != val1)
                {
                    return false;
                }
                val1 = data.Dequeue();
                if (this.XOverSwIdx != val1)
                {
                    return false;
                }
                val1 = data.Dequeue();
                if (this.ShelfSwLoGainIdx != val1)
                {
                    return false;
                }
                val1 = data.Dequeue();
                if (this.ShelfSwHiGainIdx != val1)
                {
                    return false;
                }
                val1 = data.Dequeue();
                if (this.ThreshSwIdx != val1)
                {
                    return false;
                }
                val1 = data.Dequeue();
                if (this.RatioSwIdx != val1)
                {
                    return false;
                }
                val1 = data.Dequeue();
                if (this.AttackSwIdx != val1)
                {
                    return false;
                }
                val1 = data.Dequeue();
                if (this.ReleaseSwIdx != val1)
                {
                    return false;
                }
                val1 = data.Dequeue();
                if (this.MakeupGainSwIdx != val1)
                {
                    return false;
                }
                val1 = data.Dequeue();
                if (this.MGainSwIdx != val1)
                {
                    return false;
                }
                val1 = data.Dequeue();
                if (this.SGainSwIdx != val1)
                {
                    return false;
                }
                val1 = data.Dequeue();
                if (this.LoGainSwIdx != val1)
                {
                    return false;
                }
                val1 = data.Dequeue();
                if (this.MidGainSwIdx != val1)
                {
                    return false;
                }
                val1 = data.Dequeue();
                if (this.NoiseGateReleaseIdx != val1)
                {
                    return false;
                }
                val1 = data.Dequeue();
                if (this.NoiseGateHysteresisIdx != val1)
                {
                    return false;
                }
                val1 = data.Dequeue();
                if (this.NoiseGateFloorIdx != val1)
                {
                    return false;
                }
                val1 = data.Dequeue();
                if (this.NoiseGateHoldIdx != val1)
                {
                    return false;
                }
                val1 = data.Dequeue();
                // This is the last value compared. The 31 values after it, from VirtualBassEnabled
                // through WLimiterRelease, are not read, so differences there still give true.
                if (this.NoiseGateThreshIdx != val1)
                {
                    return false;
                }

            }
            catch (Exception e)
            {
                // A short or null queue lands here and is reported as not equal, the same result
                // as a real mismatch.
                Console.WriteLine(e.Message);
                return false;
            }
            return true;
        }
    }
}
