using System.Windows.Forms;
using WelraTia.Custom_Controls;
using Xunit;
using static WelraTia.Tests.TestUtil;

namespace WelraTia.Tests
{
    // Needs DISPLAY (Xvfb): drives the skinned controls of the parameter window as a user does.
    public class ControlsTests
    {
        static void Mouse(Control c, string handler, int x, int y)
        {
            Send(c, handler, new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
        }

        static ParameterForm OpenParameterForm()
        {
            GlobalState.Instance.DataIsUnsynced = false;
            var form = new ParameterForm();
            form.Show();
            return form;
        }

        [Fact]
        public void SliderAndEqPadReachTheParameters()
        {
            ParameterForm form = OpenParameterForm();
            DpsParamData data = GlobalState.Instance.CurParamData;
            VertSliderReadout gain = Field<VertSliderReadout>(form, "fInputGainSlider");
            // Every readout is filled from the bound data as soon as the window opens.
            Assert.Equal(data.InputGainDbStr, gain.TextVal);
            foreach (Control c in form.Controls)
            {
                Assert.False(c is VertSliderReadout && ((VertSliderReadout)c).TextVal == "", c.Name);
            }

            // Pressing below the track gives the bottom value, dragging above it the top one.
            Mouse(gain, "OnMouseDown", gain.Width / 2, gain.Height - 1);
            Assert.Equal(gain.MinVal, data.InputGainIdx);
            Mouse(gain, "OnMouseMove", gain.Width / 2, 0);
            Assert.Equal(gain.MaxVal, data.InputGainIdx);
            Mouse(gain, "OnMouseMove", gain.Width / 2, gain.Height / 2);
            Assert.InRange(data.InputGainIdx, gain.MinVal + 1, gain.MaxVal - 1);
            Assert.Equal(gain.CurValue, data.InputGainIdx);
            Assert.Equal(data.InputGainDbStr, gain.TextVal);

            // Third band: top right corner is the highest frequency and gain, bottom left the lowest.
            EQPadReadout pad = Field<EQPadReadout>(form, "fEqPad3");
            Mouse(pad, "OnMouseDown", pad.Width - 1, 0);
            Assert.Equal(pad.MaxValX, data.FcIdx3);
            Assert.Equal(pad.MaxValY, data.GainIdx3);
            Mouse(pad, "OnMouseMove", 0, pad.Height - 1);
            Assert.Equal(pad.MinValX, data.FcIdx3);
            Assert.Equal(pad.MinValY, data.GainIdx3);

            // Arrow keys step the ball; the wheel and Page Up/Down step Q.
            Send(pad, "OnKeyDown", new KeyEventArgs(Keys.Right));
            Send(pad, "OnKeyDown", new KeyEventArgs(Keys.Up));
            Assert.Equal(pad.MinValX + 1, data.FcIdx3);
            Assert.Equal(pad.MinValY + 1, data.GainIdx3);
            pad.CurValQ = 1;
            Send(pad, "OnMouseWheel", new MouseEventArgs(MouseButtons.None, 0, 0, 0, 120));
            Assert.Equal(2, data.QIdx3);
            Send(pad, "OnKeyDown", new KeyEventArgs(Keys.PageDown));
            Send(pad, "OnKeyDown", new KeyEventArgs(Keys.PageDown));
            Assert.Equal(0, data.QIdx3);
            Assert.Equal(data.GetFcHzStrForTag(2), pad.TextVal1);
            Assert.Equal(data.GetGainDbStrForTag(2), pad.TextVal2);
            Assert.Equal(data.GetQStrForTag(2), pad.TextVal3);
            form.Hide();
        }

        [Fact]
        public void ValuesStayInsideTheirRanges()
        {
            ParameterForm form = OpenParameterForm();
            DpsParamData data = GlobalState.Instance.CurParamData;
            VertSliderReadout gain = Field<VertSliderReadout>(form, "fInputGainSlider");
            gain.CurValue = gain.MaxVal + 50;
            Assert.Equal(gain.MaxVal, data.InputGainIdx);
            gain.CurValue = gain.MinVal - 1;
            Assert.Equal(gain.MinVal, data.InputGainIdx);
            // Readout sliders hold table indices, so they move in whole steps.
            gain.CurValue = gain.MinVal + 10.4f;
            Assert.Equal(gain.MinVal + 10, gain.CurValue);

            // The band's Q index never passes the last row of the Q table.
            EQPadReadout pad = Field<EQPadReadout>(form, "fEqPad3");
            pad.CurValQ = 99;
            Assert.Equal(DpsCoeffTables.QArray.Length - 1, data.QIdx3);
            Send(pad, "OnMouseWheel", new MouseEventArgs(MouseButtons.None, 0, 0, 0, 120));
            Assert.Equal(DpsCoeffTables.QArray.Length - 1, data.QIdx3);
            form.Hide();
        }
    }
}
