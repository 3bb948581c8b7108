namespace GoogleMobileAds.Api
{
    /// <summary>
    /// The ad position when placed on the screen.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// Places the ad at the top of the device's screen.
        /// </summary>
        Top,

        /// <summary>
        /// Places the ad at the bottom of the device's screen.
        /// </summary>
        Bottom,

        /// <summary>
        /// Places the ad in the top-left of the device's screen.
        /// </summary>
        TopLeft,

        /// <summary>
        /// Places the ad in the top-right of the device's screen.
        /// </summary>
        TopRight,

        /// <summary>
        /// Places the ad in the bottom-left of the device's screen.
        /// </summary>
        BottomLeft,

        /// <summary>
        /// Places the ad in the bottom-right of the device's screen.
        /// </summary>
        BottomRight
    }
}
