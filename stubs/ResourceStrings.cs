// Stand-in for the program's hidden-string table: it decodes nothing and holds no text.
// Get, cld and GetString are one function under three names; each returns the id's decimal digits,
// so every place that asks for the same id gets the same placeholder.
using System.Globalization;

internal static class ResourceStrings
{
  internal static string Get(int id) { return id.ToString(CultureInfo.InvariantCulture); }

  internal static string cld(int id) { return Get(id); }

  internal static string GetString(int id) { return Get(id); }
}
