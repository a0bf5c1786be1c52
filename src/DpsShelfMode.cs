namespace WelraTia
{
    public static class DpsShelfMode
    {
        /// <summary>
        /// The shelf type sent to the device; a low shelf is 1, as Tuning_ShelfFilter_SetIsLowShelf takes it.
        /// </summary>
        public enum BreakFreqModes
        {
            SHELFMODE_HIGHSHELF = 0,
            SHELFMODE_LOWSHELF = 1
        }
    }
}
