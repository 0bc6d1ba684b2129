// Temporary until section 3's CategoryTree2 lands (branch s3); removed at that merge.
internal static class CategoryTree2
{
  internal static readonly string ob = ResourceStrings.Get(1387431650);
}
