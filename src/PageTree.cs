using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Windows.Forms;

/// <summary>
/// Tree of a permanent root, categories and pages, kept in the 11-column node table. A node's kind
/// is its ImageKey (one of the three static keys); its serial and content live in a NodeData in
/// its Tag. The page and note editors both use it.
/// </summary>
internal sealed class PageTree : UserControl
{
  /// <summary>
  /// Kind markers stored in the image-key column; the same keys HierarchyTreePanel uses on the table.
  /// </summary>
  internal static readonly string RootImageKey = ResourceStrings.Get(1387433377);
  internal static readonly string PageImageKey = ResourceStrings.Get(1387431650);
  internal static readonly string CategoryImageKey = ResourceStrings.Get(1387433302);

  private TreeView tree;
  private TreeNode root;
  private DataTable table;
  private string rootPicture, pagePicture;
  private bool allowDrag;
  private TreeViewEventHandler rootSelected, categorySelected, pageSelected, selectionCleared;
  private NodeLabelEditEventHandler pageLabelEdited, rootLabelEdited;

  public PageTree()
  {
    this.tree = new TreeView();
    this.tree.Dock = DockStyle.Fill;
    this.tree.HideSelection = false;
    this.tree.LabelEdit = true;
    this.tree.PathSeparator = AppInfo.NodePathSeparator;
    this.root = this.tree.Nodes.Add(string.Empty);
    this.root.ImageKey = RootImageKey;
    this.root.SelectedImageKey = RootImageKey;
    this.root.Tag = new NodeData();
    this.tree.AfterSelect += new TreeViewEventHandler(this.OnAfterSelect);
    this.tree.AfterLabelEdit += new NodeLabelEditEventHandler(this.OnAfterLabelEdit);
    this.tree.NodeMouseClick += new TreeNodeMouseClickEventHandler(this.OnNodeMouseClick);
    this.tree.ItemDrag += new ItemDragEventHandler(this.OnItemDrag);
    this.tree.DragOver += new DragEventHandler(this.OnDragOver);
    this.tree.DragDrop += new DragEventHandler(this.OnDragDrop);
    this.Controls.Add(this.tree);
  }

  /// <summary>The permanent root; never null.</summary>
  internal TreeNode GetRootNode() { return this.root; }

  internal TreeNode GetActiveNode() { return this.tree.SelectedNode; }

  internal TreeView GetTreeView() { return this.tree; }

  /// <summary>Writes the nodes into the table it was given (same instance) and returns it.</summary>
  internal DataTable GetDataTable()
  {
    if (this.table != null)
    {
      this.table.Rows.Clear();
      this.WriteRows(this.root);
    }
    return this.table;
  }

  internal void SetDataTable(DataTable value) { this.table = value; }

  /// <summary>
  /// Replaces parent's children with the rows of source, found by column name. Rows are taken by
  /// level and index, and each is hung under the node whose path is its parent path.
  /// </summary>
  internal void SetTreeViewSourceData(TreeNode parent, DataTable source)
  {
    parent.Nodes.Clear();
    if (source == null)
    {
      return;
    }
    List<DataRow> rows = new List<DataRow>();
    foreach (DataRow row in source.Rows)
    {
      rows.Add(row);
    }
    string level = ResourceStrings.Get(1387433071), index = ResourceStrings.Get(1387433006);
    rows.Sort(delegate(DataRow a, DataRow b)
    {
      int order = Convert.ToInt32(a[level]).CompareTo(Convert.ToInt32(b[level]));
      return order != 0 ? order : Convert.ToInt32(a[index]).CompareTo(Convert.ToInt32(b[index]));
    });
    Dictionary<string, TreeNode> byPath = new Dictionary<string, TreeNode>();
    List<TreeNode> expanded = new List<TreeNode>();
    foreach (DataRow row in rows)
    {
      TreeNode owner = parent;
      if (Convert.ToInt32(row[level]) > 1 && !byPath.TryGetValue(row[ResourceStrings.Get(1387430884)].ToString(), out owner))
      {
        continue; // a row whose parent is missing is dropped, with everything beneath it
      }
      NodeData data = new NodeData();
      data.SetSerial(row[ResourceStrings.Get(1387433315)].ToString());
      data.SetText(row[ResourceStrings.Get(1387431575)].ToString());
      TreeNode node = this.NewNode(row[ResourceStrings.Get(1387433017)].ToString(), row[ResourceStrings.Get(1387430804)].ToString(), data);
      owner.Nodes.Add(node);
      byPath[row[ResourceStrings.Get(1387430866)].ToString()] = node;
      bool open;
      if (bool.TryParse(row[ResourceStrings.Get(1387433037)].ToString(), out open) && open)
      {
        expanded.Add(node);
      }
    }
    // Expanded once all nodes hang in the tree, so children are there to show.
    foreach (TreeNode node in expanded)
    {
      node.Expand();
    }
  }

