namespace WelraTia
{
    /// <summary>
    /// The presets that are not speaker presets, by GlobalState.SelectedPresetIdx (A to D are 1 to 4).
    /// </summary>
    public enum PresetIdx
    {
        DRIVE_EQ = 3,
        USER_EQ = 4
    }
}
