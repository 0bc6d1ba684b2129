// Stand-in for the licence key fragments: it holds no real fragment, every method returns "".

internal static class KeyFragments
{
  internal static string Alpha() { return ""; }
  internal static string Bravo() { return ""; }
  internal static string Charlie() { return ""; }
  internal static string Delta() { return ""; }
  internal static string Echo() { return ""; }
  internal static string Foxtrot() { return ""; }
  internal static string Golf() { return ""; }
  internal static string Hotel() { return ""; }
  internal static string India() { return ""; }
  internal static string Juliet() { return ""; }
  internal static string Kilo() { return ""; }
  internal static string Lima() { return ""; }
  internal static string Mike() { return ""; }
  internal static string November() { return ""; }
  internal static string Oscar() { return ""; }
  internal static string Papa() { return ""; }
  internal static string Quebec() { return ""; }
}
