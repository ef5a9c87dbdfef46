namespace GoogleMobileAds.Api
{
    // Enum representing genders.
    public enum Gender
    {
        /// <summary>
        /// Explicit values so the numbers handed to the native SDK stay the same.
        /// </summary>
        Unknown = 0,
        Male = 1,
        Female = 2
    }
}
