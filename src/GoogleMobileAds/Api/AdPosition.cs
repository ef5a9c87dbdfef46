namespace GoogleMobileAds.Api
{
    // Represents positions for banners.
    // Please see https://developers.google.com/mobile-ads-sdk/docs/#banners
    public enum AdPosition
    {
        // Top of screen.
        Top,

        // Bottom of screen.
        Bottom
    }
}
