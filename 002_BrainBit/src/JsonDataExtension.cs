using LitJson;

/// <summary>
/// The game's own additions to LitJson's JsonData, called on a throwaway JsonData with a child
/// that may be null (a JSON null): tmp.ValueStr(jd["Des"]).
/// </summary>
public static class JsonDataExtension
{
    /// <summary>
    /// The value's text, or an empty string for null.
    /// </summary>
    public static string ValueStr(this JsonData self, JsonData value)
    {
        return value == null ? string.Empty : value.ToString();
    }

    /// <summary>
    /// As ValueStr, but "0" when the text is empty.
    /// </summary>
    public static string ValueStr_Zero(this JsonData self, JsonData value)
    {
        string str = ValueStr(self, value);
        return string.IsNullOrEmpty(str) ? "0" : str;
    }
}
