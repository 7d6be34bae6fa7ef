namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Position of an ad on the screen.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// Values are set explicitly, so reordering members leaves their numbers unchanged.
        /// </summary>
        Top = 0,
        Bottom = 1,
        TopLeft = 2,
        TopRight = 3,
        BottomLeft = 4,
        BottomRight = 5,
        Center = 6,
    }
}
