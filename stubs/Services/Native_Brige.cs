// Stand-in for the phone bridge: language and country from the machine's culture, a UUID kept in PlayerPrefs, the machine's network state.
using System;
using System.Globalization;
using System.Net.NetworkInformation;
using UnityEngine;

public static class Native_Brige
{
    // Set by a test to fix isOnline().
    public static bool? Online;

    // The phone language's English name, e.g. "English", "Korean".
    public static string GetLanguage()
    {
        CultureInfo culture = CultureInfo.CurrentUICulture;
        while (!culture.IsNeutralCulture && !culture.Equals(CultureInfo.InvariantCulture))
        {
            culture = culture.Parent;
        }
        if (culture.Equals(CultureInfo.InvariantCulture))
        {
            return "English";
        }
        return culture.EnglishName;
    }

    // Three-letter country code, e.g. "KOR".
    public static string GetCountry_ISO_3166_1()
    {
        try
        {
            if (CultureInfo.CurrentCulture.Name.Length > 0)
            {
                string code = RegionInfo.CurrentRegion.ThreeLetterISORegionName;
                if (code.Length == 3)
                {
                    return code;
                }
            }
        }
        catch (ArgumentException)
        {
        }
        return "USA";
    }

    public static string GetUUID()
    {
        if (!PlayerPrefs.HasKey("UUID"))
        {
            PlayerPrefs.SetString("UUID", Guid.NewGuid().ToString());
        }
        return PlayerPrefs.GetString("UUID");
    }

    public static bool isOnline()
    {
        if (Online.HasValue)
        {
            return Online.Value;
        }
        return NetworkInterface.GetIsNetworkAvailable();
    }
}
