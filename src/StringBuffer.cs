/// <summary>
/// Holds a string array and its length; SetSize replaces the array with a new one of null entries,
/// discarding the old contents.
/// </summary>
sealed class StringBuffer
{
    private int _nNum;
    private string[] _sItems;
    internal StringBuffer()
    {
        SetSize(0);
    }
    internal int GetSize()
    {
        return _nNum;
    }
    internal void SetSize(int value)
    {
        _nNum = value;
        _sItems = new string[_nNum];
    }
    internal string[] GetItems()
    {
        return _sItems;
    }
}
