/// <summary>
/// Handler of EntryListView's item events; the args carry the selected item.
/// </summary>
internal delegate void ItemHandler(object sender, SelectedItemEventArgs e);
