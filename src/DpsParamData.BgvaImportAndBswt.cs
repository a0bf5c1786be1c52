/*
 * Reads a line-based profile text into this object's parameter indices and values, and writes the
 * stereo widener's sections out as text. The importer walks the text strictly in order: each
 * section starts with a fixed key line, followed by a fixed number of value lines, some of which
 * are read and thrown away so the reader stays lined up with the next key. Gain lines go through
 * DpsCoeffTables.LinearToDecibel, and the result is mapped to half-step indices with an offset
 * that depends on the section. Frequencies, Q values and ratios are looked up in DpsCoeffTables
 * arrays. A version number near the top decides which trailing sections are present. The two Bswt
 * methods build the same ten-section string and differ only in the flag passed to each formatting
 * helper.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace WelraTia
{
    public partial class DpsParamData : INotifyPropertyChanged
    {
        /// <summary>
        /// The text must begin with a "version" key and an integer of at least 2, and the sections
        /// must then follow in one fixed order; a missing or out-of-order key raises
        /// FormatException with the ImportProfileError resource. Every exception, including parse
        /// errors or running out of lines, is caught at the end of the method, so the caller never
        /// sees one. Properties assigned before the failing line keep their new values.
        /// </summary>
        public void LoadBgvaVer2FromString(string contents)
        {
            try
            {
                // Every section reads from this one reader, so each ReadLine moves a shared cursor
                // forward; adding or dropping a read anywhere shifts every later key check.
                StringReader sr = new StringReader(contents);

                // Past the end of the text ReadLine returns null, which never equals a key string,
                // so truncated input fails at the next key check.
                if (sr.ReadLine() != "version")
                {
                    throw new FormatException(Properties.Resources.ImportProfileError);
                }

                // int.Parse throws on a null or non-numeric line, and the catch block turns that
                // into an error message as well.
                int version = int.Parse(sr.ReadLine());

                // Versions below 2 are rejected. Each higher version adds sections at the end: 3
                // adds the pitch-shift mode line, 4 virtual bass, 5 the noise gate, 6 the
                // headphone effect, and 7 the resonant filter and the three mode fields.
                if (version < 2)
                {
                    throw new FormatException(Properties.Resources.ImportProfileError);
                }

                // Input gain
                if (sr.ReadLine() != "globalInputGain")
                {
                    throw new FormatException(Properties.Resources.ImportProfileError);
                }

                // The LinearToDecibel result is mapped at two index steps per unit, with 12
                // landing on index 104; a result of 0 gives (0 - 12) * 2 + 104 = 80, and 12.25
                // rounds to 104 or 105 by Math.Round.
                InputGainIdx = (int)Math.Round(((DpsCoeffTables.LinearToDecibel(float.Parse(sr.ReadLine())) - 12.0f) * 2.0f) + 104.0f);

                // Full-band AGC
                if (sr.ReadLine() != "compressor1")
                {
                    throw new FormatException(Properties.Resources.ImportProfileError);
                }

                // Each compressor section holds six value lines: attack, release, makeup gain,
                // threshold, ratio, and a last value that is read and dropped.
                Attack1Idx = int.Parse(sr.ReadLine());
                // Integer division by 5 truncates, so a release of 103 becomes index 20, and every
                // value from 100 through 104 maps to 20.
                Release1Idx = int.Parse(sr.ReadLine()) / 5;
                // Makeup gain uses the same mapping as the input gain, with 12 at index 104.
                MakeupGain1Idx = (int)Math.Round(((DpsCoeffTables.LinearToDecibel(float.Parse(sr.ReadLine())) - 12.0f) * 2.0f) + 104.0f);
                // The threshold index is 104 plus two steps per unit, so a LinearToDecibel result
                // of 0 maps to 104 and -10 maps to 84.
                Thresh1Idx = (int)Math.Round(104.0f + (DpsCoeffTables.LinearToDecibel(float.Parse(sr.ReadLine())) * 2.0f));
                // IndexOf needs an exact float match in ratioArray and returns -1 otherwise;
                // Math.Max raises that to 0, so an unknown ratio selects the first table entry.
                Ratio1Idx = Math.Max(0, Array.IndexOf<float>(DpsCoeffTables.ratioArray, float.Parse(sr.ReadLine())));
                // The sixth value is read only to keep the reader on the next key line.
                sr.ReadLine();

                // 2-band AGC
                if (sr.ReadLine() != "compressor2")
                {
                    throw new FormatException(Properties.Resources.ImportProfileError);
                }

                // Same six-line layout and index formulas as compressor1, applied to the second
                // set of properties.
                Attack2Idx = int.Parse(sr.ReadLine());
                Release2Idx = int.Parse(sr.ReadLine()) / 5;
                MakeupGain2Idx = (int)Math.Round(((DpsCoeffTables.LinearToDecibel(float.Parse(sr.ReadLine())) - 12.0f) * 2.0f) + 104.0f);
                Thresh2Idx = (int)Math.Round(104.0f + (DpsCoeffTables.LinearToDecibel(float.Parse(sr.ReadLine())) * 2.0f));
                Ratio2Idx = Math.Max(0, Array.IndexOf<float>(DpsCoeffTables.ratioArray, float.Parse(sr.ReadLine())));
                sr.ReadLine();

                // 3-band AGC
                if (sr.ReadLine() != "compressor3")
                {
                    throw new FormatException(Properties.Resources.ImportProfileError);
                }
                // Same layout again for the third compressor set.
                Attack3Idx = int.Parse(sr.ReadLine());
                Release3Idx = int.Parse(sr.ReadLine()) / 5;
                MakeupGain3Idx = (int)Math.Round(((DpsCoeffTables.LinearToDecibel(float.Parse(sr.ReadLine())) - 12.0f) * 2.0f) + 104.0f);
                Thresh3Idx = (int)Math.Round(104.0f + (DpsCoeffTables.LinearToDecibel(float.Parse(sr.ReadLine())) * 2.0f));
                Ratio3Idx = Math.Max(0, Array.IndexOf<float>(DpsCoeffTables.ratioArray, float.Parse(sr.ReadLine())));
                sr.ReadLine();

                // Full-band AGC sidechain
                if (sr.ReadLine() != "shelfFilter1")
                {
                    throw new FormatException(Properties.Resources.ImportProfileError);
                }
                // Shelf gains put -12 at index 0 with two steps per unit, so 0 maps to 24 and +12
                // maps to 48; the two lines after the gain are read and discarded.
                Shelf1GainIdx = (int)Math.Round(((DpsCoeffTables.LinearToDecibel(float.Parse(sr.ReadLine())) + 12.0f) * 2.0f));
                sr.ReadLine();
                sr.ReadLine();

                // 2-band AGC sidechain
                if (sr.ReadLine() != "shelfFilter2")
                {
                    throw new FormatException(Properties.Resources.ImportProfileError);
                }
                // The converted value is kept in a local because it feeds two properties.
                float shelf2GainDb = DpsCoeffTables.LinearToDecibel(float.Parse(sr.ReadLine()));
                // Sense1Idx scales the same value so that 12 corresponds to 100. For 6 it is 6 *
                // 100 / 12 = 50, while Shelf2GainIdx becomes (6 + 12) * 2 = 36.
                Sense1Idx = (int)Math.Round(shelf2GainDb * 100.0f / 12.0f);
                Shelf2GainIdx = (int)Math.Round((shelf2GainDb + 12.0f) * 2.0f);
                sr.ReadLine();
                sr.ReadLine();

                // 3-band AGC sidechain
                if (sr.ReadLine() != "shelfFilter3")
                {
                    throw new FormatException(Properties.Resources.ImportProfileError);
                }
                // Same shelf mapping as shelfFilter1, followed by two discarded lines.
                Shelf3GainIdx = (int)Math.Round(((DpsCoeffTables.LinearToDecibel(float.Parse(sr.ReadLine())) + 12.0f) * 2.0f));
                sr.ReadLine();
                sr.ReadLine();

                // AGC HPF sidechains
                if (sr.ReadLine() != "shelfFilter4")
                {
                    throw new FormatException(Properties.Resources.ImportProfileError);
                }
                // Same shelf mapping for the fourth shelf, again with two discarded lines.
                Shelf4GainIdx = (int)Math.Round(((DpsCoeffTables.LinearToDecibel(float.Parse(sr.ReadLine())) + 12.0f) * 2.0f));
                sr.ReadLine();
                sr.ReadLine();

                if (sr.ReadLine() != "lowCutFilter")
                {
                    throw new FormatException(Properties.Resources.ImportProfileError);
                }
                // The value is parsed as a float and the cast truncates toward zero, so "150.7"
                // gives 150.
                InputFcIdx = (int)Single.Parse(sr.ReadLine());
                // Values under 20 are rescaled as (value + 1) * 20, so 4 becomes 100 and 0 becomes
                // 20; values of 20 or more are kept as read.
                if (InputFcIdx < 20)
                {
                    InputFcIdx = (InputFcIdx + 1) * 20;
                }
                // The middle line of this section is skipped. The last line is a bypass flag, and
                // only 1 sets InputFcBypass.
                sr.ReadLine();
                InputFcBypass = (int.Parse(sr.ReadLine()) == 1);

                // Multiband crossovers
                if (sr.ReadLine() != "LRFilter1")
                {
                    throw new FormatException(Properties.Resources.ImportProfileError);
                }
                // The crossover frequency must be an integer line because it goes through
                // int.Parse before it is widened to float for the exact FcArray lookup; a
                // frequency not in the table yields -1. Each LR section then has two discarded
                // lines.
                CompLoFcIdx = Array.IndexOf<float>(DpsCoeffTables.FcArray, int.Parse(sr.ReadLine()));
                sr.ReadLine();
                sr.ReadLine();

                if (sr.ReadLine() != "LRFilter2")
                {
                    throw new FormatException(Properties.Resources.ImportProfileError);
                }
                CompHiFcIdx = Array.IndexOf<float>(DpsCoeffTables.FcArray, int.Parse(sr.ReadLine()));
                sr.ReadLine();
                sr.ReadLine();

                if (sr.ReadLine() != "LRFilter3")
                {
                    throw new FormatException(Properties.Resources.ImportProfileError);
                }
                CompHiFcIdx = Array.IndexOf<float>(DpsCoeffTables.FcArray, int.Parse(sr.ReadLine()));
                sr.ReadLine();
                sr.ReadLine();

                if (sr.ReadLine() != "LRFilter4")
                {
                    throw new FormatException(Properties.Resources.ImportProfileError);
                }
                CompLoFcIdx = Array.IndexOf<float>(DpsCoeffTables.FcArray, int.Parse(sr.ReadLine()));
                sr.ReadLine();
                sr.ReadLine();

                // Band EQ
                if (sr.ReadLine() != "bellFilter1")
                {
                    throw new FormatException(Properties.Resources.ImportProfileError);
                }
                // Band EQ gains put 18 at index 60 with two steps per unit, so a LinearToDecibel
                // result of 0 gives (0 - 18) * 2 + 60 = 24, and -12 gives 0.
                GainIdx1 = (int)Math.Round((((DpsCoeffTables.LinearToDecibel(float.Parse(sr.ReadLine())) - 18.0f) * 2.0f) + 60.0f));
                // Centre frequency and Q are exact matches against FcArray and QArray; a value not
                // in the table gives -1.
                FcIdx1 = Array.IndexOf<float>(DpsCoeffTables.FcArray, float.Parse(sr.ReadLine()));
                // Q is held in a local because the file order is gain, frequency, Q, bypass, while
                // QIdx1 is assigned only after the bypass line has been consumed.
                float Q1 = float.Parse(sr.ReadLine());
                // The tag passed to SetBypassForTag is the zero-based band number, so bellFilter1
                // uses 0 and bellFilter10 uses 9; true is passed only when the line is 1.
                SetBypassForTag((int.Parse(sr.ReadLine()) == 1), 0);
                QIdx1 = Array.IndexOf<float>(DpsCoeffTables.QArray, Q1);

                if (sr.ReadLine() != "bellFilter2")
                {
                    throw new FormatException(Properties.Resources.ImportProfileError);
                }
                // Same four-line layout and mappings as bellFilter1, for band tag 1; the bands
                // that follow repeat it up to tag 9.
                GainIdx2 = (int)Math.Round(((DpsCoeffTables.LinearToDecibel(float.Parse(sr.ReadLine())) - 18.0f) * 2.0f) + 60.0f);
                FcIdx2 = Array.IndexOf<float>(DpsCoeffTables.FcArray, float.Parse(sr.ReadLine()));
                float Q2 = float.Parse(sr.ReadLine());
                SetBypassForTag((int.Parse(sr.ReadLine()) == 1), 1);
                QIdx2 = Array.IndexOf<float>(DpsCoeffTables.QArray, Q2);

                if (sr.ReadLine() != "bellFilter3")
                {
                    throw new FormatException(Properties.Resources.ImportProfileError);
                }
                GainIdx3 = (int)Math.Round(((DpsCoeffTables.LinearToDecibel(float.Parse(sr.ReadLine())) - 18.0f) * 2.0f) + 60.0f);
                FcIdx3 = Array.IndexOf<float>(DpsCoeffTables.FcArray, float.Parse(sr.ReadLine()));
                float Q3 = float.Parse(sr.ReadLine());
                SetBypassForTag((int.Parse(sr.ReadLine()) == 1), 2);
                QIdx3 = Array.IndexOf<float>(DpsCoeffTables.QArray, Q3);

                if (sr.ReadLine() != "bellFilter4")
                {
                    throw new FormatException(Properties.Resources.ImportProfileError);
                }
                GainIdx4 = (int)Math.Round(((DpsCoeffTables.LinearToDecibel(float.Parse(sr.ReadLine())) - 18.0f) * 2.0f) + 60.0f);
                FcIdx4 = Array.IndexOf<float>(DpsCoeffTables.FcArray, float.Parse(sr.ReadLine()));
                float Q4 = float.Parse(sr.ReadLine());
                SetBypassForTag((int.Parse(sr.ReadLine()) == 1), 3);
                QIdx4 = Array.IndexOf<float>(DpsCoeffTables.QArray, Q4);

                if (sr.ReadLine() != "bellFilter5")
                {
                    throw new FormatException(Properties.Resources.ImportProfileError);
                }
                GainIdx5 = (int)Math.Round(((DpsCoeffTables.LinearToDecibel(float.Parse(sr.ReadLine())) - 18.0f) * 2.0f) + 60.0f);
                FcIdx5 = Array.IndexOf<float>(DpsCoeffTables.FcArray, float.Parse(sr.ReadLine()));
                float Q5 = float.Parse(sr.ReadLine());
                SetBypassForTag((int.Parse(sr.ReadLine()) == 1), 4);
                QIdx5 = Array.IndexOf<float>(DpsCoeffTables.QArray, Q5);

                if (sr.ReadLine() != "bellFilter6")
                {
                    throw new FormatException(Properties.Resources.ImportProfileError);
                }
                GainIdx6 = (int)Math.Round(((DpsCoeffTables.LinearToDecibel(float.Parse(sr.ReadLine())) - 18.0f) * 2.0f) + 60.0f);
                FcIdx6 = Array.IndexOf<float>(DpsCoeffTables.FcArray, float.Parse(sr.ReadLine()));
                float Q6 = float.Parse(sr.ReadLine());
                SetBypassForTag((int.Parse(sr.ReadLine()) == 1), 5);
                QIdx6 = Array.IndexOf<float>(DpsCoeffTables.QArray, Q6);

                if (sr.ReadLine() != "bellFilter7")
                {
                    throw new FormatException(Properties.Resources.ImportProfileError);
                }
                GainIdx7 = (int)Math.Round(((DpsCoeffTables.LinearToDecibel(float.Parse(sr.ReadLine())) - 18.0f) * 2.0f) + 60.0f);
                FcIdx7 = Array.IndexOf<float>(DpsCoeffTables.FcArray, float.Parse(sr.ReadLine()));
                float Q7 = float.Parse(sr.ReadLine());
                SetBypassForTag((int.Parse(sr.ReadLine()) == 1), 6);
                QIdx7 = Array.IndexOf<float>(DpsCoeffTables.QArray, Q7);

                if (sr.ReadLine() != "bellFilter8")
                {
                    throw new FormatException(Properties.Resources.ImportProfileError);
                }
                GainIdx8 = (int)Math.Round(((DpsCoeffTables.LinearToDecibel(float.Parse(sr.ReadLine())) - 18.0f) * 2.0f) + 60.0f);
                FcIdx8 = Array.IndexOf<float>(DpsCoeffTables.FcArray, float.Parse(sr.ReadLine()));
                float Q8 = float.Parse(sr.ReadLine());
                SetBypassForTag((int.Parse(sr.ReadLine()) == 1), 7);
                QIdx8 = Array.IndexOf<float>(DpsCoeffTables.QArray, Q8);

                if (sr.ReadLine() != "bellFilter9")
                {
                    throw new FormatException(Properties.Resources.ImportProfileError);
                }
                GainIdx9 = (int)Math.Round(((DpsCoeffTables.LinearToDecibel(float.Parse(sr.ReadLine())) - 18.0f) * 2.0f) + 60.0f);
                FcIdx9 = Array.IndexOf<float>(DpsCoeffTables.FcArray, float.Parse(sr.ReadLine()));
                float Q9 = float.Parse(sr.ReadLine());
                SetBypassForTag((int.Parse(sr.ReadLine()) == 1), 8);
                QIdx9 = Array.IndexOf<float>(DpsCoeffTables.QArray, Q9);

                if (sr.ReadLine() != "bellFilter10")
                {
                    throw new FormatException(Properties.Resources.ImportProfileError);
                }
                // Last EQ band, tag 9; after its four lines the reader must be positioned at
                // globalOutputGain.
                GainIdx10 = (int)Math.Round(((DpsCoeffTables.LinearToDecibel(float.Parse(sr.ReadLine())) - 18.0f) * 2.0f) + 60.0f);
                FcIdx10 = Array.IndexOf<float>(DpsCoeffTables.FcArray, float.Parse(sr.ReadLine()));
                float Q10 = float.Parse(sr.ReadLine());
                SetBypassForTag((int.Parse(sr.ReadLine()) == 1), 9);
                QIdx10 = Array.IndexOf<float>(DpsCoeffTables.QArray, Q10);

                // Output gain
                if (sr.ReadLine() != "globalOutputGain")
                {
                    throw new FormatException(Properties.Resources.ImportProfileError);
                }
                // Output gain puts 23.5 at index 127 with two steps per unit, so a LinearToDecibel
                // result of 0 gives (0 - 23.5) * 2 + 127 = 80. The arithmetic is done in double
                // and rounded before the cast.
                OutputGainIdx = (int)Math.Round((((double)DpsCoeffTables.LinearToDecibel(float.Parse(sr.ReadLine())) - 23.5) * 2.0f) + 127.0f);

                // Output AGC mode
                if (sr.ReadLine() != "bypassMultiband")
                {
                    throw new FormatException(Properties.Resources.ImportProfileError);
                }
                // The three band-bypass flags are all read before any is used, because the mode
                // chosen below depends on their combination.
                int byp_multi = int.Parse(sr.ReadLine());
                if (sr.ReadLine() != "bypassHighband")
                {
                    throw new FormatException(Properties.Resources.ImportProfileError);
                }
                int byp_s_band = int.Parse(sr.ReadLine());
                if (sr.ReadLine() != "bypassMidband")
                {
                    throw new FormatException(Properties.Resources.ImportProfileError);
                }
                int byp_m_band = int.Parse(sr.ReadLine());

                // A multiband value of 1 selects full-band mode. Otherwise a high-band value of 1
                // gives two-band mode whatever the mid-band flag is, and three-band mode is chosen
                // only when the high band value is not 1. For example, multi 0, high 1, mid 0
                // gives AgcType2Band.
                if (byp_multi == 1)
                {
                    OutputAgcMode = OutputAgcType.AgcTypeFullBand;
                }
                else
                {
                    if ((byp_m_band == 1) && (byp_s_band == 1))
                    {
                        OutputAgcMode = OutputAgcType.AgcType2Band;
                    }
                    else if (byp_s_band == 1)
                    {
                        OutputAgcMode = OutputAgcType.AgcType2Band;
                    }
                    else
                    {
                        OutputAgcMode = OutputAgcType.AgcType3Band;
                    }
                }

                // User EQ position
                if (sr.ReadLine() != "userEQPosition")
                {
                    throw new FormatException(Properties.Resources.ImportProfileError);
                }
                // The position is stored as the raw integer without a range check.
                UserEqPosition = int.Parse(sr.ReadLine());

                // Y limiter
                if (sr.ReadLine() != "ylimiter")
                {
                    throw new FormatException(Properties.Resources.ImportProfileError);
                }

                // The Y limiter keeps gain, threshold and ceiling as LinearToDecibel results
                // rather than indices, and it stores the release as read.
                YLimiterGainDb = DpsCoeffTables.LinearToDecibel(float.Parse(sr.ReadLine()));
                YLimiterThreshDb = DpsCoeffTables.LinearToDecibel(float.Parse(sr.ReadLine()));
                YLimiterCeilDb = DpsCoeffTables.LinearToDecibel(float.Parse(sr.ReadLine()));
                YLimiterRelease = float.Parse(sr.ReadLine());
                YLimiterSoftClipEnabled = (int.Parse(sr.ReadLine()) == 1);

                // The enable flag is inverted: 0 in the file enables the limiter, and any other
                // number disables it.
                YLimiterEnabled = (int.Parse(sr.ReadLine()) == 0);

                // W limiter
                if (sr.ReadLine() != "w1limiter")
                {
                    throw new FormatException(Properties.Resources.ImportProfileError);
                }

                // The first W limiter value is read and discarded.
                sr.ReadLine();
                WLimiterThreshDb = DpsCoeffTables.LinearToDecibel(float.Parse(sr.ReadLine()));
                WLimiterCeilDb = DpsCoeffTables.LinearToDecibel(float.Parse(sr.ReadLine()));
                // Threshold and ceiling also get indices that put -80 at 0 with two steps per
                // unit, so 0 maps to 160 and -6 maps to 148.
                WLimiterThreshIdx = (int)Math.Round((WLimiterThreshDb + 80.0f) * 2.0);
                WLimiterCeilIdx = (int)Math.Round((WLimiterCeilDb + 80.0f) * 2.0);
                // The file's release value is halved in float arithmetic, so 100 is stored as 50
                // and 75 as 37.5.
                WLimiterRelease = float.Parse(sr.ReadLine()) / 2.0f;
                // As with the Y limiter, only a 0 in the file enables the W limiter.
                WLimiterEnabled = (int.Parse(sr.ReadLine()) == 0);

                // Pitch shift
                if (sr.ReadLine() != "pitchShifter")
                {
                    throw new FormatException(Properties.Resources.ImportProfileError);
                }
                // The file holds a frequency ratio, which is converted to semitones as 12 *
                // log2(ratio) and rounded; 2.0 gives 12, 0.5 gives -12 and 1.0 gives 0.
                PitchShiftSemitones = (int)Math.Round((12.0 * Math.Log(float.Parse(sr.ReadLine())) / Math.Log(2.0)));
                PitchShiftQuality = int.Parse(sr.ReadLine());
                PitchShiftBypass = (int.Parse(sr.ReadLine()) == 1);
                // The mode line exists only in version 3 and later files; reading it for version 2
                // would consume the next key.
                if (version > 2)
                {
                    PitchShiftMode = int.Parse(sr.ReadLine());
                }

                // Stereo widening AGC
                if (sr.ReadLine() != "stereowiden.compressor1")
                {
                    throw new FormatException(Properties.Resources.ImportProfileError);
                }
                // The stereo-widening compressor uses the same six-line layout, release division
                // and ratio clamp as the main compressors.
                AttackSwIdx = int.Parse(sr.ReadLine());
                ReleaseSwIdx = int.Parse(sr.ReadLine()) / 5;
                // The stereo-widening makeup gain and threshold use the same offset of 104 as the
                // other makeup gains, so 0 dB makeup gives (-24) + 104 = 80.
                MakeupGainSwIdx = (int)Math.Round(((DpsCoeffTables.LinearToDecibel(float.Parse(sr.ReadLine())) - 12.0f) * 2.0f) + 104.0f);
                ThreshSwIdx = (int)Math.Round(104.0f + (DpsCoeffTables.LinearToDecibel(float.Parse(sr.ReadLine())) * 2.0f));
                RatioSwIdx = Math.Max(0, Array.IndexOf<float>(DpsCoeffTables.ratioArray, float.Parse(sr.ReadLine())));
                sr.ReadLine();

                // Stereo widening short time detector filter
                if (sr.ReadLine() != "stereowiden.shelfFilterLO")
                {
                    throw new FormatException(Properties.Resources.ImportProfileError);
                }
                // Same shelf mapping as the main shelves, so 0 maps to 24; two discarded lines
                // follow.
                ShelfSwLoGainIdx = (int)Math.Round(((DpsCoeffTables.LinearToDecibel(float.Parse(sr.ReadLine())) + 12.0f) * 2.0f));
                sr.ReadLine();
                sr.ReadLine();

                // Stereo widening LT detector filter
                if (sr.ReadLine() != "stereowiden.shelfFilterHI")
                {
                    throw new FormatException(Properties.Resources.ImportProfileError);
                }
                ShelfSwHiGainIdx = (int)Math.Round(((DpsCoeffTables.LinearToDecibel(float.Parse(sr.ReadLine())) + 12.0f) * 2.0f));
                // The sense index is computed from the already rounded shelf index with integer
                // arithmetic before 0.5 is added and truncated. Index 36 gives 12 * 100 / 24 = 50,
                // then 50.5 becomes 50; index 29 gives 500 / 24 = 20.
                SenseSwIdx = (int)(((ShelfSwHiGainIdx - 24) * 100 / 24) + 0.5f);
                sr.ReadLine();
                sr.ReadLine();

                // Stereo widening crossover
                if (sr.ReadLine() != "stereowiden.xover1LO")
                {
                    throw new FormatException(Properties.Resources.ImportProfileError);
                }
                // Same integer-then-float exact lookup as the main crossovers, and two further
                // lines are discarded.
                XOverSwIdx = Array.IndexOf<float>(DpsCoeffTables.FcArray, int.Parse(sr.ReadLine()));
                sr.ReadLine();
                sr.ReadLine();

                if (sr.ReadLine() != "stereowiden.xover1HI")
                {
                    throw new FormatException(Properties.Resources.ImportProfileError);
                }
                // All three values of the high crossover section are skipped; only its key is
                // checked.
                sr.ReadLine();
                sr.ReadLine();
                sr.ReadLine();

                // Stereo widening gains
                if (sr.ReadLine() != "stereowiden.loGain")
                {
                    throw new FormatException(Properties.Resources.ImportProfileError);
                }
                // These four gains put 12 at index 48 with two steps per unit, so 0 maps to 24 and
                // -12 maps to 0.
                LoGainSwIdx = (int)Math.Round(((DpsCoeffTables.LinearToDecibel(float.Parse(sr.ReadLine())) - 12.0f) * 2.0f) + 48.0f);

                if (sr.ReadLine() != "stereowiden.midGain")
                {
                    throw new FormatException(Properties.Resources.ImportProfileError);
                }
                MidGainSwIdx = (int)Math.Round(((DpsCoeffTables.LinearToDecibel(float.Parse(sr.ReadLine())) - 12.0f) * 2.0f) + 48.0f);

                if (sr.ReadLine() != "stereowiden.mGain")
                {
                    throw new FormatException(Properties.Resources.ImportProfileError);
                }
                MGainSwIdx = (int)Math.Round(((DpsCoeffTables.LinearToDecibel(float.Parse(sr.ReadLine())) - 12.0f) * 2.0f) + 48.0f);

                if (sr.ReadLine() != "stereowiden.sGain")
                {
                    throw new FormatException(Properties.Resources.ImportProfileError);
                }
                SGainSwIdx = (int)Math.Round(((DpsCoeffTables.LinearToDecibel(float.Parse(sr.ReadLine())) - 12.0f) * 2.0f) + 48.0f);

                // Stereo widening bypass
                if (sr.ReadLine() != "stereowiden.bypass")
                {
                    throw new FormatException(Properties.Resources.ImportProfileError);
                }
                // Only 1 in the file sets UserStereoWideBypass.
                UserStereoWideBypass = (int.Parse(sr.ReadLine()) == 1);

                // Virtual bass
                if (version > 3)
                {
                    if (sr.ReadLine() != "virtualBass")
                    {
                        throw new FormatException(Properties.Resources.ImportProfileError);
                    }
                    // Virtual bass levels use the mapping with -80 at 0 and two steps per unit, so
                    // -20 becomes 120. The response time is stored as read, and the enable flag is
                    // inverted, with 0 meaning enabled.
                    VirtualBassRecLevel = (int)Math.Round((DpsCoeffTables.LinearToDecibel(float.Parse(sr.ReadLine())) + 80.0f) * 2.0f);
                    VirtualBassThresh = (int)Math.Round((DpsCoeffTables.LinearToDecibel(float.Parse(sr.ReadLine())) + 80.0f) * 2.0f);
                    VirtualBassLevelTarget = (int)Math.Round((DpsCoeffTables.LinearToDecibel(float.Parse(sr.ReadLine())) + 80.0f) * 2.0f);
                    VirtualBassMaxBoost = (int)Math.Round((DpsCoeffTables.LinearToDecibel(float.Parse(sr.ReadLine())) + 80.0f) * 2.0f);
                    VirtualBassResponseTime = int.Parse(sr.ReadLine());
                    VirtualBassEnabled = (int.Parse(sr.ReadLine()) == 0);
                }

                // Noise gate
                if (version > 4)
                {
                    if (sr.ReadLine() != "noiseGate")
                    {
                        throw new FormatException(Properties.Resources.ImportProfileError);
                    }
                    // Noise gate scalars are stored as raw floats without conversion, in the order
                    // release, hysteresis, floor, hold, threshold, bypass; only 1 sets the bypass.
                    NoiseGateReleaseScalar = float.Parse(sr.ReadLine());
                    NoiseGateHysteresisScalar = float.Parse(sr.ReadLine());
                    NoiseGateFloorScalar = float.Parse(sr.ReadLine());
                    NoiseGateHoldIdx = int.Parse(sr.ReadLine());
                    NoiseGateThreshScalar = float.Parse(sr.ReadLine());
                    NoiseGateBypass = (1 == int.Parse(sr.ReadLine()));
                }

                // Headphone effect fields
                if (version > 5)
                {
                    if (sr.ReadLine() != "headphoneEffect")
                    {
                        throw new FormatException(Properties.Resources.ImportProfileError);
                    }
                    // The mode is kept as the raw integer and the side gain as the LinearToDecibel
                    // result; only 1 sets the bypass.
                    HeadphonesMode = int.Parse(sr.ReadLine());
                    HeadphonesSideGainDb = DpsCoeffTables.LinearToDecibel(float.Parse(sr.ReadLine()));
                    HeadphonesBypass = (1 == int.Parse(sr.ReadLine()));
                }
                if (version > 6)
                {
                    if (sr.ReadLine() != "resonantLPF")
                    {
                        throw new FormatException(Properties.Resources.ImportProfileError);
                    }
                    // Q is stored as read, while the frequency is an exact FcArray lookup that
                    // gives -1 when the value is not in the table.
                    ResonantLpfQVal = float.Parse(sr.ReadLine());
                    ResonantLpfFreqIdx = Array.IndexOf<float>(DpsCoeffTables.FcArray, float.Parse(sr.ReadLine()));

                    if (sr.ReadLine() != "signalFlowMode")
                    {
                        throw new FormatException(Properties.Resources.ImportProfileError);
                    }
                    // The integer is cast straight to the enum, so a number with no named member
                    // is accepted as it stands; the two fields that follow are handled the same
                    // way.
                    SignalFlowMode = (SignalFlowModes)int.Parse(sr.ReadLine());

                    if (sr.ReadLine() != "lorsarenAgcMode")
                    {
                        throw new FormatException(Properties.Resources.ImportProfileError);
                    }
                    LorsarenAgcMode = (LorsarenAgcIo)int.Parse(sr.ReadLine());

                    if (sr.ReadLine() != "highAgcMode")
                    {
                        throw new FormatException(Properties.Resources.ImportProfileError);
                    }
                    HighAgcMode = (HighAgcModes)int.Parse(sr.ReadLine());
                }

            }
            catch (Exception e)
            {
                // The message goes to the console and to the user through DpsMessages, and then
                // the method returns normally.
                Console.WriteLine(e.Message);
                DpsMessages.ShowErrorMsg(e.Message);
            }
        }

        // Returns the relevant fields in Lorsaren format to send to the dsp
        public string BswtString()
        {
            // Concatenates ten sections of fStereoWidener in a fixed order under short keys,
            // without the "stereowiden." prefix that the import expects, passing false as the last
            // argument to each formatting helper.
            return CompressorToString(fStereoWidener.compressor1, "compressor1", false)
                 + ShelfToString(fStereoWidener.shelfFilterLO, "shelfFilterLO", false)
                 + ShelfToString(fStereoWidener.shelfFilterHI, "shelfFilterHI", false)
                 + LinkwitzRileyToString(fStereoWidener.xover1LO, "xover1LO", false)
                 + LinkwitzRileyToString(fStereoWidener.xover1HI, "xover1HI", false)
                 + GainToString(fStereoWidener.loGain, "loGain", false)
                 + GainToString(fStereoWidener.midGain, "midGain", false)
                 + GainToString(fStereoWidener.mGain, "mGain", false)
                 + GainToString(fStereoWidener.sGain, "sGain", false)
                 + GainToString(fStereoWidener.grlimit, "grlimit", false);
        }

        // Returns the relevant fields in Lorsaren format to send to the dsp, with conversions
        public string BswtStringFixed()
        {
            // Builds the same ten sections in the same order as BswtString but passes true to each
            // helper, so any difference between the two outputs comes from how the helpers treat
            // that flag.
            return CompressorToString(fStereoWidener.compressor1, "compressor1", true)
                 + ShelfToString(fStereoWidener.shelfFilterLO, "shelfFilterLO", true)
                 + ShelfToString(fStereoWidener.shelfFilterHI, "shelfFilterHI", true)
                 + LinkwitzRileyToString(fStereoWidener.xover1LO, "xover1LO", true)
                 + LinkwitzRileyToString(fStereoWidener.xover1HI, "xover1HI", true)
                 + GainToString(fStereoWidener.loGain, "loGain", true)
                 + GainToString(fStereoWidener.midGain, "midGain", true)
                 + GainToString(fStereoWidener.mGain, "mGain", true)
                 + GainToString(fStereoWidener.sGain, "sGain", true)
                 + GainToString(fStereoWidener.grlimit, "grlimit", true);
        }
    }
}
