/*
 * Checks that the State exports write the edited preset from CurParamData and the stored presets
 * from the saved copies. The constructor snapshots CurParamData, the four saved sets and the
 * selected index, and resets all five sets to defaults. It then selects index 2, makes
 * CurParamData the edited preset B, and changes A's input gain. Dispose restores every snapshot
 * and the index and deletes the temporary folder. Because xUnit builds a new instance for each
 * test, every test starts from this setup. SaveAs answers the export's save dialog and returns the
 * written text.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace WelraTia.Tests
{
    public class ExportTests : IDisposable
    {
        static GlobalState State { get { return GlobalState.Instance; } }

        /// <summary>
        /// The GUID in "N" format, 32 hex digits, gives each instance its own folder, which Dispose
        /// deletes recursively.
        /// </summary>
        readonly string fDir = Path.Combine(Path.GetTempPath(), "exporttests-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Field initialisers run before the constructor body, so these capture the objects and the
        /// index before the constructor changes them. The order is the current set, then saved sets
        /// 1 to 4.
        /// </summary>
        readonly DpsParamData[] fKept = { State.CurParamData, State.Saved1ParamData, State.Saved2ParamData, State.Saved3ParamData, State.Saved4ParamData };
        readonly object[] fSnapshots;
        readonly int fSelected = State.SelectedPresetIdx;

        // Preset B is being edited (+12 dB in, 85 Hz high-pass); A holds -12 dB, C and D the defaults.
        public ExportTests()
        {
            // Each snapshot is stored as object. Dispose casts it back to Dictionary<string,
            // object>, so SnapshotOfCurState must return that type or the restore throws.
            fSnapshots = fKept.Select(d => (object)d.SnapshotOfCurState()).ToArray();
            Directory.CreateDirectory(fDir);
            foreach (var d in fKept)
            {
                // The snapshot of a new DpsParamData puts each set back to its default values.
                d.SetCurStateFromSnapshot(new DpsParamData().SnapshotOfCurState());
            }
            // Index 2 selects preset B. The exports below take B from CurParamData, and A, C and D
            // from Saved1, Saved3 and Saved4.
            State.SelectedPresetIdx = 2;
            State.CurParamData.InputGainIdx = 104;
            State.CurParamData.InputFcIdx = 85;
            State.Saved1ParamData.InputGainIdx = 56;
        }

        public void Dispose()
        {
            for (int i = 0; i < fKept.Length; i++)
            {
                fKept[i].SetCurStateFromSnapshot((System.Collections.Generic.Dictionary<string, object>)fSnapshots[i]);
            }
            State.SelectedPresetIdx = fSelected;
            Directory.Delete(fDir, true);
        }

        // Runs an export that asks for its file name in a save dialog, answers the dialog with name and
        // returns what the export wrote.
        string SaveAs(string name, Func<string> export)
        {
            // The full path is typed into the dialog's editable combo box, the one with
            // DropDownStyle DropDown, and the dialog is then accepted. The export must return the
            // bare name, not the path.
            string path = Path.Combine(fDir, name);
            using (TestUtil.WhenDialogOpens(d =>
            {
                TestUtil.Find<ComboBox>(d, c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
                d.AcceptButton.PerformClick();
            }))
            {
                Assert.Equal(name, export());
            }
            // The file is read after the using block has ended the dialog answering.
            return File.ReadAllText(path);
        }

        [Fact]
        public void ExportsWriteTheEditedPresetAndTheStoredOthers()
        {
            DpsParamData a = State.Saved1ParamData, b = State.CurParamData, c = State.Saved3ParamData, d = State.Saved4ParamData;

            string melvibex = SaveAs("m.dat", State.ExportToMelvibex);
            // Only B is written. Its first line is the +12 dB gain: 10^(12/20) ≈ 3.98107, times
            // 2^19 (524288) gives 2087228.12. This rounds to 2087228 and is written as the eight
            // lowercase hex digits "001fd93c".
            Assert.Equal(b.MelvibexParamString(), melvibex);
            // +12 dB as Q19 fixed point
            Assert.StartsWith(((long)Math.Round(Math.Pow(10, 12 / 20.0) * (1 << 19))).ToString("x8") + "\n", melvibex);

            // The 4.1 export holds A, B and C, with the flag true for A and B and false for C, and
            // no D. The CEVA export holds all four, again with true only for A and B.
            Assert.Equal(a.Melvibex4Pt1ParamString(true) + b.Melvibex4Pt1ParamString(true) + c.Melvibex4Pt1ParamString(false),
                         SaveAs("m41.dat", State.ExportToMelvibex4Pt1));
            Assert.Equal(a.MelvibexCevaParamString(true) + b.MelvibexCevaParamString(true) + c.MelvibexCevaParamString(false) + d.MelvibexCevaParamString(false),
                         SaveAs("ceva.dat", State.ExportToMelvibexCeva));

            string edited = b.ArmIndicesString(), stored = a.ArmIndicesString();
            // Both index files must declare preset_0 with A's stored indices and preset_1 with B's
            // edited ones.
            foreach (var indices in new[] { SaveAs("arm.c", State.SaveArmIndicesFile), SaveAs("daltaza.c", State.SaveDaltazaIndicesFile) })
            {
                Assert.Contains("uint8_t preset_0[] = " + stored, indices);
                Assert.Contains("uint8_t preset_1[] = " + edited, indices);
            }

            // The Jacinto 6 source writes 44100 first in each preset, then the input gain: 25 for
            // A and 398 for B. The low-cut filter line carries InputFcIdx 85.
            string j6 = SaveAs("idps.c", State.ExportJacinto6Source);
            Assert.Contains("#define PresetA \\\n{ \\\n   44100, \\\n   25, /* inputGain */", j6);
            Assert.Contains("#define PresetB \\\n{ \\\n   44100, \\\n   398, /* inputGain */", j6);
            Assert.Contains("   85, 0, 0,  /* lowCutFilter */", j6);
        }

        [Fact]
        public void MStarExportFillsTheFolderAndAsksBeforeOverwriting()
        {
            // A first export into the folder returns 0. For each of A to D it writes .bgva and
            // .bswt files under dps_profiles and a .c file under includes that declares that
            // preset's array.
            Assert.Equal(0, State.ExportToMStar(fDir, "0x20000000"));
            foreach (var p in new[] { "A", "B", "C", "D" })
            {
                Assert.True(File.Exists(Path.Combine(fDir, "dps_profiles", p + ".bgva")));
                Assert.True(File.Exists(Path.Combine(fDir, "dps_profiles", p + ".bswt")));
                Assert.Contains("dps_preset_" + p + "[", File.ReadAllText(Path.Combine(fDir, "includes", p + ".c")));
            }
            // A's first fixed-point word (its input gain) is the first memory write of A's script.
            string bgva = File.ReadAllText(Path.Combine(fDir, "dps_profiles", "A.bgva"));
            Assert.StartsWith(State.Saved1ParamData.BgvaString(), bgva);
            Assert.StartsWith(State.CurParamData.BgvaString(), File.ReadAllText(Path.Combine(fDir, "dps_profiles", "B.bgva")));
            // Skips to the first line starting with "Fixed-", then to the line "globalInputGain".
            // The line after that holds the integer. With a gain of 1000, the script would need
            // "mw.l 0x20000000 0x000003E8" and A.c would need " 1000,".
            int gain = int.Parse(bgva.Split('\n').SkipWhile(l => !l.StartsWith("Fixed-")).SkipWhile(l => l != "globalInputGain").ElementAt(1));
            string script = Path.Combine(fDir, "scripts", "A.txt");
            Assert.Contains("\nmw.l 0x20000000 0x" + gain.ToString("X8") + "\n", File.ReadAllText(script));
            Assert.Contains(" " + gain + ",", File.ReadAllText(Path.Combine(fDir, "includes", "A.c")));

            // Exporting again into the same folder, with another address, shows a "Warning" box.
            // Cancelling it must return -1 and leave the earlier script unchanged.
            string before = File.ReadAllText(script);
            string asked = null;
            using (TestUtil.WhenDialogOpens(box => { asked = box.Text; TestUtil.Find<Button>(box, x => x.Text == "Cancel").PerformClick(); }))
            {
                Assert.Equal(-1, State.ExportToMStar(fDir, "0x30000000"));
            }
            Assert.Equal("Warning", asked);
            Assert.Equal(before, File.ReadAllText(script));
        }
    }
}
