/*
 * Returns a display name for a parameter group, leaving every value unchanged when the language is
 * "en" and otherwise looking up a label for three fixed group names.
 */
namespace TelleFen.Revit.Extentions.Common.Controls;

public class ListViewFieldsTranslation
{
    public static string TranslateGroupField(string value)
    {
        if (Ac.Mui.Localization.Language == "en")
        {
            return value;
        }

        // Use the user's language
        if (value == "Identity Data")
        {
            return Ac.Mui.Localization.GetString("labelIdentityData", "Identity Data.");
        }

        if (value == "Other")
        {
            return Ac.Mui.Localization.GetString("labelOther", "Other.");
        }

        if (value == "Graphics")
        {
            return Ac.Mui.Localization.GetString("labelGraphics", "Graphics.");
        }

        // Group names other than those three come back exactly as given.
        return value;
    }
}
