using System.Data;
using System.Windows.Forms;

/// <summary>
/// ListView of the dated-entry list and the item editor. Its owners keep each item's DataRow in
/// the item's Tag; removing an item takes that row out of its table too. Activation asks for an
/// edit, the Delete key for a delete.
/// </summary>
internal sealed class EntryListView : ListView
{
  private int minColumnWidth;
  private ItemHandler itemActivated;
  private ItemHandler deleteRequested;

  /// <summary>Sets the width no column may be narrowed below.</summary>
  internal void SetMinColumnWidth(int value)
  {
    this.minColumnWidth = value;
  }

  /// <summary>
  /// Adds an item with its subitem texts. An interactive add (the user's New) scrolls to it; a
  /// bulk fill does not. Selecting is left to the caller, who sets the Tag first.
  /// </summary>
  internal ListViewItem AddItem(bool interactive, string[] texts)
  {
    ListViewItem item = this.Items.Add(new ListViewItem(texts));
    if (interactive)
    {
      item.EnsureVisible();
    }
    return item;
  }

  /// <summary>
  /// Removes the item and the DataRow in its Tag. An interactive removal selects the item that
  /// takes its place, or the new last one.
  /// </summary>
  internal void RemoveItem(ListViewItem item, bool interactive)
  {
    int index = item.Index;
    DataRow row = item.Tag as DataRow;
    this.Items.Remove(item);
    if (row != null && row.Table != null)
    {
      row.Table.Rows.Remove(row);
    }
    if (interactive && 0 < this.Items.Count)
    {
      this.Items[System.Math.Min(index, this.Items.Count - 1)].Selected = true;
    }
  }

  /// <summary>Replaces the item's text and subitem texts.</summary>
  internal void SetItemTexts(ListViewItem item, string[] texts)
  {
    item.Text = texts[0];
    for (int i = 1; i < texts.Length; i++)
    {
      if (i < item.SubItems.Count)
      {
        item.SubItems[i].Text = texts[i];
      }
      else
      {
        item.SubItems.Add(texts[i]);
      }
    }
  }

  /// <summary>Adds a handler for item activation (double click or Enter).</summary>
  internal void AddActivateHandler(ItemHandler handler)
  {
    this.itemActivated += handler;
  }

  /// <summary>Adds a handler for a delete request (the Delete key).</summary>
  internal void AddDeleteHandler(ItemHandler handler)
  {
    this.deleteRequested += handler;
  }

  protected override void OnItemActivate(System.EventArgs e)
  {
    base.OnItemActivate(e);
    this.Raise(this.itemActivated);
  }

  protected override void OnKeyDown(KeyEventArgs e)
  {
    base.OnKeyDown(e);
    if (e.KeyCode == Keys.Delete && e.Modifiers == Keys.None)
    {
      this.Raise(this.deleteRequested);
      e.Handled = true;
    }
  }

  protected override void OnColumnWidthChanged(ColumnWidthChangedEventArgs e)
  {
    ColumnHeader column = this.Columns[e.ColumnIndex];
    if (column.Width < this.minColumnWidth)
    {
      column.Width = this.minColumnWidth;
    }
    base.OnColumnWidthChanged(e);
  }

  private void Raise(ItemHandler handler)
  {
    if (handler == null || this.SelectedItems.Count == 0)
    {
      return;
    }
    SelectedItemEventArgs args = new SelectedItemEventArgs();
    args.SetSelectedItem(this.SelectedItems[0]);
    handler(this, args);
  }
}
