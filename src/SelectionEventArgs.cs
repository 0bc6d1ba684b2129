/*
 * Event arguments carrying an optional object and a tree node, both null until a sender sets the
 * fields.
 */
using System;
using System.Windows.Forms;

/// <summary>
/// 選択時イベントの引数
/// </summary>
internal sealed class SelectionEventArgs : EventArgs {

    internal object Payload;

    internal TreeNode SelectedNode;

    public SelectionEventArgs() {
        Payload = null;
        SelectedNode = null;
    }

    public object GetPayload() {
        return Payload;
    }

    public TreeNode GetSelectedNode() {
        return SelectedNode;
    }
}
