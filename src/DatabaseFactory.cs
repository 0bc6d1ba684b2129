/// <summary>
/// The data set created at start; nothing reads it.
/// </summary>
internal static class DatabaseFactory
{
  internal static System.Data.DataSet Create()
  {
    return new System.Data.DataSet();
  }
}
