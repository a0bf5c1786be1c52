/*
 * Checks that DpsParamData keeps its state across its text, index and snapshot forms, and that its
 * coefficient output follows the parameters. Tuned builds one state away from the defaults. Most
 * tests write that state out in one form, read it into a fresh DpsParamData and compare the
 * written forms of both. Parse and Section turn written text back into numbers or labelled value
 * lines for these comparisons. Two cases are expected to change in transit: the low-only output
 * AGC mode in bgvx text and snapshots, and the step form of the low cut.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;
using Agc = WelraTia.DpsParamData.OutputAgcType;

namespace WelraTia.Tests
{
    public class DpsParamDataTests
    {
        // A state away from the defaults in the main controls, the bands and the widener.
        static DpsParamData Tuned()
        {
            var d = new DpsParamData();
            d.InputGainIdx = 70; d.OutputGainIdx = 90; d.InputFcIdx = 60; d.InputFcBypass = true;
            d.CompLoFcIdx = 15; d.CompHiFcIdx = 40;
            d.Thresh1Idx = 84; d.Attack2Idx = 30; d.Release3Idx = 7; d.Ratio1Idx = 3; d.MakeupGain2Idx = 90;
            d.Shelf1GainIdx = 30; d.Shelf3GainIdx = 12; d.Shelf4GainIdx = 20;
            d.FcIdx3 = 20; d.QIdx3 = 12; d.GainIdx3 = 40; d.SetBypassForTag(true, 5);
            d.OutputAgcMode = Agc.AgcType3Band;
            d.XOverSwIdx = 20; d.LoGainSwIdx = 30; d.SGainSwIdx = 36; d.ShelfSwLoGainIdx = 30; d.RatioSwIdx = 2;
            d.MakeupGainSwIdx = 81; d.ThreshSwIdx = 85;
            d.SignalFlowMode = DpsParamData.SignalFlowModes.SignalFlow2Pt1;
            d.HighAgcMode = DpsParamData.HighAgcModes.HighAgcOutput;
            d.Agc2ReleaseMode = 1; d.Agc3LookAhead = true;
            return d;
        }

        static Queue<int> Parse(string armIndices)
        {
            // The braces and trailing semicolon around the list are stripped, so "{1, 2};" gives a
            // queue of 1 and 2; any other non-number entry throws.
            return new Queue<int>(armIndices.Trim('{', '}', ';').Split(',').Select(s => int.Parse(s.Trim())));
        }

        // The value lines that follow a section label.
        static string Section(string text, string label, int count = 5)
        {
            // If the label is absent, IndexOf gives -1 and the lines are taken from the start of
            // the text, so a misspelt label compares the wrong lines instead of failing.
            var lines = text.Split('\n').ToList();
            return string.Join(",", lines.Skip(lines.IndexOf(label) + 1).Take(count));
        }

        [Fact]
        public void BgvxTextReadsBackToTheSameState()
        {
            var a = Tuned();
            var b = new DpsParamData();
            b.LoadBgvaVer2FromString(a.BgvaVer2String());
            // Comparing the whole written texts of both states, not single properties, covers
            // every value these formats hold.
            Assert.Equal(a.BgvaVer2String(), b.BgvaVer2String());
            Assert.Equal(a.BgvaString(), b.BgvaString());
            Assert.Equal(a.BswtString(), b.BswtString());
        }

        [Fact]
        public void ArmIndicesReadBackToTheSameState()
        {
            var a = Tuned();
            var q = Parse(a.ArmIndicesString());
            var b = new DpsParamData();
            // A result of zero means the whole state was read, and the empty queue shows that
            // every index was used and no more.
            Assert.Equal(0, b.SetCurrentStateFromArmData(q));
            Assert.Empty(q);
            Assert.Equal(a.ArmIndicesString(), b.ArmIndicesString());
            Assert.Equal(a.GetCurrentStateArmData(), b.GetCurrentStateArmData());
            Assert.True(b.IsStateEqualToArmData(a.GetCurrentStateArmData()));
        }

        [Fact]
        public void ShortOrDifferentArmDataIsReported()
        {
            var q = Tuned().GetCurrentStateArmData();
            var b = new DpsParamData();
            // The current state comes to 116 indices.
            Assert.Equal(116, q.Count);
            Assert.False(b.IsStateEqualToArmData(new Queue<int>(q)));
            // With only 50 indices the read reports -1, yet the band 3 frequency from Tuned has
            // already been applied, so values read before the data runs out are kept.
            Assert.Equal(-1, b.SetCurrentStateFromArmData(new Queue<int>(q.Take(50))));
            Assert.Equal(20, b.FcIdx3);
            Assert.False(b.IsStateEqualToArmData(new Queue<int>(q.Take(50))));
        }

        // Each mode must decode to itself; the bgvx bypass flags have no low-only form.
        [Theory]
        [InlineData(Agc.AgcType2Band)]
        [InlineData(Agc.AgcType3Band)]
        [InlineData(Agc.AgcTypeFullBand)]
        [InlineData(Agc.AgcTypeLowOnly)]
        public void OutputAgcModeSurvivesArmIndicesAndBgvx(Agc mode)
        {
            var a = new DpsParamData { OutputAgcMode = mode };
            var arm = new DpsParamData();
            var bgvx = new DpsParamData();
            arm.SetCurrentStateFromArmData(Parse(a.ArmIndicesString()));
            bgvx.LoadBgvaVer2FromString(a.BgvaVer2String());
            Assert.Equal(mode, arm.OutputAgcMode);
            Assert.Equal(mode == Agc.AgcTypeLowOnly ? Agc.AgcType2Band : mode, bgvx.OutputAgcMode);
        }

        [Fact]
        public void SnapshotRestoresTheState()
        {
            var a = Tuned();
            a.UserEqBassGainIdx = 30; a.WLimiterRelease = 25; a.NoiseGateBypass = false;
            var snap = a.SnapshotOfCurState();
            var b = new DpsParamData();
            b.SetCurStateFromSnapshot(snap);
            b.SwSetCurStateFromSnapshot(a.SwSnapshotOfCurState());
            var back = b.SnapshotOfCurState();
            // Every key of the first snapshot must come back equal, including the values set just
            // above that Tuned leaves alone.
            foreach (var kv in snap)
            {
                Assert.Equal(kv.Value, back[kv.Key]);
            }
            Assert.Equal(a.BgvaVer2String(), b.BgvaVer2String());

            a.OutputAgcMode = Agc.AgcTypeLowOnly;
            b.SetCurStateFromSnapshot(a.SnapshotOfCurState());
            // As with bgvx text, a snapshot restore turns low-only into 2-band.
            Assert.Equal(Agc.AgcType2Band, b.OutputAgcMode);
        }

        [Fact]
        public void EqBandChangesItsOwnCoefficientsInBgva()
        {
            var d = new DpsParamData();
            string other = Section(d.BgvaString(), "bellFilter3");
            string flat = Section(d.BgvaString(), "bellFilter4");
            // A band at its defaults starts its coefficient lines with 1 then 0. Each later change
            // must alter band 4's lines and leave band 3's as they were.
            Assert.StartsWith("1,0,", flat);
            d.FcIdx4 = 30;
            string fc = Section(d.BgvaString(), "bellFilter4");
            d.QIdx4 = 2;
            string q = Section(d.BgvaString(), "bellFilter4");
            d.GainIdx4 = 50;
            string gain = Section(d.BgvaString(), "bellFilter4");
            Assert.NotEqual(flat, fc);
            Assert.NotEqual(fc, q);
            Assert.NotEqual(q, gain);
            Assert.Equal(other, Section(d.BgvaString(), "bellFilter3"));
        }

        [Fact]
        public void BswtTextCarriesTheWidenerSettings()
        {
            var d = new DpsParamData { SGainSwIdx = 36, RatioSwIdx = 3 };
            var l = d.BswtString().Split('\n').ToList();
            float s = float.Parse(l[l.IndexOf("sGain") + 1]);
            // Index 36 gives an sGain of 6 dB, checked to three decimals, and grlimit is its
            // reciprocal.
            Assert.Equal(6f, DpsCoeffTables.LinearToDecibel(s), 3);
            Assert.Equal(1 / s, float.Parse(l[l.IndexOf("grlimit") + 1]), 5);
            // The fifth line after the compressor1 label carries the ratio index 3 set above.
            Assert.Equal("3", l[l.IndexOf("compressor1") + 5]);
            var f = d.BswtStringFixed().Split('\n').ToList();
            // The fixed-point sGain word divided by DPS_Q27 must give the float sGain.
            Assert.Equal(s, int.Parse(f[f.IndexOf("sGain") + 1]) / (float)DpsParamData.DPS_Q27, 5);
        }

        // The Melvibex and Jacinto readers give the low cut as a 20 Hz step below 20.
        [Fact]
        public void LowCutStepFormIsTakenAsHz()
        {
            var a = new DpsParamData { InputFcIdx = 3 };
            var b = new DpsParamData();
            b.LoadBgvaVer2FromString(a.BgvaVer2String());
            // A low cut written with index 3 reads back as 80, and the lowCutFilter coefficients
            // of both states must match.
            Assert.Equal(80, b.InputFcIdx);
            Assert.Equal(Section(a.BgvaString(), "lowCutFilter", 6), Section(b.BgvaString(), "lowCutFilter", 6));
        }

        [Fact]
        public void FixedPointWordsReadBack()
        {
            uint q19 = DpsParamData.DPS_Q19;
            Assert.Equal(0.7f, DpsParamData.FixedToFloat(DpsParamData.DPS_Fixed(0.7f, q19), q19), 5);
            Assert.Equal(-0.25f, DpsParamData.FixedToFloat(DpsParamData.DPS_Fixed(-0.25f, q19), q19), 5);
            // 1.0 in Q31 is 2^31, which the word holds as 80000000.
            Assert.Equal("80000000", DpsParamData.DPS_Fixed(1f, DpsParamData.DPS_Q31).ToString("x8"));
        }
    }
}
