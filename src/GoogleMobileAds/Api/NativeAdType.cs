namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents a native ad format type.
    /// </summary>
    public enum NativeAdType
    {
        /// <summary>
        /// Represents a native Custom Template ad format.
        /// </summary>
        CustomTemplate,
    }
}