  /// <summary>The selected node's serial; "" for the root or no selection.</summary>
  internal string GetSelectedNodePath()
  {
    TreeNode node = this.tree.SelectedNode;
    return node == null || node == this.root ? string.Empty : NodeTagHelper.GetSerial(node.Tag);
  }

  /// <summary>Selects the node with this serial; "" selects the root. An unknown serial changes nothing.</summary>
  internal void SetSelectedNodePath(string value)
  {
    if (value.Length == 0)
    {
      this.tree.SelectedNode = this.root;
      return;
    }
    foreach (TreeNode node in this.Descendants(this.root))
    {
      if (NodeTagHelper.GetSerial(node.Tag) == value)
      {
        this.tree.SelectedNode = node;
        return;
      }
    }
  }

  internal ImageList GetImageList() { return this.tree.ImageList; }

  internal void SetImageList(ImageList value)
  {
    this.tree.ImageList = value;
    this.RefreshImages();
  }

  /// <summary>Picture shown for the root: the list's image under this key.</summary>
  internal void SetRootImageKey(string value) { this.rootPicture = value; }

  /// <summary>Picture shown for pages: the list's image under this key.</summary>
  internal void SetPageImageKey(string value) { this.pagePicture = value; }

  /// <summary>
  /// Files the root and page pictures under the kind keys, then re-assigns every node's image key so
  /// the tree draws the list's current images.
  /// </summary>
  internal void RefreshImages()
  {
    ImageList list = this.tree.ImageList;
    if (list != null)
    {
      this.CopyImage(list, this.rootPicture, RootImageKey);
      this.CopyImage(list, this.pagePicture, PageImageKey);
    }
    List<TreeNode> nodes = this.Descendants(this.root);
    nodes.Add(this.root);
    foreach (TreeNode node in nodes)
    {
      string key = node.ImageKey;
      node.ImageKey = key;
      node.SelectedImageKey = key;
    }
  }

  internal void AddRootSelected(TreeViewEventHandler value) { this.rootSelected += value; }

  internal void AddCategorySelected(TreeViewEventHandler value) { this.categorySelected += value; }

  internal void AddPageSelected(TreeViewEventHandler value) { this.pageSelected += value; }

  /// <summary>Raised after every selection that is not a page.</summary>
  internal void AddSelectionCleared(TreeViewEventHandler value) { this.selectionCleared += value; }

  internal void AddPageLabelEdited(NodeLabelEditEventHandler value) { this.pageLabelEdited += value; }

  internal void AddRootLabelEdited(NodeLabelEditEventHandler value) { this.rootLabelEdited += value; }

  internal void SetAllowLabelEdit(bool value) { this.tree.LabelEdit = value; }

  internal void SetAllowNodeDrag(bool value)
  {
    this.allowDrag = value;
    this.tree.AllowDrop = value;
  }

  internal void SetFullRowSelect(bool value) { this.tree.FullRowSelect = value; }

  internal void SetHideSelection(bool value) { this.tree.HideSelection = value; }

  /// <summary>
  /// below false: a new category at the selected node's level (under the root when the root is
  /// selected); true: a new page below the selected node. The new node is selected.
  /// </summary>
  internal void AddCategory(bool below)
  {
    TreeNode selected = this.tree.SelectedNode;
    if (below || selected == this.root)
    {
      this.AddNode(selected, selected.Nodes.Count, below ? PageImageKey : CategoryImageKey, string.Empty);
      return;
    }
    this.AddNode(selected.Parent, selected.Index + 1, CategoryImageKey, string.Empty);
  }

  /// <summary>
  /// A new page after the selected page, or below the selected root or category. False when nothing
  /// is selected.
  /// </summary>
  internal bool InsertPage()
  {
    TreeNode selected = this.tree.SelectedNode;
    if (selected == null)
    {
      return false;
    }
    if (PageImageKey == selected.ImageKey)
    {
      this.AddNode(selected.Parent, selected.Index + 1, PageImageKey, string.Empty);
    }
    else
    {
      this.AddNode(selected, selected.Nodes.Count, PageImageKey, string.Empty);
    }
    return true;
  }

