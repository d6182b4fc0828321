using System.Globalization;

/// <summary>
/// Stands in for the program's hidden string table: every id reads as its own decimal text.
/// </summary>
public static class StringTable
{
    public static string Get(int id)
    {
        return id.ToString(CultureInfo.InvariantCulture);
    }

    public static string GetString(int id)
    {
        return Get(id);
    }
}
