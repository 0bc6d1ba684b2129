/// <summary>
/// Event data holding one list-view item. It is null until SetSelectedItem stores an item, and the
/// getter returns the last one set.
/// </summary>
internal sealed class SelectedItemEventArgs : System.EventArgs {
    private System.Windows.Forms.ListViewItem selectedItem;
    internal SelectedItemEventArgs() {
        selectedItem = null;
    }
    internal System.Windows.Forms.ListViewItem GetSelectedItem() {
        return selectedItem;
    }
    internal void SetSelectedItem(System.Windows.Forms.ListViewItem item) {
        selectedItem = item;
    }
}