  /// <summary>Opens the selected node's text in the program the system gives .txt files.</summary>
  internal void OpenInTextEditor()
  {
    string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".txt");
    File.WriteAllText(path, NodeTagHelper.GetText(this.tree.SelectedNode.Tag), Encoding.GetEncoding(932));
    Process.Start(path);
  }

  /// <summary>Removes the selected node with its children; the root stays.</summary>
  internal void DeleteNode()
  {
    TreeNode selected = this.tree.SelectedNode;
    if (selected != null && selected != this.root)
    {
      selected.Remove();
    }
  }

  /// <summary>Asks first, then deletes the selected node. False on cancel or for the root.</summary>
  internal bool ConfirmDeleteNode()
  {
    TreeNode selected = this.tree.SelectedNode;
    if (selected == null || selected == this.root)
    {
      return false;
    }
    string message = ResourceStrings.Get(1387433224) + selected.Text + ResourceStrings.Get(1387433264) + ResourceStrings.Get(1387433169);
    if (DialogResult.Cancel == ErrorReporter.ConfirmDelete(this, message))
    {
      return false;
    }
    this.DeleteNode();
    return true;
  }

  /// <summary>Swaps the selected node with the sibling above it.</summary>
  internal void MoveNodeUp()
  {
    TreeNode selected = this.tree.SelectedNode;
    if (selected == null || selected == this.root || selected.Index == 0)
    {
      return;
    }
    TreeNode parent = selected.Parent;
    int index = selected.Index - 1;
    parent.Nodes.Remove(selected);
    parent.Nodes.Insert(index, selected);
    this.tree.SelectedNode = selected;
  }

  /// <summary>A copy of the selected node (text, kind, content; new serial) right after it.</summary>
  internal void CopySelectedNode()
  {
    TreeNode selected = this.tree.SelectedNode;
    if (selected == null || selected == this.root)
    {
      return;
    }
    TreeNode copy = this.AddNode(selected.Parent, selected.Index + 1, selected.ImageKey, NodeTagHelper.GetText(selected.Tag));
    copy.Text = selected.Text;
  }

  internal void ExpandSelectedNode() { this.tree.SelectedNode.ExpandAll(); }

  internal void CollapseSelectedNode() { this.tree.SelectedNode.Collapse(false); }

  /// <summary>Selects the first node whose row value in field equals key; subtree limits the search to the selected node's descendants.</summary>
  internal void SelectNode(bool subtree, string field, string key)
  {
    DataTable nodeTable = this.GetDataTable();
    if (nodeTable == null || !nodeTable.Columns.Contains(field))
    {
      return;
    }
    // Rows are written in the same depth-first order as Descendants lists the nodes.
    List<TreeNode> nodes = this.Descendants(this.root);
    List<TreeNode> scope = subtree && this.tree.SelectedNode != null ? this.Descendants(this.tree.SelectedNode) : nodes;
    for (int i = 0; i < nodes.Count; i++)
    {
      if (nodeTable.Rows[i][field].ToString() == key && scope.Contains(nodes[i]))
      {
        this.tree.SelectedNode = nodes[i];
        return;
      }
    }
  }

  /// <summary>Adds a copy (title and text, new serial) of each node whose serial is listed, as a page below the root; the selection stays.</summary>
  internal void ImportPaths(string[] paths)
  {
    TreeNode selected = this.tree.SelectedNode;
    foreach (TreeNode node in this.Descendants(this.root))
    {
      if (Array.IndexOf(paths, NodeTagHelper.GetSerial(node.Tag)) >= 0)
      {
        TreeNode copy = this.AddNode(this.root, this.root.Nodes.Count, PageImageKey, NodeTagHelper.GetText(node.Tag));
        copy.Text = node.Text;
      }
    }
    this.tree.SelectedNode = selected;
  }

  private TreeNode NewNode(string text, string kind, NodeData data)
  {
    TreeNode node = new TreeNode(text);
    node.ImageKey = kind;
    node.SelectedImageKey = kind;
    node.Tag = data;
    return node;
  }

  /// <summary>A new node with a fresh serial and a default name at index under parent, shown and selected.</summary>
  private TreeNode AddNode(TreeNode parent, int index, string kind, string text)
  {
    NodeData data = new NodeData();
    // The table is written first, so the serial is new among every node of the tree.
    data.SetSerial(ErrorReporter.NextSerial(this.GetDataTable(), ResourceStrings.Get(1387433315)));
    data.SetText(text);
    // Default names as HierarchyTreePanel gives new folders and entries.
    string name = ResourceStrings.Get(1387433328) + ResourceStrings.Get(PageImageKey == kind ? 1387431665 : 1387433372);
    TreeNode node = this.NewNode(name, kind, data);
    parent.Nodes.Insert(index, node);
    parent.Expand();
    this.tree.SelectedNode = node;
    return node;
  }

  private void CopyImage(ImageList list, string from, string to)
  {
    if (from != null && list.Images.ContainsKey(from))
    {
      list.Images.RemoveByKey(to);
      list.Images.Add(to, list.Images[from]);
    }
  }

  /// <summary>Every node below parent, depth-first, parents before children.</summary>
  private List<TreeNode> Descendants(TreeNode parent)
  {
    List<TreeNode> nodes = new List<TreeNode>();
    foreach (TreeNode node in parent.Nodes)
    {
      nodes.Add(node);
      nodes.AddRange(this.Descendants(node));
    }
    return nodes;
  }

  /// <summary>Index path from the root down, as HierarchyTreePanel builds it.</summary>
  private string GetNodePath(TreeNode node)
  {
    string path = node.Index.ToString(AppInfo.IndexFormat);
    for (TreeNode up = node.Parent; up != null; up = up.Parent)
    {
      path = up.Index.ToString(AppInfo.IndexFormat) + AppInfo.IndexSeparator + path;
    }
    return path;
  }

  /// <summary>One row per node below parent, depth-first, so each parent's row comes first.</summary>
  private void WriteRows(TreeNode parent)
  {
    foreach (TreeNode node in parent.Nodes)
    {
      DataRow row = this.table.NewRow();
      row[ResourceStrings.Get(1387433315)] = NodeTagHelper.GetSerial(node.Tag);
      row[ResourceStrings.Get(1387433017)] = node.Text;
      row[ResourceStrings.Get(1387433071)] = node.Level;
      row[ResourceStrings.Get(1387433006)] = node.Index;
      row[ResourceStrings.Get(1387430872)] = parent.Level;
      row[ResourceStrings.Get(1387430902)] = parent.Index;
      row[ResourceStrings.Get(1387430884)] = this.GetNodePath(parent);
      row[ResourceStrings.Get(1387430866)] = this.GetNodePath(node);
      row[ResourceStrings.Get(1387430804)] = node.ImageKey;
      row[ResourceStrings.Get(1387433037)] = node.IsExpanded;
      row[ResourceStrings.Get(1387431575)] = NodeTagHelper.GetText(node.Tag);
      this.table.Rows.Add(row);
      this.WriteRows(node);
    }
  }

  private void OnAfterSelect(object sender, TreeViewEventArgs e)
  {
    TreeViewEventHandler handler = e.Node == this.root ? this.rootSelected
      : PageImageKey == e.Node.ImageKey ? this.pageSelected : this.categorySelected;
    if (handler != null)
    {
      handler(this, e);
    }
    if (PageImageKey != e.Node.ImageKey && this.selectionCleared != null)
    {
      this.selectionCleared(this, e);
    }
  }

  private void OnAfterLabelEdit(object sender, NodeLabelEditEventArgs e)
  {
    // Label is null when the edit was cancelled.
    if (e.Label == null)
    {
      return;
    }
    e.Node.Text = e.Label;
    NodeLabelEditEventHandler handler = e.Node == this.root ? this.rootLabelEdited
      : PageImageKey == e.Node.ImageKey ? this.pageLabelEdited : null;
    if (handler != null)
    {
      handler(this, e);
    }
  }

  /// <summary>A right click selects the node, so the context menu acts on it.</summary>
  private void OnNodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
  {
    if (e.Button == MouseButtons.Right)
    {
      this.tree.SelectedNode = e.Node;
    }
  }

  private void OnItemDrag(object sender, ItemDragEventArgs e)
  {
    if (this.allowDrag && e.Item != this.root)
    {
      this.tree.DoDragDrop(e.Item, DragDropEffects.Move);
    }
  }

  private void OnDragOver(object sender, DragEventArgs e)
  {
    e.Effect = e.Data.GetDataPresent(typeof(TreeNode)) ? DragDropEffects.Move : DragDropEffects.None;
  }

  /// <summary>A dropped node goes below a root or category, or after a page.</summary>
  private void OnDragDrop(object sender, DragEventArgs e)
  {
    TreeNode moved = (TreeNode)e.Data.GetData(typeof(TreeNode));
    TreeNode target = this.tree.GetNodeAt(this.tree.PointToClient(new System.Drawing.Point(e.X, e.Y)));
    if (target == null || target == moved || this.Descendants(moved).Contains(target))
    {
      return;
    }
    moved.Remove();
    if (PageImageKey == target.ImageKey)
    {
      target.Parent.Nodes.Insert(target.Index + 1, moved);
    }
    else
    {
      target.Nodes.Add(moved);
    }
    this.tree.SelectedNode = moved;
  }
}
