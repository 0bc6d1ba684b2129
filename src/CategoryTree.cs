using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Man.Windows.Tools;

/// <summary>
/// The link tree: NoteEditor's tree half (a PageTree with the same public members) without
/// the RTF pane.
/// </summary>
internal sealed class CategoryTree : UserControl
{
  private PageTree tree;
  private DataTable table;

  public CategoryTree()
  {
    this.tree = new PageTree();
    this.tree.Dock = DockStyle.Fill;
    this.tree.SetHideSelection(false);
    this.tree.SetImageList(new ImageList());
    this.Controls.Add(this.tree);
    // A table set before the control loaded is built into the tree again here.
    this.Load += delegate { if (this.table != null) this.tree.SetTreeViewSourceData(this.GetCategoryNode(), this.table); };
  }

  internal TreeNode GetCategoryNode() { return this.tree.GetRootNode(); }

  internal Control GetTreeControl() { return this.tree.GetTreeView(); }

  internal DataTable GetCategoryTable()
  {
    this.table = this.tree.GetDataTable();
    return this.table;
  }

  internal void SetCategoryTable(DataTable value)
  {
    this.table = value;
    try
    {
      this.tree.GetTreeView().BeginUpdate();
      this.tree.SetDataTable(value);
      this.tree.SetTreeViewSourceData(this.GetCategoryNode(), value);
    }
    finally
    {
      this.tree.GetTreeView().EndUpdate();
    }
  }

  internal string GetSelectedPath() { return this.tree.GetSelectedNodePath(); }

  internal void SelectPath(string value)
  {
    this.tree.SetSelectedNodePath(value);
    this.tree.GetActiveNode().EnsureVisible();
  }

  internal bool IsNodeExpanded() { return this.GetCategoryNode().IsExpanded; }

  internal void SetNodeExpanded(bool value)
  {
    if (value)
    {
      this.GetCategoryNode().Expand();
      return;
    }
    this.GetCategoryNode().Collapse();
  }

  internal string GetNodeText() { return this.GetCategoryNode().Text; }

  internal void SetNodeText(string value) { this.GetCategoryNode().Text = value; }

  /// <summary>Category nodes show the style's colour image, as in NoteEditor.</summary>
  internal void SetColorStyle(CategoryColorStyle value)
  {
    this.tree.GetImageList().Images.RemoveByKey(PageTree.CategoryImageKey);
    this.tree.GetImageList().Images.Add(PageTree.CategoryImageKey, new ImageLibrary().GetCategoryColorImage(value));
    this.tree.RefreshImages();
  }
}
