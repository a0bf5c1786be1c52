using System;

namespace WelraTia.Custom_Controls
{
    /// <summary>
    /// Raised by the skinned sliders, the EQ pad and CustomDropDown when the user (or the owner's
    /// code) changes their value.
    /// </summary>
    public delegate void ValueChanged(object sender, EventArgs e);
}
