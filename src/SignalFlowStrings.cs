/*
 * Holds the label of each signal flow block as a compile-time constant, which the compiler copies
 * into every place that uses it.
 */
namespace WelraTia
{
    /// <summary>
    /// The block labels of the signal flow panel.
    /// </summary>
    public static class SignalFlowStrings
    {
        public const string AudioInput    = "Audio Input";
        /// <summary>
        /// The \n inside a label splits it into two lines of text, here Noise and Gate.
        /// </summary>
        public const string NoiseGate     = "Noise\nGate";
        public const string StereoWide    = "Stereo\nWide";
        public const string Hpf           = "HPF";
        public const string VirtualSub    = "Virtual\nSub";
        public const string Eq            = "EQ";
        public const string LorsarenAgc   = "Lorsaren\nAGC";
        public const string TriBandXover  = "3-Band\nCrossover";
        public const string TwoBandXover  = "2-Band\nCrossover";
        public const string NoXover       = "No\nCrossover";
        public const string LowAgc        = "Low\nAGC";
        public const string HighAgc       = "High\nAGC";
        public const string Limiter       = "Limiter";
        public const string LimiterDashes = "- - -";
        public const string AudioOutput   = "Audio\nOutput";
        /// <summary>
        /// The output names R, High, L and Low are single words with no line break.
        /// </summary>
        public const string OutputRight   = "R";
        public const string OutputHigh    = "High";
        public const string OutputLeft    = "L";
        public const string OutputLow     = "Low";
        public const string Sub           = "Sub";
    }
}
