/*
 * Looks up named strings in the project's resource manager, either for the current UI culture or
 * for a given culture, yielding null for an unknown name.
 */
using System;
using System.Text;
using System.Globalization;

public static class C_Localization
{
    public static string GetResouceString(String name)
    {
        return ZalnoLin.Properties.Resources.ResourceManager.GetString(name);
    }
    public static string GetResouceString(String name, CultureInfo culture)
    {
        return ZalnoLin.Properties.Resources.ResourceManager.GetString(name, culture);
    }
}
