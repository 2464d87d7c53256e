// Stand-in for the PreciseLocale plug-in (device language, region and currency): answered from the process's culture.
using System.Globalization;

public static class PreciseLocale
{
    // e.g. "en_GB"
    public static string GetLanguageID()
    {
        return GetLanguage() + "_" + GetRegion();
    }

    // e.g. "en"
    public static string GetLanguage()
    {
        string language = CultureInfo.CurrentCulture.TwoLetterISOLanguageName;
        return language == "iv" ? "en" : language;
    }

    // e.g. "GB"
    public static string GetRegion()
    {
        return Region().TwoLetterISORegionName;
    }

    // e.g. "GBP"
    public static string GetCurrencyCode()
    {
        return Region().ISOCurrencySymbol;
    }

    // e.g. "£"
    public static string GetCurrencySymbol()
    {
        return Region().CurrencySymbol;
    }

    static RegionInfo Region()
    {
        CultureInfo culture = CultureInfo.CurrentCulture;
        if (culture.IsNeutralCulture || culture.Name.Length == 0)
        {
            culture = CultureInfo.CreateSpecificCulture(culture.Name.Length == 0 ? "en-US" : culture.Name);
        }
        return new RegionInfo(culture.Name);
    }
}
