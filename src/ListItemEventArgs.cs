/*
 * Event data carrying a list view item and a display name, each stored as given by its setter and
 * returned unchanged by its getter.
 */
#pragma warning disable 1591

using System;
using System.Windows.Forms;

internal sealed class ListItemEventArgs : System.EventArgs
{

    #region Properties - Events. Subscribers receive these.
    /// <summary>
    /// Both fields stay null until their setters are called, so a handler may read null.
    /// </summary>
    private ListViewItem _uItem = null;
    private string _uText = null;
    #endregion

    internal ListItemEventArgs()
        : base()
    {
        // Nothing to construct.
    }

    internal ListViewItem GetListViewItem()
    {
        return _uItem;
    }

    internal void SetListViewItem(ListViewItem value)
    {
        _uItem = value;
    }

    internal string GetDisplayName()
    {
        return _uText;
    }

    internal void SetDisplayName(string value)
    {
        _uText = value;
    }

}
