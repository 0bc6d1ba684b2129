/*
 * Hosts a two-pane note editor, with a page tree on the left, a rich-text editor on the right and
 * a colour bar across the top. Callers push and pull state through the Get/Set pairs, most of
 * which act on the tree's root node, its data table or the tree panel width. Tree selection events
 * switch which toolbar buttons and context-menu items are enabled, and page selection loads that
 * page's RTF from its node tag into the editor. Each text change writes the editor's RTF back into
 * the tag of the active node, if there is one. Export saves the editor to a chosen file, and print
 * preview copies the editor RTF, font and active node text into a shared PrintSettings before
 * showing it.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using Man.Windows.Tools;

public sealed partial class NoteEditor : UserControl
{
    /// <summary>
    /// Inner RichTextBox of rtfEditor, cached in the constructor. Article RTF is read from it and
    /// written to it.
    /// </summary>
    private RichTextBox richTextBox_Edit;

    private CategoryColorStyle _CategoryStyle;
    /// <summary>
    /// Also read by NoteEditor_Load, so a table cached before the control loads is bound to the
    /// tree again on load.
    /// </summary>
    private DataTable _DataTable;
    /// <summary>
    /// This field and the ones below are overwritten by their getters from the live controls, so
    /// each holds only the last value read or written. Nothing else reads them.
    /// </summary>
    private string _SelectedNodePath;
    private bool _SelectedNodeIsExpanded;
    private string _SelectedNodeText;
    private int _TreeWidth;

    internal CategoryColorStyle GetColorStyle()
    {
        return _CategoryStyle;
    }

    internal void SetColorStyle(CategoryColorStyle value)
    {
        _CategoryStyle = value;
        // Applying a style replaces the colour bar's outer colour and the category node image, as
        // done in SetCategoryStyle.
        SetCategoryStyle(_CategoryStyle);
    }

    internal TreeNode GetCategoryNode()
    {
        // Despite the Category name, this returns the tree's root node. IsNodeExpanded,
        // SetNodeExpanded, GetNodeText and SetNodeText all act on that root, not on the selected
        // node.
        return this.pageTree.GetRootNode();
    }

    internal DataTable GetCategoryTable()
    {
        // Returns whatever table the tree holds now, which is not necessarily the one last passed
        // to SetCategoryTable, and caches it.
        _DataTable = this.pageTree.GetDataTable();
        return _DataTable;
    }

    internal void SetCategoryTable(DataTable value)
    {
        _DataTable = value;
        try
        {
            // BeginUpdate suspends tree repainting while nodes are rebuilt. The finally block
            // makes EndUpdate run even if binding throws, so the tree never stays frozen.
            this.pageTree.GetTreeView().BeginUpdate();
            this.pageTree.SetDataTable(_DataTable);
            // The table is stored on the tree first, then passed with the root node to
            // SetTreeViewSourceData.
            this.pageTree.SetTreeViewSourceData(this.GetCategoryNode(), _DataTable);
        }
        finally
        {
            this.pageTree.GetTreeView().EndUpdate();
        }
    }

    internal string GetSelectedPath()
    {
        // Reads the path from the tree on every call; SelectPath takes a path in the same form.
        _SelectedNodePath = this.pageTree.GetSelectedNodePath();
        return _SelectedNodePath;
    }

    internal void SelectPath(string value)
    {
        _SelectedNodePath = value;
        this.pageTree.SetSelectedNodePath(_SelectedNodePath);
        // After the path is set, the tree's active node is brought into view with EnsureVisible,
        // which expands its parents and scrolls as needed.
        TreeNode selNode = this.pageTree.GetActiveNode();
        selNode.EnsureVisible();
    }

    internal bool IsNodeExpanded()
    {
        _SelectedNodeIsExpanded = this.GetCategoryNode().IsExpanded;
        return _SelectedNodeIsExpanded;
    }

    internal void SetNodeExpanded(bool value)
    {
        _SelectedNodeIsExpanded = value;
        if (_SelectedNodeIsExpanded)
        {
            this.GetCategoryNode().Expand();
            return;
        }
        this.GetCategoryNode().Collapse();
    }

    internal string GetNodeText()
    {
        _SelectedNodeText = this.GetCategoryNode().Text;
        return _SelectedNodeText;
    }

    internal void SetNodeText(string value)
    {
        _SelectedNodeText = value;
        this.GetCategoryNode().Text = _SelectedNodeText;
    }

    internal int GetTreeWidth()
    {
        _TreeWidth = this.panel_toc.Width;
        return _TreeWidth;
    }

    internal void SetTreeWidth(int value)
    {
        _TreeWidth = value;
        // panel_toc is docked left, so this width is the tree pane's width, and the fill-docked
        // panel_rtf takes what remains.
        this.panel_toc.Width = _TreeWidth;
    }

    internal Control GetTreeControl()
    {
        // Returns the inner TreeView, not the PageTree wrapper. SetCategoryTable uses the same
        // call to suspend repainting.
        return this.pageTree.GetTreeView();
    }

    public NoteEditor()
    {
        this.InitializeComponent();        

        // Must follow InitializeComponent, because rtfEditor exists only after it runs.
        this.richTextBox_Edit = this.rtfEditor.GetTextBox();
        
        // パネルの最大化
        this.panel_rtf.Dock = DockStyle.Fill;
        this.rtfEditor.Dock = DockStyle.Fill;

        // treeviewのコンテキストメニュー
        this.pageTree.ContextMenuStrip = this.treeContextMenu;
        
        // 配色
        this.colorBar.SetInnerColor(Color.FromArgb(255, 255, 255));
        this.colorBar.SetOuterColor(Color.FromArgb(255, 192, 192));
        this.colorBar.SetInnerColor(CategoryColors.HighlightColor);

        // パネルのDock設定
        this.pageTree.Dock = DockStyle.Fill;
        this.colorBar.SetInnerColor(CategoryColors.DefaultColor);

        // 画像に紐づけ
        this.pageTree.SetRootImageKey("Icon2.ico");
        // These keys must match the names set on imageList_NodeImage in InitializeComponent
        // ("Icon2.ico", "TreeNode.GIF"). Renaming either side breaks the root and page icons.
        this.pageTree.SetPageImageKey("TreeNode.GIF");
        this.pageTree.SetImageList(this.imageList_NodeImage);
       
        // フォント
        this.rtfEditor.Font = new Font("MS UI Gothic", 9);
        this.rtfEditor.SetTabStopWidth(16);

        // イベント
        this.ToolStripButton_NewParent.Click += new EventHandler(ToolStripMenuItem_Sibling_Click);
        // Each toolbar button shares its handler with a context-menu item below, so both routes
        // run the same code. The NewTop button and the Child menu item both call
        // AddCategory(true).
        this.ToolStripButton_NewTop.Click += new EventHandler(ToolStripMenuItem_NewTop_Click);
        this.ToolStripButton_Copy.Click += new EventHandler(ToolStripButton_Copy_Click);
        this.ToolStripButton_Delete.Click += new EventHandler(ToolStripMenuItem_Remove_Click);
        this.ToolStripButton_Expand.Click += new EventHandler(ToolStripButton_Expand_Click);
        this.ToolStripButton_Collapse.Click += new EventHandler(ToolStripButton_Collapse_Click);

        this.ToolStripMenuItem_Sibling.Click += new EventHandler(ToolStripMenuItem_Sibling_Click);
        this.ToolStripMenuItem_Child.Click += new EventHandler(ToolStripMenuItem_NewTop_Click);
        this.ToolStripMenuItem_Copy.Click += new EventHandler(ToolStripButton_Copy_Click);
        this.ToolStripMenuItem_Expand.Click += new EventHandler(ToolStripButton_Expand_Click);
        this.ToolStripMenuItem_Collapse.Click += new EventHandler(ToolStripButton_Collapse_Click);
        this.ToolStripMenuItem_Remove.Click += new EventHandler(ToolStripMenuItem_Remove_Click);
        // The Print menu item runs the file export handler; print preview is wired separately at
        // the end of the constructor.
        this.ToolStripMenuItem_Print.Click += new EventHandler(ToolStripMenuItem_Print_Click);

        // 記事内容の変更を検知
        this.rtfEditor.GetTextBox().TextChanged += new EventHandler(richTextBox_Edit_TextChanged);

        // 特殊action
        this.pageTree.AddRootSelected(new TreeViewEventHandler(pageTree_RootSelected));
        // Root and category selection only set command state. Page selection loads the page RTF,
        // and clearing the selection empties and disables the editor.
        this.pageTree.AddCategorySelected(new TreeViewEventHandler(pageTree_CategorySelected));
        this.pageTree.AddPageSelected(new TreeViewEventHandler(pageTree_PageSelected));
        this.pageTree.AddSelectionCleared(new TreeViewEventHandler(pageTree_SelectionCleared));
        
        // On Load, a table assigned before the control was shown is bound again.
        this.Load += new EventHandler(NoteEditor_Load);

        // Replaces the toolbar and menu icons that the designer loaded from resources with images
        // from imageList_EtcImage.
        this.convertImages();

        // Links the format toolbar to the editor, since the designer left that link at null.
        this.rtfEditor.SetToolStrip(this.save_PrintPanel);
        
        this.printSettings = new PrintSettings();
        // The preview request comes from rtfEditor, so printSettings must be created before this
        // handler can fire.
        this.rtfEditor.SetPrintPreviewHandler(new EventHandler(rtfEditor_PrintPreviewRequested));

    }

    private void NoteEditor_Load(object sender, EventArgs e)
    {
        // Rebinds only if SetCategoryTable or GetCategoryTable cached a table before Load;
        // otherwise the tree keeps what it already has.
        if (_DataTable != null)
        {
            this.pageTree.SetTreeViewSourceData(this.GetCategoryNode(), _DataTable);
        }
    }

    private void convertImages() {
        // These keys must match the names set on imageList_EtcImage in InitializeComponent. The
        // new-sibling, new-child and copy buttons share their images with the matching menu items.
        this.ToolStripButton_NewParent.Image = this.imageList_EtcImage.Images["Expand1.bmp"];
        this.ToolStripButton_NewTop.Image = this.imageList_EtcImage.Images["Top.png"];
        this.ToolStripButton_Copy.Image = this.imageList_EtcImage.Images["add.png"];
        this.ToolStripButton_Delete.Image = this.imageList_EtcImage.Images["Icon1.ico"];
        this.ToolStripButton_Expand.Image = this.imageList_EtcImage.Images["Collapse.bmp"];
        this.ToolStripButton_Collapse.Image = this.imageList_EtcImage.Images["Collapse1.bmp"];

        this.ToolStripMenuItem_Sibling.Image = this.imageList_EtcImage.Images["Expand1.bmp"];
        this.ToolStripMenuItem_Child.Image = this.imageList_EtcImage.Images["Top.png"];
        this.ToolStripMenuItem_Copy.Image = this.imageList_EtcImage.Images["add.png"];
        this.ToolStripMenuItem_Expand.Image = this.imageList_EtcImage.Images["Icon1.ico"];
        this.ToolStripMenuItem_Collapse.Image = this.imageList_EtcImage.Images["Collapse.bmp"];
        this.ToolStripMenuItem_Remove.Image = this.imageList_EtcImage.Images["Collapse1.bmp"];
        this.ToolStripMenuItem_Print.Image = this.imageList_EtcImage.Images["copy.ico"];
    }

    // notepadカテゴリ更新
    private void SetCategoryStyle(CategoryColorStyle categoryColorStyle)
    {
        // Maps the style to one colour, which becomes the colour bar's outer colour.
        Color categoryColor = CategoryColors.GetCategoryColor(categoryColorStyle);
        this.colorBar.SetOuterColor(categoryColor);
        // The old category image is removed by key before the new one is added under the same key.
        // Repeated style changes therefore do not pile up images under CategoryImageKey.
        this.pageTree.GetImageList().Images.RemoveByKey(PageTree.CategoryImageKey);
        ImageLibrary imageLibrary = new ImageLibrary();
        Image img = imageLibrary.GetCategoryColorImage(categoryColorStyle);
        this.pageTree.GetImageList().Images.Add(PageTree.CategoryImageKey, img);
        this.pageTree.RefreshImages();
    }

    // ノードの種類に応じてボタンとメニューの有効状態を切り替える
    private void EnableTreeCommands(NodeKind kind)
    {
        // With no active node, all 13 commands (6 buttons and 7 menu items) are disabled, whatever
        // kind is passed.
        if (this.pageTree.GetActiveNode() == null)
        {
            this.ToolStripButton_NewParent.Enabled = false;
            this.ToolStripButton_NewTop.Enabled = false;
            this.ToolStripButton_Copy.Enabled = false;
            this.ToolStripButton_Delete.Enabled = false;
            this.ToolStripButton_Expand.Enabled = false;
            this.ToolStripButton_Collapse.Enabled = false;
            this.ToolStripMenuItem_Sibling.Enabled = false;
            this.ToolStripMenuItem_Child.Enabled = false;
            this.ToolStripMenuItem_Copy.Enabled = false;
            this.ToolStripMenuItem_Expand.Enabled = false;
            this.ToolStripMenuItem_Collapse.Enabled = false;
            this.ToolStripMenuItem_Remove.Enabled = false;
            this.ToolStripMenuItem_Print.Enabled = false;
            return;
        }

        // Copy is the one command enabled for every kind of node.
        this.ToolStripButton_Copy.Enabled = true;
        this.ToolStripMenuItem_Copy.Enabled = true;

        // For example, selecting a page disables adding siblings and children but enables delete,
        // expand, collapse and print. Selecting the root leaves only the two add commands and copy
        // enabled. Any other NodeKind leaves the remaining controls as they were.
        switch (kind)
        {
            case NodeKind.Root:
                this.ToolStripButton_NewParent.Enabled = true;
                this.ToolStripButton_NewTop.Enabled = true;
                this.ToolStripButton_Delete.Enabled = false;
                this.ToolStripButton_Expand.Enabled = false;
                this.ToolStripButton_Collapse.Enabled = false;
                this.ToolStripMenuItem_Sibling.Enabled = true;
                this.ToolStripMenuItem_Child.Enabled = true;
                this.ToolStripMenuItem_Expand.Enabled = false;
                this.ToolStripMenuItem_Collapse.Enabled = false;
                this.ToolStripMenuItem_Remove.Enabled = false;
                this.ToolStripMenuItem_Print.Enabled = false;
                break;
            case NodeKind.Category:
                this.ToolStripButton_NewParent.Enabled = true;
                this.ToolStripButton_NewTop.Enabled = true;
                this.ToolStripButton_Delete.Enabled = true;
                this.ToolStripButton_Expand.Enabled = true;
                this.ToolStripButton_Collapse.Enabled = true;
                this.ToolStripMenuItem_Sibling.Enabled = true;
                this.ToolStripMenuItem_Child.Enabled = true;
                this.ToolStripMenuItem_Expand.Enabled = true;
                this.ToolStripMenuItem_Collapse.Enabled = true;
                this.ToolStripMenuItem_Remove.Enabled = true;
                this.ToolStripMenuItem_Print.Enabled = false;
                break;
            case NodeKind.Page:
                this.ToolStripButton_NewParent.Enabled = false;
                this.ToolStripButton_NewTop.Enabled = false;
                this.ToolStripButton_Delete.Enabled = true;
                this.ToolStripButton_Expand.Enabled = true;
                this.ToolStripButton_Collapse.Enabled = true;
                this.ToolStripMenuItem_Sibling.Enabled = false;
                this.ToolStripMenuItem_Child.Enabled = false;
                this.ToolStripMenuItem_Expand.Enabled = true;
                this.ToolStripMenuItem_Collapse.Enabled = true;
                this.ToolStripMenuItem_Remove.Enabled = true;
                // Print, which runs the export, is enabled only for pages, the one kind whose
                // selection loads RTF into the editor.
                this.ToolStripMenuItem_Print.Enabled = true;
                break;
        }
    }

    // 特殊メソッド用
    private void pageTree_RootSelected(object sender, TreeViewEventArgs e)
    {
        try
        {   
            // Every handler in this control follows the same pattern. It shows a wait cursor,
            // reports any exception through ErrorReporter instead of letting it leave the event,
            // and restores the default cursor in finally.
            this.Cursor = Cursors.WaitCursor;
            // The root-selected event always marks the node as Root for button state, whatever node
            // raised it.
            this.EnableTreeCommands(NodeKind.Root);
        }
        catch (Exception ex)
        {   
            ErrorReporter.ShowError(this, ex);
        }
        finally
        {   
            this.Cursor = Cursors.Default;
        }
    }

    // 特殊メソッド用
    private void pageTree_CategorySelected(object sender, TreeViewEventArgs e)
    {
        try
        {
            this.Cursor = Cursors.WaitCursor;
            // The category-selected event always sets the Category button state.
            this.EnableTreeCommands(NodeKind.Category);
        }
        catch (Exception ex)
        {
            ErrorReporter.ShowError(this, ex);
        }
        finally
        {   
            this.Cursor = Cursors.Default;
        }
    }

    // 特殊メソッド用
    private void pageTree_PageSelected(object sender, TreeViewEventArgs e)
    {
        try
        {
            this.Cursor = Cursors.WaitCursor;
            // Assigning Rtf raises TextChanged, so richTextBox_Edit_TextChanged writes this content back
            // into whatever node GetActiveNode returns at that moment.
            this.richTextBox_Edit.Rtf = NodeTagHelper.GetText(e.Node.Tag);
            // The editor panel is enabled only while a page is shown.
            this.panel_rtf.Enabled = true;

            this.EnableTreeCommands(NodeKind.Page);
        }
        catch (Exception ex)
        {   
            ErrorReporter.ShowError(this, ex);
        }
        finally
        {   
            this.Cursor = Cursors.Default;
        }
    }

    // 特殊メソッド用
    private void pageTree_SelectionCleared(object sender, TreeViewEventArgs e)
    {
        try
        {
            this.Cursor = Cursors.WaitCursor;
            // Empties the editor and disables its panel. Command state is not changed here.
            this.richTextBox_Edit.Rtf = string.Empty;
            this.panel_rtf.Enabled = false;
        }
        catch (Exception ex)
        {
            ErrorReporter.ShowError(this, ex);
        }
        finally
        {   
            this.Cursor = Cursors.Default;
        }
    }

    // 同じ階層に追加
    private void ToolStripMenuItem_Sibling_Click(object sender, EventArgs e)
    {
        try
        {
            this.Cursor = Cursors.WaitCursor;
            // Passes false for the same-level add; the child add in the next handler passes true.
            this.pageTree.AddCategory(false);
        }
        catch (Exception ex)
        {
            ErrorReporter.ShowError(this, ex);
        }
        finally
        {
            this.Cursor = Cursors.Default;
        }
    }

    // 子要素に追加
    private void ToolStripMenuItem_NewTop_Click(object sender, EventArgs e)
    {
        try
        {
            this.Cursor = Cursors.WaitCursor;
            this.pageTree.AddCategory(true);
        }
        catch (Exception ex)
        {
            ErrorReporter.ShowError(this, ex);
        }
        finally
        {
            this.Cursor = Cursors.Default;
        }
    }

    // 削除
    private void ToolStripMenuItem_Remove_Click(object sender, EventArgs e)
    {
        try
        {
            this.Cursor = Cursors.WaitCursor;
            // ConfirmDeleteNode reports whether a node was removed. Either way, the finally block
            // restores the cursor.
            bool deleted = this.pageTree.ConfirmDeleteNode();
            if (!deleted)
            {
                return;
            }
        }
        catch (Exception ex)
        {
            ErrorReporter.ShowError(this, ex);
        }
        finally
        {
            this.Cursor = Cursors.Default;
        }
    }

    // コピー
    private void ToolStripButton_Copy_Click(object sender, EventArgs e)
    {
        try
        {
            this.Cursor = Cursors.WaitCursor;
            this.pageTree.CopySelectedNode();
        }
        catch (Exception ex)
        {
            ErrorReporter.ShowError(this, ex);
        }
        finally
        {
            this.Cursor = Cursors.Default;
        }
    }

    // 下の階層を展開
    private void ToolStripButton_Expand_Click(object sender, EventArgs e)
    {
        try
        {
            this.Cursor = Cursors.WaitCursor;
            this.pageTree.ExpandSelectedNode();
        }
        catch (Exception ex)
        {
            ErrorReporter.ShowError(this, ex);
        }
        finally
        {
            this.Cursor = Cursors.Default;
        }
    }

    // 下の階層を収納
    private void ToolStripButton_Collapse_Click(object sender, EventArgs e)
    {
        try
        {
            this.Cursor = Cursors.WaitCursor;
            this.pageTree.CollapseSelectedNode();
        }
        catch (Exception ex)
        {
            ErrorReporter.ShowError(this, ex);
        }
        finally
        {
            this.Cursor = Cursors.Default;
        }
    }

    // ドキュメントのエクスポートを契機
    private void ToolStripMenuItem_Print_Click(object sender, EventArgs e)
    {
        try
        {
            this.Cursor = Cursors.WaitCursor;
            // The inner finally disposes the dialog, including on the early return after Cancel,
            // and the outer finally still resets the cursor.
            SaveFileDialog sfd = new SaveFileDialog();
            try
            {
                sfd.Filter = AppInfo.TextFileFilter;
                sfd.Title = AppInfo.ExportDialogTitle;

                // Only Cancel aborts; any other dialog result goes on to save.
                if (sfd.ShowDialog(this) == DialogResult.Cancel)
                {
                    return;
                }

                string getPath = sfd.FileName;

                // RichTextBox.SaveFile(string) writes the content in RTF format, whichever filter
                // the user picked.
                this.rtfEditor.GetTextBox().SaveFile(getPath);
            }
            finally
            {
                sfd.Dispose();
            }
        }
        catch (Exception ex)
        {
            ErrorReporter.ShowError(this, ex);
        }
        finally
        {
            this.Cursor = Cursors.Default;
        }
    }

    // 記事内容の変更を選択中ノードに反映
    private void richTextBox_Edit_TextChanged(object sender, EventArgs e)
    {
        try
        {
            this.Cursor = Cursors.WaitCursor;
            // Runs on every edit and also when the selection handlers assign Rtf, copying the
            // editor's whole RTF into the active node's data. With no active node, the change
            // stays only in the editor.
            TreeNode selNode = this.pageTree.GetActiveNode();
            if (selNode != null)
            {
                NodeData nodeData = NodeTagHelper.GetNodeData(selNode.Tag);
                nodeData.SetText(this.richTextBox_Edit.Rtf);
                // The tag is reassigned so it holds the updated data even if GetNodeData returns a
                // new object.
                selNode.Tag = nodeData;
            }
        }
        catch (Exception ex)
        {
            ErrorReporter.ShowError(this, ex);
        }
        finally
        {
            this.Cursor = Cursors.Default;
        }
    }

    // 印刷用のクラス
    private PrintSettings printSettings;

    // プリビュー用処理
    private void rtfEditor_PrintPreviewRequested(object sender, EventArgs e)
    {
        try
        {
            this.Cursor = Cursors.WaitCursor;
            // Without an active node, the footer text stays empty.
            string title = string.Empty;
            if (this.pageTree.GetActiveNode() != null)
            {
                title = this.pageTree.GetActiveNode().Text;
            }
            // Settings are rebuilt from the editor's current RTF and font on each request, so the
            // preview shows the editor as it is at that moment.
            this.prepareRtfBoxPrinting(title, this.rtfEditor.GetTextBox().Rtf, this.rtfEditor.Font);
            this.printSettings.ShowPrintPreview(this);
        }
        catch (Exception ex)
        {
            ErrorReporter.ShowError(this, ex);
        }
        finally
        {
            this.Cursor = Cursors.Default;
        }
    }

    // 印刷設定の準備
    private void prepareRtfBoxPrinting(string title, string rtf, Font font)
    {
        // The null check creates the settings if this runs before the constructor's assignment;
        // normally printSettings already exists.
        if (this.printSettings == null)
        {
            this.printSettings = new PrintSettings();
        }
        this.printSettings.SetPrintMode(PrintAlignment.Left);
        this.printSettings.SetPrintFont(font);
        this.printSettings.SetPrintText(rtf);
        // The active node's text goes in the footer, and a fixed string goes in the header.
        this.printSettings.SetFooterText(title);
        this.printSettings.SetHeaderText("PrintTest Program");
        this.printSettings.SetLayoutMode(LayoutMode.Document);
        // One AppInfo.PrintSpacing value sets row, column, cell and header spacing, and one
        // AppInfo.PrintMargin value sets all four margins.
        this.printSettings.SetRowSpacing(AppInfo.PrintSpacing);
        this.printSettings.SetColumnSpacing(AppInfo.PrintSpacing);
        this.printSettings.SetCellHeight(AppInfo.PrintSpacing);
        this.printSettings.SetCellWidth(AppInfo.PrintSpacing);
        this.printSettings.SetHeaderSpacing(AppInfo.PrintSpacing);
        this.printSettings.SetMargins(new Margins(AppInfo.PrintMargin, AppInfo.PrintMargin, AppInfo.PrintMargin, AppInfo.PrintMargin));
    }
}
