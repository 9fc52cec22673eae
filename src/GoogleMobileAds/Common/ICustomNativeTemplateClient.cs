using System.Collections.Generic;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Contract for one loaded custom template ad. The keys passed to the getters come from
    /// GetAvailableAssetNames.
    /// </summary>
    public interface ICustomNativeTemplateClient
    {
        // Returns this native ad's corresponding Google Mobile Ads Native Ad Format ID.
        string GetTemplateId();
        // Returns the image corresponding to the provided key as a byte array.
        byte[] GetImageByteArray (string key);
        // Returns the available asset names.
        List<string> GetAvailableAssetNames();
        // Returns the value associated with the provided key.
        string GetText (string key);
        // Performs the click action associated with this native ad.
        void PerformClick(string assetName);
        // Records an impression event for this native ad. 
        void RecordImpression();
    }
}
