namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Network extra gender.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Unknown comes first, so it is the enum's default value.
        /// </summary>
        Unknown,
        Male,
        Female
    }
}
