/*
 * Builds five fixed status rows, each pairing a caption label with one of the public value labels,
 * which the owner later fills.
 */
using System.Drawing;
using System.Windows.Forms;

namespace WelraTia.Custom_Controls
{
    /// <summary>
    /// The main window's status lines: a caption and a value label each. The owner writes the
    /// value labels' Text (and PlatformStatus's colour); long values end in an ellipsis.
    /// </summary>
    public class TuningInfoPanel : UserControl
    {
        public TuningInfoPanel()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            string[] captions = { "Activation:", "Connected to:", "Last BGVA saved:", "Last state loaded:", "Platform status:" };
            // Property initializers run before this body, so these labels already exist here;
            // index i pairs captions[i] with values[i], so both lists must keep the same order.
            CustomLabel[] values = { ActivationStatus, ConnectedTo, LastBgvaSaved, LastStateLoaded, PlatformStatus };
            for (int i = 0; i < values.Length; i++)
            {
                CustomLabel caption = new CustomLabel();
                caption.AutoSize = false;
                caption.Text = captions[i];
                caption.TextAlign = ContentAlignment.MiddleLeft;
                // Rows are 26 px apart and 24 px high, leaving 2 px gaps: the fifth row (i = 4)
                // starts at y = 108.
                caption.SetBounds(4, 4 + i * 26, 122, 24);
                values[i].AutoSize = false;
                values[i].AutoEllipsis = true;
                values[i].TextAlign = ContentAlignment.MiddleLeft;
                // The value column starts where the caption ends (4 + 122 = 126); the right anchor
                // lets it stretch with the panel's width.
                values[i].SetBounds(126, 4 + i * 26, 170, 24);
                values[i].Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                Controls.Add(caption);
                Controls.Add(values[i]);
            }
        }

        public CustomLabel ActivationStatus { get; } = new CustomLabel();
        public CustomLabel ConnectedTo { get; } = new CustomLabel();
        public CustomLabel LastBgvaSaved { get; } = new CustomLabel();
        public CustomLabel LastStateLoaded { get; } = new CustomLabel();
        public CustomLabel PlatformStatus { get; } = new CustomLabel();
    }
}
