/*
 * Translates integer control indices into the coefficient fields of a DSP block (ten bell filters
 * and four shelf filters) and of a stereo widener (compressor, crossover, shelves and gains), and
 * exposes each index as a change-notifying property. Every setter stores the index, usually in a
 * per-channel array selected by whichChannel, then reads coefficient values from fCoeffs or
 * DpsCoeffTables and writes them into fDpsBlock or fStereoWidener. Bell filter coefficients depend
 * on both a centre-frequency index and a Q index, so each of their two setters reads the other
 * index back before looking up the tables. Read-only companions turn stored indices into dB, Hz or
 * display strings on demand.
 */
using System;
using System.ComponentModel;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace WelraTia
{
    public partial class DpsParamData : INotifyPropertyChanged
    {
        /// <summary>
        /// Stores a bell filter's centre-frequency index for the current channel and recomputes
        /// that filter's coefficients. It pairs the new index with the Q index already stored for
        /// the same tag. SetQIdxForTag does the mirror-image work, so whichever of the two is
        /// called last, the filter ends up matching both stored indices.
        /// </summary>
        public void SetFcIdxForTag(int FcIdx, int tag)
        {
            // Only negative input is clamped, to 0. There is no upper limit here, so an index past
            // the end of the coefficient tables throws when they are read below.
            FcIdx = Math.Max(FcIdx, 0);
            // The index is stored before the tables are read, so a getter reports the new value
            // even if a later lookup throws.
            FcIndices[whichChannel, tag] = FcIdx;
            // The coefficient tables are indexed row by Q index and column by centre-frequency
            // index. The Q row comes from stored state, not from a parameter.
            int j = QIndices[whichChannel, tag];
            // All four tables are read at the same [Q, Fc] position. aval and kval feed the
            // feedback terms, and gval and tval feed b0 and b1.
            float aval = fCoeffs.k1_Table[j, FcIdx];
            float kval = fCoeffs.k2_Table[j, FcIdx];
            float gval = fCoeffs.b0_Table[j, FcIdx];
            float tval = fCoeffs.b1_Table[j, FcIdx];
            // Tags 0 to 9 select bellFilter1 to bellFilter10. There is no default, so any other
            // tag writes no filter coefficients.
            switch (tag)
            {
                case 0:
                    fDpsBlock.bellFilter1.a0 = aval;
                    fDpsBlock.bellFilter1.a1 = kval;
                    // a2, a3 and a4 are precomputed from the two table values so the filter does
                    // not have to form the products itself. For example, aval 0.5 and kval 0.8
                    // give a2 = 0.75, a3 = 0.4 and a4 = 0.36.
                    fDpsBlock.bellFilter1.a2 = 1.0f - (aval * aval);
                    fDpsBlock.bellFilter1.a3 = (aval * kval);
                    fDpsBlock.bellFilter1.a4 = (1.0f - (kval * kval));
                    fDpsBlock.bellFilter1.b0 = gval;
                    fDpsBlock.bellFilter1.b1 = tval;
                    break;
                case 1:
                    fDpsBlock.bellFilter2.a0 = aval;
                    fDpsBlock.bellFilter2.a1 = kval;
                    fDpsBlock.bellFilter2.a2 = 1.0f - (aval * aval);
                    fDpsBlock.bellFilter2.a3 = (aval * kval);
                    fDpsBlock.bellFilter2.a4 = (1.0f - (kval * kval));
                    fDpsBlock.bellFilter2.b0 = gval;
                    fDpsBlock.bellFilter2.b1 = tval;
                    break;
                case 2:
                    fDpsBlock.bellFilter3.a0 = aval;
                    fDpsBlock.bellFilter3.a1 = kval;
                    fDpsBlock.bellFilter3.a2 = 1.0f - (aval * aval);
                    fDpsBlock.bellFilter3.a3 = (aval * kval);
                    fDpsBlock.bellFilter3.a4 = (1.0f - (kval * kval));
                    fDpsBlock.bellFilter3.b0 = gval;
                    fDpsBlock.bellFilter3.b1 = tval;
                    break;
                case 3:
                    fDpsBlock.bellFilter4.a0 = aval;
                    fDpsBlock.bellFilter4.a1 = kval;
                    fDpsBlock.bellFilter4.a2 = 1.0f - (aval * aval);
                    fDpsBlock.bellFilter4.a3 = (aval * kval);
                    fDpsBlock.bellFilter4.a4 = (1.0f - (kval * kval));
                    fDpsBlock.bellFilter4.b0 = gval;
                    fDpsBlock.bellFilter4.b1 = tval;
                    break;
                case 4:
                    fDpsBlock.bellFilter5.a0 = aval;
                    fDpsBlock.bellFilter5.a1 = kval;
                    fDpsBlock.bellFilter5.a2 = 1.0f - (aval * aval);
                    fDpsBlock.bellFilter5.a3 = (aval * kval);
                    fDpsBlock.bellFilter5.a4 = (1.0f - (kval * kval));
                    fDpsBlock.bellFilter5.b0 = gval;
                    fDpsBlock.bellFilter5.b1 = tval;
                    break;
                case 5:
                    fDpsBlock.bellFilter6.a0 = aval;
                    fDpsBlock.bellFilter6.a1 = kval;
                    fDpsBlock.bellFilter6.a2 = 1.0f - (aval * aval);
                    fDpsBlock.bellFilter6.a3 = (aval * kval);
                    fDpsBlock.bellFilter6.a4 = (1.0f - (kval * kval));
                    fDpsBlock.bellFilter6.b0 = gval;
                    fDpsBlock.bellFilter6.b1 = tval;
                    break;
                case 6:
                    fDpsBlock.bellFilter7.a0 = aval;
                    fDpsBlock.bellFilter7.a1 = kval;
                    fDpsBlock.bellFilter7.a2 = 1.0f - (aval * aval);
                    fDpsBlock.bellFilter7.a3 = (aval * kval);
                    fDpsBlock.bellFilter7.a4 = (1.0f - (kval * kval));
                    fDpsBlock.bellFilter7.b0 = gval;
                    fDpsBlock.bellFilter7.b1 = tval;
                    break;
                case 7:
                    fDpsBlock.bellFilter8.a0 = aval;
                    fDpsBlock.bellFilter8.a1 = kval;
                    fDpsBlock.bellFilter8.a2 = 1.0f - (aval * aval);
                    fDpsBlock.bellFilter8.a3 = (aval * kval);
                    fDpsBlock.bellFilter8.a4 = (1.0f - (kval * kval));
                    fDpsBlock.bellFilter8.b0 = gval;
                    fDpsBlock.bellFilter8.b1 = tval;
                    break;
                case 8:
                    fDpsBlock.bellFilter9.a0 = aval;
                    fDpsBlock.bellFilter9.a1 = kval;
                    fDpsBlock.bellFilter9.a2 = 1.0f - (aval * aval);
                    fDpsBlock.bellFilter9.a3 = (aval * kval);
                    fDpsBlock.bellFilter9.a4 = (1.0f - (kval * kval));
                    fDpsBlock.bellFilter9.b0 = gval;
                    fDpsBlock.bellFilter9.b1 = tval;
                    break;
                case 9:
                    fDpsBlock.bellFilter10.a0 = aval;
                    fDpsBlock.bellFilter10.a1 = kval;
                    fDpsBlock.bellFilter10.a2 = 1.0f - (aval * aval);
                    fDpsBlock.bellFilter10.a3 = (aval * kval);
                    fDpsBlock.bellFilter10.a4 = (1.0f - (kval * kval));
                    fDpsBlock.bellFilter10.b0 = gval;
                    fDpsBlock.bellFilter10.b1 = tval;
                    break;
            }
        }

        /// <summary>
        /// Converts the stored centre-frequency index for a tag into Hz through the shared FcArray.
        /// The stereo widener's crossover uses the same frequency scale.
        /// </summary>
        public float GetFcHzForTag(int tag)
        {
            int j = GetFcIdxForTag(tag);
            return DpsCoeffTables.FcArray[j];
        }

        /// <summary>
        /// Builds the display text from the FcStrings entry at the same index that FcArray uses for
        /// the numeric value, then appends " Hz".
        /// </summary>
        public string GetFcHzStrForTag(int tag)
        {
            int j = GetFcIdxForTag(tag);
            return FcStrings[j] + " Hz";
        }

        /// <summary>
        /// Reads the Q index for the tag on the currently selected channel. Changing whichChannel
        /// changes which row is returned.
        /// </summary>
        public int GetQIdxForTag(int tag)
        {
            return QIndices[whichChannel, tag];
        }

        /// <summary>
        /// Stores a bell filter's Q index and recomputes its coefficients, pairing it with the
        /// stored centre-frequency index. It mirrors SetFcIdxForTag step for step.
        /// </summary>
        public void SetQIdxForTag(int qIdx, int tag)
        {
            // As in SetFcIdxForTag, only negative values are raised to 0. Large values reach the
            // table lookups unchanged.
            if (qIdx < 0)
            {
                qIdx = 0;
            }
            QIndices[whichChannel, tag] = qIdx;
            // Reads the stored Fc index so the new Q row is combined with the frequency column the
            // filter already uses.
            int j = FcIndices[whichChannel, tag];
            float aval = fCoeffs.k1_Table[qIdx, j];
            float kval = fCoeffs.k2_Table[qIdx, j];
            float gval = fCoeffs.b0_Table[qIdx, j];
            float tval = fCoeffs.b1_Table[qIdx, j];
            // The same tag-to-filter mapping and derived terms as in SetFcIdxForTag. For example,
            // aval 0.6 and kval 0.5 give a2 = 0.64, a3 = 0.3 and a4 = 0.75.
            switch (tag)
            {
                case 0:
                    fDpsBlock.bellFilter1.a0 = aval;
                    fDpsBlock.bellFilter1.a1 = kval;
                    fDpsBlock.bellFilter1.a2 = 1.0f - (aval * aval);
                    fDpsBlock.bellFilter1.a3 = (aval * kval);
                    fDpsBlock.bellFilter1.a4 = (1.0f - (kval * kval));
                    fDpsBlock.bellFilter1.b0 = gval;
                    fDpsBlock.bellFilter1.b1 = tval;
                    break;
                case 1:
                    fDpsBlock.bellFilter2.a0 = aval;
                    fDpsBlock.bellFilter2.a1 = kval;
                    fDpsBlock.bellFilter2.a2 = 1.0f - (aval * aval);
                    fDpsBlock.bellFilter2.a3 = (aval * kval);
                    fDpsBlock.bellFilter2.a4 = (1.0f - (kval * kval));
                    fDpsBlock.bellFilter2.b0 = gval;
                    fDpsBlock.bellFilter2.b1 = tval;
                    break;
                case 2:
                    fDpsBlock.bellFilter3.a0 = aval;
                    fDpsBlock.bellFilter3.a1 = kval;
                    fDpsBlock.bellFilter3.a2 = 1.0f - (aval * aval);
                    fDpsBlock.bellFilter3.a3 = (aval * kval);
                    fDpsBlock.bellFilter3.a4 = (1.0f - (kval * kval));
                    fDpsBlock.bellFilter3.b0 = gval;
                    fDpsBlock.bellFilter3.b1 = tval;
                    break;
                case 3:
                    fDpsBlock.bellFilter4.a0 = aval;
                    fDpsBlock.bellFilter4.a1 = kval;
                    fDpsBlock.bellFilter4.a2 = 1.0f - (aval * aval);
                    fDpsBlock.bellFilter4.a3 = (aval * kval);
                    fDpsBlock.bellFilter4.a4 = (1.0f - (kval * kval));
                    fDpsBlock.bellFilter4.b0 = gval;
                    fDpsBlock.bellFilter4.b1 = tval;
                    break;
                case 4:
                    fDpsBlock.bellFilter5.a0 = aval;
                    fDpsBlock.bellFilter5.a1 = kval;
                    fDpsBlock.bellFilter5.a2 = 1.0f - (aval * aval);
                    fDpsBlock.bellFilter5.a3 = (aval * kval);
                    fDpsBlock.bellFilter5.a4 = (1.0f - (kval * kval));
                    fDpsBlock.bellFilter5.b0 = gval;
                    fDpsBlock.bellFilter5.b1 = tval;
                    break;
                case 5:
                    fDpsBlock.bellFilter6.a0 = aval;
                    fDpsBlock.bellFilter6.a1 = kval;
                    fDpsBlock.bellFilter6.a2 = 1.0f - (aval * aval);
                    fDpsBlock.bellFilter6.a3 = (aval * kval);
                    fDpsBlock.bellFilter6.a4 = (1.0f - (kval * kval));
                    fDpsBlock.bellFilter6.b0 = gval;
                    fDpsBlock.bellFilter6.b1 = tval;
                    break;
                case 6:
                    fDpsBlock.bellFilter7.a0 = aval;
                    fDpsBlock.bellFilter7.a1 = kval;
                    fDpsBlock.bellFilter7.a2 = 1.0f - (aval * aval);
                    fDpsBlock.bellFilter7.a3 = (aval * kval);
                    fDpsBlock.bellFilter7.a4 = (1.0f - (kval * kval));
                    fDpsBlock.bellFilter7.b0 = gval;
                    fDpsBlock.bellFilter7.b1 = tval;
                    break;
                case 7:
                    fDpsBlock.bellFilter8.a0 = aval;
                    fDpsBlock.bellFilter8.a1 = kval;
                    fDpsBlock.bellFilter8.a2 = 1.0f - (aval * aval);
                    fDpsBlock.bellFilter8.a3 = (aval * kval);
                    fDpsBlock.bellFilter8.a4 = (1.0f - (kval * kval));
                    fDpsBlock.bellFilter8.b0 = gval;
                    fDpsBlock.bellFilter8.b1 = tval;
                    break;
                case 8:
                    fDpsBlock.bellFilter9.a0 = aval;
                    fDpsBlock.bellFilter9.a1 = kval;
                    fDpsBlock.bellFilter9.a2 = 1.0f - (aval * aval);
                    fDpsBlock.bellFilter9.a3 = (aval * kval);
                    fDpsBlock.bellFilter9.a4 = (1.0f - (kval * kval));
                    fDpsBlock.bellFilter9.b0 = gval;
                    fDpsBlock.bellFilter9.b1 = tval;
                    break;
                case 9:
                    fDpsBlock.bellFilter10.a0 = aval;
                    fDpsBlock.bellFilter10.a1 = kval;
                    fDpsBlock.bellFilter10.a2 = 1.0f - (aval * aval);
                    fDpsBlock.bellFilter10.a3 = (aval * kval);
                    fDpsBlock.bellFilter10.a4 = (1.0f - (kval * kval));
                    fDpsBlock.bellFilter10.b0 = gval;
                    fDpsBlock.bellFilter10.b1 = tval;
                    break;
            }
        }

        /// <summary>
        /// Maps the stored Q index to its numeric Q through DpsCoeffTables.QArray, the same index
        /// that selects the coefficient-table row.
        /// </summary>
        public float GetQValForTag(int tag)
        {
            return DpsCoeffTables.QArray[GetQIdxForTag(tag)];
        }

        /// <summary>
        /// Formats Q with exactly one decimal place, so 0.707 shows as "0.7" and 2 as "2.0". The
        /// decimal separator follows the current culture.
        /// </summary>
        public String GetQStrForTag(int tag)
        {
            return string.Format("{0:0.0}", GetQValForTag(tag));
        }

        #region properties

        #region DpsBlock properties

        #region Bell Filters

        /// <summary>
        /// Band 1 uses tag 0. Each band N below uses tag N-1, and only the setter raises a change
        /// notification, under the property's own name.
        /// </summary>
        public int FcIdx1
        {
            get { return GetFcIdxForTag(0); }
            set
            {
                SetFcIdxForTag(value, 0);
                NotifyPropertyChanged("FcIdx1");
            }
        }

        /// <summary>
        /// Gain goes through GetGainIdxForTag and SetGainIdxForTag with the same tag as the band's
        /// Fc and Q properties.
        /// </summary>
        public int GainIdx1
        {
            get { return GetGainIdxForTag(0); }
            set
            {
                SetGainIdxForTag(value, 0);
                NotifyPropertyChanged("GainIdx1");
            }
        }

        /// <summary>
        /// Setting Q recomputes the whole bell filter for tag 0 through SetQIdxForTag, not only a Q
        /// field.
        /// </summary>
        public int QIdx1
        {
            get { return GetQIdxForTag(0); }
            set
            {
                SetQIdxForTag(value, 0);
                NotifyPropertyChanged("QIdx1");
            }
        }

        /// <summary>
        /// Band 2 (tag 1) follows the same pattern as band 1 and drives bellFilter2.
        /// </summary>
        public int FcIdx2
        {
            get { return GetFcIdxForTag(1); }
            set
            {
                SetFcIdxForTag(value, 1);
                NotifyPropertyChanged("FcIdx2");
            }
        }

        public int GainIdx2
        {
            get { return GetGainIdxForTag(1); }
            set
            {
                SetGainIdxForTag(value, 1);
                NotifyPropertyChanged("GainIdx2");
            }
        }

        public int QIdx2
        {
            get { return GetQIdxForTag(1); }
            set
            {
                SetQIdxForTag(value, 1);
                NotifyPropertyChanged("QIdx2");
            }
        }

        /// <summary>
        /// Band 3 (tag 2) drives bellFilter3.
        /// </summary>
        public int FcIdx3
        {
            get { return GetFcIdxForTag(2); }
            set
            {
                SetFcIdxForTag(value, 2);
                NotifyPropertyChanged("FcIdx3");
            }
        }

        public int GainIdx3
        {
            get { return GetGainIdxForTag(2); }
            set
            {
                SetGainIdxForTag(value, 2);
                NotifyPropertyChanged("GainIdx3");
            }
        }

        public int QIdx3
        {
            get { return GetQIdxForTag(2); }
            set
            {
                SetQIdxForTag(value, 2);
                NotifyPropertyChanged("QIdx3");
            }
        }

        public int FcIdx4
        {
            get { return GetFcIdxForTag(3); }
            set
            {
                SetFcIdxForTag(value, 3);
                NotifyPropertyChanged("FcIdx4");
            }
        }

        public int GainIdx4
        {
            get { return GetGainIdxForTag(3); }
            set
            {
                SetGainIdxForTag(value, 3);
                NotifyPropertyChanged("GainIdx4");
            }
        }

        public int QIdx4
        {
            get { return GetQIdxForTag(3); }
            set
            {
                SetQIdxForTag(value, 3);
                NotifyPropertyChanged("QIdx4");
            }
        }

        public int FcIdx5
        {
            get { return GetFcIdxForTag(4); }
            set
            {
                SetFcIdxForTag(value, 4);
                NotifyPropertyChanged("FcIdx5");
            }
        }

        public int GainIdx5
        {
            get { return GetGainIdxForTag(4); }
            set
            {
                SetGainIdxForTag(value, 4);
                NotifyPropertyChanged("GainIdx5");
            }
        }

        public int QIdx5
        {
            get { return GetQIdxForTag(4); }
            set
            {
                SetQIdxForTag(value, 4);
                NotifyPropertyChanged("QIdx5");
            }
        }

        /// <summary>
        /// Band 6 (tag 5) drives bellFilter6.
        /// </summary>
        public int FcIdx6
        {
            get { return GetFcIdxForTag(5); }
            set
            {
                SetFcIdxForTag(value, 5);
                NotifyPropertyChanged("FcIdx6");
            }
        }

        public int GainIdx6
        {
            get { return GetGainIdxForTag(5); }
            set
            {
                SetGainIdxForTag(value, 5);
                NotifyPropertyChanged("GainIdx6");
            }
        }

        public int QIdx6
        {
            get { return GetQIdxForTag(5); }
            set
            {
                SetQIdxForTag(value, 5);
                NotifyPropertyChanged("QIdx6");
            }
        }

        public int FcIdx7
        {
            get { return GetFcIdxForTag(6); }
            set
            {
                SetFcIdxForTag(value, 6);
                NotifyPropertyChanged("FcIdx7");
            }
        }

        public int GainIdx7
        {
            get { return GetGainIdxForTag(6); }
            set
            {
                SetGainIdxForTag(value, 6);
                NotifyPropertyChanged("GainIdx7");
            }
        }

        public int QIdx7
        {
            get { return GetQIdxForTag(6); }
            set
            {
                SetQIdxForTag(value, 6);
                NotifyPropertyChanged("QIdx7");
            }
        }

        public int FcIdx8
        {
            get { return GetFcIdxForTag(7); }
            set
            {
                SetFcIdxForTag(value, 7);
                NotifyPropertyChanged("FcIdx8");
            }
        }

        public int GainIdx8
        {
            get { return GetGainIdxForTag(7); }
            set
            {
                SetGainIdxForTag(value, 7);
                NotifyPropertyChanged("GainIdx8");
            }
        }

        public int QIdx8
        {
            get { return GetQIdxForTag(7); }
            set
            {
                SetQIdxForTag(value, 7);
                NotifyPropertyChanged("QIdx8");
            }
        }

        public int FcIdx9
        {
            get { return GetFcIdxForTag(8); }
            set
            {
                SetFcIdxForTag(value, 8);
                NotifyPropertyChanged("FcIdx9");
            }
        }

        public int GainIdx9
        {
            get { return GetGainIdxForTag(8); }
            set
            {
                SetGainIdxForTag(value, 8);
                NotifyPropertyChanged("GainIdx9");
            }
        }

        public int QIdx9
        {
            get { return GetQIdxForTag(8); }
            set
            {
                SetQIdxForTag(value, 8);
                NotifyPropertyChanged("QIdx9");
            }
        }

        /// <summary>
        /// Band 10 (tag 9) is the last tag with a case in the two switch statements, driving
        /// bellFilter10.
        /// </summary>
        public int FcIdx10
        {
            get { return GetFcIdxForTag(9); }
            set
            {
                SetFcIdxForTag(value, 9);
                NotifyPropertyChanged("FcIdx10");
            }
        }

        public int GainIdx10
        {
            get { return GetGainIdxForTag(9); }
            set
            {
                SetGainIdxForTag(value, 9);
                NotifyPropertyChanged("GainIdx10");
            }
        }

        public int QIdx10
        {
            get { return GetQIdxForTag(9); }
            set
            {
                SetQIdxForTag(value, 9);
                NotifyPropertyChanged("QIdx10");
            }
        }

        #endregion

        #region Shelf Filters

        // These filters are per-channel, so we use an array and index

        public int Shelf1GainIdx
        {
            // Reads the shelf gain index for the selected channel. Each shelf keeps its own
            // per-channel array.
            get { return shelf1Gain_index[whichChannel]; }
            set
            {
                // Clamps the index to 0..48. For example, 60 becomes 48 and -3 becomes 0, which
                // keeps every table lookup below within those entries.
                value = Math.Min(value, 48);
                value = Math.Max(value, 0);
                shelf1Gain_index[whichChannel] = value;
                // Maps the index to dB in half-dB steps: 0 gives -12 dB, 24 gives 0 dB and 48
                // gives +12 dB.
                float db = (value - 48) / 2.0f + 12.0f;
                // The boost flag is set only for indices above 24. Index 25 (+0.5 dB) is a boost,
                // while index 24 (0 dB) and below are not.
                fDpsBlock.shelfFilter1.boost = (db > 0);
                fDpsBlock.shelfFilter1.isLowShelf = true;
                // gp and gm split the table value s into 0.5(1+s) and 0.5(1-s), so gp + gm is 1
                // and gp - gm is s. For example, s = 0.5 gives gp = 0.75 and gm = 0.25.
                fDpsBlock.shelfFilter1.gp = 0.5f * (1.0f + fCoeffs.shelfTable[value]);
                fDpsBlock.shelfFilter1.gm = 0.5f * (1.0f - fCoeffs.shelfTable[value]);
                // The allpass section uses the fixed allpass_coef c regardless of gain: b0 = c, b1
                // = -1, a1 = -c, ap = c and a2m1 = c*c - 1. Only gp, gm, gs and boost vary with
                // the index.
                fDpsBlock.shelfFilter1.b0 = DpsCoeffTables.allpass_coef;
                fDpsBlock.shelfFilter1.b1 = -1.0f;
                fDpsBlock.shelfFilter1.a1 = -DpsCoeffTables.allpass_coef;
                // Low shelves take their scale from lowScaleTable, and the high shelves use
                // highScaleTable.
                fDpsBlock.shelfFilter1.gs = fCoeffs.lowScaleTable[value];
                fDpsBlock.shelfFilter1.ap = DpsCoeffTables.allpass_coef;
                fDpsBlock.shelfFilter1.a2m1 = (DpsCoeffTables.allpass_coef * DpsCoeffTables.allpass_coef) - 1.0f;
                // Only the index property is notified. Shelf1GainDbVal is recomputed whenever it
                // is read.
                NotifyPropertyChanged("Shelf1GainIdx");
            }
        }

        /// <summary>
        /// Uses the same index-to-dB formula as the setter. Since the stored index is already
        /// clamped, the result always lies between -12 and +12 dB, for example index 30 gives +3
        /// dB.
        /// </summary>
        public float Shelf1GainDbVal
        {
            get { return (Shelf1GainIdx - 48) / 2.0f + 12.0f; }
        }

        /// <summary>
        /// Same as Shelf1GainIdx except that isLowShelf is false and gs comes from highScaleTable,
        /// making shelfFilter2 a high shelf.
        /// </summary>
        public int Shelf2GainIdx
        {
            get { return shelf2Gain_index[whichChannel]; }
            set
            {
                value = Math.Min(value, 48);
                value = Math.Max(value, 0);
                shelf2Gain_index[whichChannel] = value;
                float db = (value - 48) / 2.0f + 12.0f;
                fDpsBlock.shelfFilter2.boost = (db > 0);
                fDpsBlock.shelfFilter2.isLowShelf = false;
                fDpsBlock.shelfFilter2.gp = 0.5f * (1.0f + fCoeffs.shelfTable[value]);
                fDpsBlock.shelfFilter2.gm = 0.5f * (1.0f - fCoeffs.shelfTable[value]);
                fDpsBlock.shelfFilter2.b0 = DpsCoeffTables.allpass_coef;
                fDpsBlock.shelfFilter2.b1 = -1.0f;
                fDpsBlock.shelfFilter2.a1 = -DpsCoeffTables.allpass_coef;
                fDpsBlock.shelfFilter2.gs = fCoeffs.highScaleTable[value];
                fDpsBlock.shelfFilter2.ap = DpsCoeffTables.allpass_coef;
                fDpsBlock.shelfFilter2.a2m1 = (DpsCoeffTables.allpass_coef * DpsCoeffTables.allpass_coef) - 1.0f;
                NotifyPropertyChanged("Shelf2GainIdx");
            }
        }

        /// <summary>
        /// Index 40 gives (40-48)/2 + 12 = +8 dB.
        /// </summary>
        public float Shelf2GainDbVal
        {
            get { return (Shelf2GainIdx - 48) / 2.0f + 12.0f; }
        }

        /// <summary>
        /// shelfFilter3 is set up as a low shelf, like shelfFilter1, with the same 0..48 clamp.
        /// </summary>
        public int Shelf3GainIdx
        {
            get { return shelf3Gain_index[whichChannel]; }
            set
            {
                value = Math.Min(value, 48);
                value = Math.Max(value, 0);
                shelf3Gain_index[whichChannel] = value;
                float db = (value - 48) / 2.0f + 12.0f;
                fDpsBlock.shelfFilter3.boost = (db > 0);
                fDpsBlock.shelfFilter3.isLowShelf = true;
                fDpsBlock.shelfFilter3.gp = 0.5f * (1.0f + fCoeffs.shelfTable[value]);
                fDpsBlock.shelfFilter3.gm = 0.5f * (1.0f - fCoeffs.shelfTable[value]);
                fDpsBlock.shelfFilter3.b0 = DpsCoeffTables.allpass_coef;
                fDpsBlock.shelfFilter3.b1 = -1.0f;
                fDpsBlock.shelfFilter3.a1 = -DpsCoeffTables.allpass_coef;
                fDpsBlock.shelfFilter3.gs = fCoeffs.lowScaleTable[value];
                fDpsBlock.shelfFilter3.ap = DpsCoeffTables.allpass_coef;
                fDpsBlock.shelfFilter3.a2m1 = (DpsCoeffTables.allpass_coef * DpsCoeffTables.allpass_coef) - 1.0f;
                NotifyPropertyChanged("Shelf3GainIdx");
            }
        }

        public float Shelf3GainDbVal
        {
            get { return (Shelf3GainIdx - 48) / 2.0f + 12.0f; }
        }

        /// <summary>
        /// shelfFilter4 is set up as a high shelf, like shelfFilter2, using highScaleTable.
        /// </summary>
        public int Shelf4GainIdx
        {
            get { return shelf4Gain_index[whichChannel]; }
            set
            {
                value = Math.Min(value, 48);
                value = Math.Max(value, 0);
                shelf4Gain_index[whichChannel] = value;
                float db = (value - 48) / 2.0f + 12.0f;
                fDpsBlock.shelfFilter4.boost = (db > 0);
                fDpsBlock.shelfFilter4.isLowShelf = false;
                fDpsBlock.shelfFilter4.gp = 0.5f * (1.0f + fCoeffs.shelfTable[value]);
                fDpsBlock.shelfFilter4.gm = 0.5f * (1.0f - fCoeffs.shelfTable[value]);
                fDpsBlock.shelfFilter4.b0 = DpsCoeffTables.allpass_coef;
                fDpsBlock.shelfFilter4.b1 = -1.0f;
                fDpsBlock.shelfFilter4.a1 = -DpsCoeffTables.allpass_coef;
                fDpsBlock.shelfFilter4.gs = fCoeffs.highScaleTable[value];
                fDpsBlock.shelfFilter4.ap = DpsCoeffTables.allpass_coef;
                fDpsBlock.shelfFilter4.a2m1 = (DpsCoeffTables.allpass_coef * DpsCoeffTables.allpass_coef) - 1.0f;
                NotifyPropertyChanged("Shelf4GainIdx");
            }
        }

        public float Shelf4GainDbVal
        {
            get { return (Shelf4GainIdx - 48) / 2.0f + 12.0f; }
        }

        #endregion

        #endregion

        #region StereoWidening properties

        /// <summary>
        /// Stores the sensitivity index, then drives the widener's high shelf gain from it. The
        /// sensitivity therefore has no coefficient of its own.
        /// </summary>
        public int SenseSwIdx
        {
            get { return sensitivitySw_index[whichChannel]; }
            set
            {
                sensitivitySw_index[whichChannel] = value;
                // Scales 0..100 onto 0..24, with +0.5 before truncation rounding halves upward.
                // For example, 50 gives 12.5, truncated to 12, and 100 gives 24.5, truncated to
                // 24.
                int hiShelfIdx = (int)((value / 100.0f) * 24.0f + 0.5f);
                // Offsetting by 24 maps sensitivity 0 to shelf index 24 (0 dB) and 100 to index 48
                // (+12 dB). Going through the property setter also recomputes shelfFilterHI and
                // raises its notification before SenseSwIdx's own.
                ShelfSwHiGainIdx = 24 + hiShelfIdx;
                NotifyPropertyChanged("SenseSwIdx");
            }
        }

        /// <summary>
        /// The threshold index selects an inverse threshold from threshTable. The compressor
        /// receives the table value, not the index.
        /// </summary>
        public int ThreshSwIdx
        {
            get { return threshold_index[whichChannel]; }
            set
            {
                threshold_index[whichChannel] = value;
                fStereoWidener.compressor1.inverseThreshold =
                    fCoeffs.threshTable[value];
                NotifyPropertyChanged("ThreshSwIdx");
            }
        }

        /// <summary>
        /// Counts half-dB steps down from index 104: 104 gives 0 dB, 84 gives -10 dB, 103 gives
        /// -0.5 dB and 0 gives -52 dB.
        /// </summary>
        public float ThreshSwDbVal
        {
            get { return -((104 - ThreshSwIdx) / 2.0f); }
        }

        public string ThreshSwDbStr
        {
            get { return StringForDbs(ThreshSwDbVal); }
        }

        /// <summary>
        /// The attack index is stored and replaced by its attackTable entry for the compressor.
        /// </summary>
        public int AttackSwIdx
        {
            get { return attack_index[whichChannel]; }
            set
            {
                attack_index[whichChannel] = value;
                fStereoWidener.compressor1.attack = fCoeffs.attackTable[value];
                NotifyPropertyChanged("AttackSwIdx");
            }
        }

        /// <summary>
        /// The index itself is shown as milliseconds, so index 10 displays "10 ms".
        /// </summary>
        public string AttackSwStr
        {
            get { return AttackSwIdx + " ms"; }
        }

        /// <summary>
        /// The release index selects a releaseTable entry for the compressor.
        /// </summary>
        public int ReleaseSwIdx
        {
            get { return release_index[whichChannel]; }
            set
            {
                release_index[whichChannel] = value;
                fStereoWidener.compressor1.release = fCoeffs.releaseTable[value];
                NotifyPropertyChanged("ReleaseSwIdx");
            }
        }

        /// <summary>
        /// Release is displayed in 5 ms steps, so index 20 shows "100 ms".
        /// </summary>
        public string ReleaseSwStr
        {
            get { return (ReleaseSwIdx * 5) + " ms"; }
        }

        /// <summary>
        /// Unlike the other compressor settings, the compressor is given the ratio index itself
        /// rather than a table value.
        /// </summary>
        public int RatioSwIdx
        {
            get { return ratio_index[whichChannel]; }
            set
            {
                ratio_index[whichChannel] = value;
                // Only the index is passed, so the compressor must interpret it against its own
                // ratio scale.
                fStereoWidener.compressor1.ratioIndex = value;
                NotifyPropertyChanged("RatioSwIdx");
            }
        }

        /// <summary>
        /// Looks up the numeric ratio for display from DpsCoeffTables.ratioArray.
        /// </summary>
        public float RatioSwVal
        {
            get { return DpsCoeffTables.ratioArray[RatioSwIdx]; }
        }

        public string RatioSwStr
        {
            get
            {
                // Ratios above 100 are shown as "infty". Otherwise a ratio of 4 shows as "4.0:1",
                // with one decimal.
                return (RatioSwVal > 100) ?
                "infty" :
                string.Format("{0:0.0}:1", RatioSwVal);
            }
        }

        /// <summary>
        /// A single index sets both crossover halves, so the high-pass and low-pass filters always
        /// share one table row.
        /// </summary>
        public int XOverSwIdx
        {
            get { return xover1_index[whichChannel]; }
            set
            {
                xover1_index[whichChannel] = value;
                // Columns 0 to 2 become b0 to b2, and columns 4 and 5 become a1 and a2. Column 3
                // is not read. Each table value is cast to float.
                fStereoWidener.xover1HI.b0 = (float)DpsCoeffTables.Instance.LinkwitzRiley_hp_Table[value, 0];
                fStereoWidener.xover1HI.b1 = (float)DpsCoeffTables.Instance.LinkwitzRiley_hp_Table[value, 1];
                fStereoWidener.xover1HI.b2 = (float)DpsCoeffTables.Instance.LinkwitzRiley_hp_Table[value, 2];
                fStereoWidener.xover1HI.a1 = (float)DpsCoeffTables.Instance.LinkwitzRiley_hp_Table[value, 4];
                fStereoWidener.xover1HI.a2 = (float)DpsCoeffTables.Instance.LinkwitzRiley_hp_Table[value, 5];
                // The low-pass half reads the same row and columns from the low-pass table.
                fStereoWidener.xover1LO.b0 = (float)DpsCoeffTables.Instance.LinkwitzRiley_lp_Table[value, 0];
                fStereoWidener.xover1LO.b1 = (float)DpsCoeffTables.Instance.LinkwitzRiley_lp_Table[value, 1];
                fStereoWidener.xover1LO.b2 = (float)DpsCoeffTables.Instance.LinkwitzRiley_lp_Table[value, 2];
                fStereoWidener.xover1LO.a1 = (float)DpsCoeffTables.Instance.LinkwitzRiley_lp_Table[value, 4];
                fStereoWidener.xover1LO.a2 = (float)DpsCoeffTables.Instance.LinkwitzRiley_lp_Table[value, 5];
                NotifyPropertyChanged("XOverSwIdx");
            }
        }

        /// <summary>
        /// The crossover frequency comes from the same FcArray as the bell filter centres, so the
        /// crossover index uses the bell filters' frequency scale.
        /// </summary>
        public float XOverSwHz
        {
            get { return DpsCoeffTables.FcArray[XOverSwIdx]; }
        }

        /// <summary>
        /// The crossover label is built exactly like GetFcHzStrForTag, but from the crossover
        /// index.
        /// </summary>
        public string XOverSwHzStr
        {
            get { return FcStrings[XOverSwIdx] + " Hz"; }
        }

        /// <summary>
        /// Drives the widener's low shelf with the same formulas as the DSP block's low shelves,
        /// but without the 0..48 clamp, so the caller must keep the index in range.
        /// </summary>
        public int ShelfSwLoGainIdx
        {
            get { return shelfLOGain_index[whichChannel]; }
            set
            {
                // The index is stored before any lookup, so an out-of-range value is kept even if
                // the table reads below throw.
                shelfLOGain_index[whichChannel] = value;
                float db = (value - 48) / 2.0f + 12.0f;
                fStereoWidener.shelfFilterLO.boost = (db > 0);
                fStereoWidener.shelfFilterLO.isLowShelf = true;
                fStereoWidener.shelfFilterLO.gp = 0.5f * (1.0f + fCoeffs.shelfTable[value]);
                fStereoWidener.shelfFilterLO.gm = 0.5f * (1.0f - fCoeffs.shelfTable[value]);
                fStereoWidener.shelfFilterLO.b0 = DpsCoeffTables.allpass_coef;
                fStereoWidener.shelfFilterLO.b1 = -1.0f;
                fStereoWidener.shelfFilterLO.a1 = -DpsCoeffTables.allpass_coef;
                fStereoWidener.shelfFilterLO.gs = fCoeffs.lowScaleTable[value];
                fStereoWidener.shelfFilterLO.ap = DpsCoeffTables.allpass_coef;
                fStereoWidener.shelfFilterLO.a2m1 = (DpsCoeffTables.allpass_coef * DpsCoeffTables.allpass_coef) - 1.0f;
                NotifyPropertyChanged("ShelfSwLoGainIdx");
            }
        }

        /// <summary>
        /// Same formula as the other shelves: index 16 gives -4 dB and index 48 gives +12 dB.
        /// </summary>
        public float ShelfSwLoGainDbVal
        {
            get { return (ShelfSwLoGainIdx - 48) / 2.0f + 12.0f; }
        }

        /// <summary>
        /// Drives the widener's high shelf and is also called from SenseSwIdx, which supplies
        /// indices 24..48 for sensitivities 0..100. Like the low shelf, this setter does not clamp.
        /// </summary>
        public int ShelfSwHiGainIdx
        {
            get { return shelfHIGain_index[whichChannel]; }
            set
            {
                shelfHIGain_index[whichChannel] = value;
                float db = (value - 48) / 2.0f + 12.0f;
                fStereoWidener.shelfFilterHI.boost = (db > 0);
                fStereoWidener.shelfFilterHI.isLowShelf = false;
                fStereoWidener.shelfFilterHI.gp = 0.5f * (1.0f + fCoeffs.shelfTable[value]);
                fStereoWidener.shelfFilterHI.gm = 0.5f * (1.0f - fCoeffs.shelfTable[value]);
                fStereoWidener.shelfFilterHI.b0 = DpsCoeffTables.allpass_coef;
                fStereoWidener.shelfFilterHI.b1 = -1.0f;
                fStereoWidener.shelfFilterHI.a1 = -DpsCoeffTables.allpass_coef;
                fStereoWidener.shelfFilterHI.gs = fCoeffs.highScaleTable[value];
                fStereoWidener.shelfFilterHI.ap = DpsCoeffTables.allpass_coef;
                fStereoWidener.shelfFilterHI.a2m1 = (DpsCoeffTables.allpass_coef * DpsCoeffTables.allpass_coef) - 1.0f;
                NotifyPropertyChanged("ShelfSwHiGainIdx");
            }
        }

        /// <summary>
        /// Index 36, which is sensitivity 50 through SenseSwIdx, shows as +6 dB.
        /// </summary>
        public float ShelfSwHiGainDbVal
        {
            get { return (ShelfSwHiGainIdx - 48) / 2.0f + 12.0f; }
        }

        /// <summary>
        /// The makeup gain index selects a linear gain from logTable4 for the compressor.
        /// </summary>
        public int MakeupGainSwIdx
        {
            get { return makeupGain_index[whichChannel]; }
            set
            {
                makeupGain_index[whichChannel] = value;
                fStereoWidener.compressor1.makeupGain = fCoeffs.logTable4[value];
                NotifyPropertyChanged("MakeupGainSwIdx");
            }
        }

        /// <summary>
        /// The scale is centred at index 104: index 104 gives +12 dB, 80 gives 0 dB and 0 gives -40
        /// dB.
        /// </summary>
        public float MakeupGainSwDbVal
        {
            get { return (MakeupGainSwIdx - 104) / 2.0f + 12.0f; }
        }

        public string MakeupGainSwDbStr
        {
            get { return StringForDbs(MakeupGainSwDbVal); }
        }

        /// <summary>
        /// mGain_index is a single field, not indexed by whichChannel, so every channel sees the
        /// same value.
        /// </summary>
        public int MGainSwIdx
        {
            get { return mGain_index; }
            set
            {
                mGain_index = value;
                // The logTable2 entry is cast to float and used directly as the widener's mGain
                // multiplier.
                fStereoWidener.mGain = (float)
                    DpsCoeffTables.Instance.logTable2[value];
                NotifyPropertyChanged("MGainSwIdx");
            }
        }
        /// <summary>
        /// Index 24 gives 0 dB and each step is 0.5 dB.
        /// </summary>
        public float MGainSwDb
        {
            get { return (MGainSwIdx - 48) / 2.0f + 12.0f; }
        }
        public string MGainSwDbStr
        {
            get { return StringForDbs(MGainSwDb); }
        }

        /// <summary>
        /// Like MGainSwIdx, the sGain index is one field shared by all channels.
        /// </summary>
        public int SGainSwIdx
        {
            get { return sGain_index; }
            set
            {
                sGain_index = value;
                fStereoWidener.sGain = (float)
                    DpsCoeffTables.Instance.logTable2[value];
                // Computed after sGain is updated so the limit tracks the new gain; an sGain of 2
                // gives a grlimit of 0.5. Because this is float division, a zero table entry
                // yields positive infinity rather than throwing.
                fStereoWidener.grlimit = 1.0f / fStereoWidener.sGain;
                NotifyPropertyChanged("SGainSwIdx");
            }
        }
        /// <summary>
        /// Same half-dB scale as MGainSwDb: index 48 gives +12 dB.
        /// </summary>
        public float SGainSwDb
        {
            get { return (SGainSwIdx - 48) / 2.0f + 12.0f; }
        }
        public string SGainSwDbStr
        {
            get { return StringForDbs(SGainSwDb); }
        }

        /// <summary>
        /// Unlike the M and S gains, the low-band gain is kept per channel and converted through
        /// logTable2.
        /// </summary>
        public int LoGainSwIdx
        {
            get { return loGain_index[whichChannel]; }
            set
            {
                loGain_index[whichChannel] = value;
                fStereoWidener.loGain = (float)
                    DpsCoeffTables.Instance.logTable2[value];
                NotifyPropertyChanged("LoGainSwIdx");
            }
        }
        /// <summary>
        /// Index 40 gives +8 dB.
        /// </summary>
        public float LoGainSwDb
        {
            get { return (LoGainSwIdx - 48) / 2.0f + 12.0f; }
        }
        public string LoGainSwDbStr
        {
            get { return StringForDbs(LoGainSwDb); }
        }

        /// <summary>
        /// The mid-band gain is also per channel and converted through logTable2 into
        /// fStereoWidener.midGain.
        /// </summary>
        public int MidGainSwIdx
        {
            get { return midGain_index[whichChannel]; }
            set
            {
                midGain_index[whichChannel] = value;
                fStereoWidener.midGain = (float)
                    DpsCoeffTables.Instance.logTable2[value];
                NotifyPropertyChanged("MidGainSwIdx");
            }
        }
        #endregion

        #endregion
    }
}
