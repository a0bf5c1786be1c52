namespace WelraTia.Custom_Controls
{
    /// <summary>
    /// The horizontal form of VertSliderReadout: name above, track in the middle running from
    /// MinVal at the left to MaxVal at the right, readout below.
    /// </summary>
    public class HorzSliderReadout : VertSliderReadout
    {
        public HorzSliderReadout()
        {
            IsVertical = false;
        }
    }
}
