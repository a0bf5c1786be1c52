/*
 * Declares the lookup tables, option enums and coefficient record types that the rest of
 * DpsParamData works with, and runs no logic itself. The static tables and scale constants are
 * shared by every instance, and since none is const or readonly, a change to any of them affects
 * every caller. The private structs nest: compressor, filter and shelf records sit by value inside
 * StereoWideningBlock and DPSBlock, so copying a block copies every coefficient it holds.
 */
using System.Xml.Serialization;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.ComponentModel;

namespace WelraTia
{
    public partial class DpsParamData : INotifyPropertyChanged
    {
        /// <summary>
        /// Center-frequency labels in ascending order; from one thousand up, "k" takes the place of
        /// the decimal point, as in "1k12" and "12k5", so these labels stay four characters wide.
        /// </summary>
        public static string[] FcStrings = { "28", "31", "35", "40", "45", "50", "56", "63", "70", "80", "90", "100", "112", "125", "141", "160", "180", "200", "225", "250",
            "280", "315", "350", "400", "450", "500", "560", "630", "700", "800", "900", "1k00", "1k12", "1k25", "1k40", "1k60", "1k80", "2k00", "2k25", "2k50", "2k80", "3k15", "3k50", "4k00", "4k50", "5k00", "5k60", "6k30", "7k00",
            "8k00", "9k00", "10k0", "11k2", "12k5", "14k1", "16k0", "18k0", "20k0" };

        public enum SignalFlowModes
        {
            SignalFlowDefault,
            SignalFlow1Pt1OneLow,
            SignalFlow1Pt1TwoLow,
            SignalFlow2Pt1
        };

        public enum OutputAgcType
        {
            AgcType2Band,
            AgcType3Band,
            AgcTypeFullBand,
            AgcTypeLowOnly,
            AgcTypeNone
        };

        /// <summary>
        /// Explicit values here and in HighAgcModes pin each name to 0 or 1, so reordering the
        /// members leaves their integer values unchanged.
        /// </summary>
        public enum LorsarenAgcIo
        {
            LorsarenAgcInput = 0,
            LorsarenAgcOutput = 1
        };

        public enum HighAgcModes
        {
            HighAgcHighBand = 0,
            HighAgcOutput = 1
        };

        /// <summary>
        /// As a struct, reading this from a field or variable yields a copy; edits must go through
        /// the owning field or be assigned back, or they are silently dropped.
        /// </summary>
        private struct StereoWideningBlock
        {
            public compressor compressor1;

            public shelfFilter shelfFilterLO, shelfFilterHI;

            public linkwitzRileyFilter xover1LO, xover1HI;

            public float loGain, midGain, mGain, sGain, grlimit;
        }

        /// <summary>
        /// Precomputed coefficients; bypass is an int here while the crossover record uses a bool.
        /// </summary>
        private struct bellFilter
        {
            public float a0, a1, a2, a3, a4, gp, gm, b0, b1;
            public int bypass;
        }

        /* coeffs for DPSLinkwitzRileyFilter */
        private struct linkwitzRileyFilter
        {
            public float b0, b1, b2, a1, a2;
            public bool bypass;
        }

        private struct shelfFilter
        {
            public float gp, gm, ap, gs, a2m1, b0, b1, a1;
            public bool boost, isLowShelf;
        }

        private struct compressor
        {
            public double attack, release;
            public float makeupGain, inverseThreshold;
            public int ratioIndex;
        }

        /// <summary>
        /// Gathers one chain's coefficient sets: three compressors, twelve bell filters, four
        /// shelves, a low-cut filter and four crossover filters, all held by value.
        /// </summary>
        private struct DPSBlock
        {
            /* Init control booleans */
            public bool global_bypass_multiband;
            public bool global_bypass_highband;
            public bool global_bypass_midband;

            /* Init control gains */
            public float global_input_gain;
            public float global_output_gain;

            /* AGC */
            public compressor compressor1;
            public compressor compressor2;
            public compressor compressor3;

            /* Bell Filters */
            public bellFilter bellFilter1;
            public bellFilter bellFilter2;
            public bellFilter bellFilter3;
            public bellFilter bellFilter4;
            public bellFilter bellFilter5;
            public bellFilter bellFilter6;
            public bellFilter bellFilter7;
            public bellFilter bellFilter8;
            public bellFilter bellFilter9;
            public bellFilter bellFilter10;
            public bellFilter bellFilter11;
            public bellFilter bellFilter12;

            /* Shelf Filters */
            public shelfFilter shelfFilter1, shelfFilter2, shelfFilter3, shelfFilter4;

            /* Crossover */
            public linkwitzRileyFilter lowCutFilter;
            public linkwitzRileyFilter LRFilter1;
            public linkwitzRileyFilter LRFilter2;
            public linkwitzRileyFilter LRFilter3;
            public linkwitzRileyFilter LRFilter4;
        }

        /// <summary>
        /// Gain lookup by step index: it starts at 0, rises monotonically, and its last entry
        /// equals DPS_Q27 (134217728). Neighbouring entries keep a near-constant ratio, e.g. 150595
        /// / 142171 ≈ 1.059.
        /// </summary>
        public static int[] user_gain_table = { 0,142171,150595,159518,168970,178982,189588,200821,212721,225325,238677,252819,267800,283668,300476,318280,337140,357116,
        378277,400691,424434,449583,476222,504440,534330,565991,599529,635053,672682,712541,754762,799484,846857,897036,950189,1006491,1066129,1129302,1196217,1267097,
        1342177,1421706,1505948,1595181,1689701,1789822,1895876,2008214,2127208,2253252,2386766,2528191,2677996,2836677,3004761,3182804,3371397,3571165,3782770,4006913,
        4244337,4495830,4762224,5044404,5343304,5659914,5995286,6350528,6726821,7125410,7547618,7994842,8468566,8970360,9501887,10064910,10661293,11293014,11962168,12670971,
        13421773,14217063,15059477,15951807,16897010,17898222,18958758,20082136,21272076,22532526,23867662,25281910,26779958,28366770,30047606,31828040,33713968,35711648,
        37827696,40069128,42443372,44958300,47622248,50444044,53433040,56599148,59952856,63505288,67268208,71254104,75476176,79948416,84685664,89703600,95018872,100649096,
        106612928,112930144,119621672,126709704,134217728 };
        /// <summary>
        /// Scale constants: DPS_Q14, DPS_Q19, DPS_Q27, DPS_Q29 and DPS_Q31 are 2^14, 2^19, 2^27,
        /// 2^29 and 2^31, while DPS_Q23 is 2^23 − 1.
        /// </summary>
        public static uint DPS_Q14 = 16384;
        public static uint DPS_Q19 = 524288;
        public static uint DPS_Q23 = 8388607;
        public static uint DPS_Q27 = 134217728;
        public static uint DPS_Q29 = 536870912;
        /// <summary>
        /// 2147483648 fits in uint but exceeds int.MaxValue, so an unchecked cast to int wraps it
        /// to int.MinValue.
        /// </summary>
        public static uint DPS_Q31 = 2147483648;
    }
}
