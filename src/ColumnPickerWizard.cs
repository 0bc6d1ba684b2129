using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// One-step wizard that picks a node of the page table, and on request the keys of its subtree.
/// It shows the table in a PageTree, which loads the rows by column name (HierarchyTreePanel's
/// load fails on its placeholder ids). Keys are node serials, the ids the page editor selects by.
/// </summary>
internal sealed class ColumnPickerWizard : WizardBase {
  private Panel pickPanel;
  private PageTree pageTree;
  private CheckBox subtreeCheckBox;
  private bool confirmed;
  private bool includeSubtree;
  private string selectedKey;
  private string summaryText;
  private string[] selectedKeys;

  public ColumnPickerWizard() {
    InitializeComponent();
    SetStepCount(1);
    SetLastStep(1);
    AddStepChangedHandler(new StepHandler(OnStepChanged));
    AddFinishHandler(new EventHandler(OnFinish));
  }

  /// <summary>
  /// Builds the tree from the rows; the table is not kept, so nothing is written back to it. The
  /// root starts selected.
  /// </summary>
  internal void SetSourceData(DataTable table) {
    TreeNode root = this.pageTree.GetRootNode();
    this.pageTree.SetTreeViewSourceData(root, table);
    root.ExpandAll();
    this.pageTree.SetSelectedNodePath(string.Empty);
  }

  /// <summary>
  /// True when a node other than the root was picked.
  /// </summary>
  internal bool IsConfirmed() {
    return this.confirmed;
  }

  internal bool IncludeSubtree() {
    return this.includeSubtree;
  }

  internal string GetSelectedKey() {
    return this.selectedKey;
  }

  /// <summary>
  /// The picked node's text.
  /// </summary>
  internal string GetSummaryText() {
    return this.summaryText;
  }

  /// <summary>
  /// The keys of the picked node and every node below it, parents first; the root has none.
  /// </summary>
  internal string[] GetSelectedKeys() {
    return this.selectedKeys;
  }

  private void OnStepChanged(object sender, StepEventArgs e) {
    SetStepTitle("Select a page");
    this.pageTree.Focus();
  }

  private void OnFinish(object sender, EventArgs e) {
    TreeNode node = this.pageTree.GetActiveNode();
    TreeNode root = this.pageTree.GetRootNode();
    this.confirmed = node != root;
    this.selectedKey = this.pageTree.GetSelectedNodePath();
    this.summaryText = node.Text;
    this.includeSubtree = this.subtreeCheckBox.Checked;
    List<string> keys = new List<string>();
    if (node != root) {
      keys.Add(NodeTagHelper.GetSerial(node.Tag));
    }
    this.AddKeys(node, keys);
    this.selectedKeys = keys.ToArray();
  }

  private void AddKeys(TreeNode parent, List<string> keys) {
    foreach (TreeNode node in parent.Nodes) {
      keys.Add(NodeTagHelper.GetSerial(node.Tag));
      this.AddKeys(node, keys);
    }
  }

  private void InitializeComponent() {
    this.pickPanel = new Panel();
    this.pageTree = new PageTree();
    this.subtreeCheckBox = new CheckBox();
    this.pickPanel.SuspendLayout();
    this.SuspendLayout();
    this.ClientSize = new Size(416, 440);
    this.HeaderPanel.Size = new Size(416, 64);
    this.HeaderLabel.Size = new Size(340, 48);
    this.ButtonPanel.Size = new Size(416, 40);
    this.WizardHelpButton.Location = new Point(66, 6);
    this.BackButton.Location = new Point(154, 6);
    this.NextButton.Location = new Point(242, 6);
    this.CloseButton.Location = new Point(330, 6);
    this.pickPanel.Controls.Add(this.pageTree);
    this.pickPanel.Controls.Add(this.subtreeCheckBox);
    this.pickPanel.Dock = DockStyle.Fill;
    this.pickPanel.Padding = new Padding(12);
    this.pageTree.Dock = DockStyle.Fill;
    this.pageTree.GetRootNode().Text = CategoryColors.PageRootText;
    this.pageTree.SetAllowLabelEdit(false);
    this.subtreeCheckBox.Dock = DockStyle.Bottom;
    this.subtreeCheckBox.Text = "Also take the keys of the pages below it";
    this.Controls.Add(this.pickPanel);
    this.Controls.SetChildIndex(this.pickPanel, 0);
    this.Text = "Select a page";
    this.pickPanel.ResumeLayout(false);
    this.ResumeLayout(false);
  }
}
