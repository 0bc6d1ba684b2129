/*
 * A typed list of StringBuffer objects built on CollectionBase, plus a holder that creates one
 * empty list and always hands out that same instance. The collection adds typed add, insert,
 * remove and lookup methods over the base list.
 */
using System.Collections;

sealed class BufferHolder
{
    private StringBufferCollection items;
    internal BufferHolder()
    {
        items = new StringBufferCollection();
    }
    internal StringBufferCollection GetList() { return items; }
}

[global::System.Reflection.DefaultMember("Item")]
internal sealed class StringBufferCollection : CollectionBase
{
    internal StringBufferCollection()
    {
    }
    internal StringBuffer GetItem(int index)
    {
        return (StringBuffer)List[index];
    }
    internal StringBuffer Add(StringBuffer value)
    {
        List.Add(value);
        return value;
    }
    internal void AddRange(StringBuffer[] values)
    {
        // A null array throws before anything is added, but a null element makes the base list
        // throw partway through, leaving the earlier elements added.
        if (values == null)
        {
            throw new System.ArgumentNullException(ResourceStrings.cld(1387442227));
        }
        foreach (StringBuffer value in values)
        {
            Add(value);
        }
    }
    internal void Remove(StringBuffer value)
    {
        // Removes only the first matching entry and does nothing when the value is absent.
        List.Remove(value);
    }
    internal int IndexOf(StringBuffer value)
    {
        return List.IndexOf(value);
    }
    internal void Insert(int index, StringBuffer value)
    {
        List.Insert(index, value);
    }
    internal bool Contains(StringBuffer value)
    {
        return List.Contains(value);
    }
}
