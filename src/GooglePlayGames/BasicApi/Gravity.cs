namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Enum describing popup window gravity patterns.  These values are typically
    /// passed to ScreenCoordinate's constructor.  All values are analogous to
    /// Android's Gravity constants (see android.view.Gravity).
    /// </summary>
    public enum Gravity
    {
        /// <summary>
        /// Android gravity bit flags, combinable, e.g. TOP | CENTER_HORIZONTAL = 0x31.
        /// </summary>
        TOP = 0x30,
        BOTTOM = 0x50,
        LEFT = 0x03,
        RIGHT = 0x05,
        CENTER_HORIZONTAL = 0x01,
    }
}
