/*
 * Hosts a page editor filling the centre, a note editor under it, and a right sidebar holding a
 * category tree above a dated-entry list, with splitters between them. Paired methods expose the
 * children's state. Each getter reads the current value back from its child control and stores it
 * in a matching field before returning it. Each setter stores the value and pushes it into the
 * child. Text loaded into or changed in the page editor is forwarded to a preview form once one
 * has been set.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO.Compression;
using System.Text;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Man.Windows.Tools;

public sealed class MainView : UserControl
{
  private System.ComponentModel.IContainer components;
  private Panel rightPanel, bottomPanel;
  private Splitter rightSplitter, bottomSplitter;
  private Panel bottomBorderPanel, mainPanel;
  private CategoryTree linkTree;
  private NoteEditor itemEditor;
  private CategoryPageEditor pageEditor;
  private ImageList imageList;
  private Panel rightBottomPanel, rightTopPanel;
  private Splitter rightInnerSplitter;
  private DatedEntryListControl tagList;
  private Panel rightBorderPanel;
  private DelayedToolTip toolTip;
  private PreviewForm previewForm;
  private ShowMode showMode;
  /// <summary>
  /// These fields only remember the last value a getter read or a setter wrote. The child controls
  /// remain the source of truth, so read through the getters rather than the fields.
  /// </summary>
  private DataTable nodeTable, itemTable, linkTable, tagTable;
  private string searchText, itemText, linkText, filterText;
  private bool nodeVisible, itemVisible, linkVisible;
  private string title, caption, description;
  private Font viewFont;
  private int sidebarWidth, bottomHeight, leftHeight, nodeScale, itemScale;

  public MainView() {
    InitializeComponent();
    this.BackColor = Color.WhiteSmoke;
    // Docking to Fill overrides the fixed positions and sizes given in InitializeComponent, so
    // each control fills whatever space its parent has left.
    mainPanel.Dock = DockStyle.Fill;
    rightTopPanel.Dock = DockStyle.Fill;
    pageEditor.Dock = DockStyle.Fill;
    itemEditor.Dock = DockStyle.Fill;
    linkTree.Dock = DockStyle.Fill;
    tagList.Dock = DockStyle.Fill;

    // Labels the root nodes of the three trees with shared texts from CategoryColors.
    pageEditor.GetRootNode().Text = CategoryColors.PageRootText;
    itemEditor.GetCategoryNode().Text = CategoryColors.ItemRootText;
    linkTree.GetCategoryNode().Text = CategoryColors.LinkRootText;

    // Every area starts in the System style; SetColorStyles can switch them later, taking page,
    // item, link and tag styles in that order.
    SetColorStyles(CategoryColorStyle.System, CategoryColorStyle.System, CategoryColorStyle.System, CategoryColorStyle.System);

    // Only the page editor is wired to the preview. Both handlers cast the sender to UndoTextBox,
    // so these events must be raised with that text box as sender or the cast throws.
    pageEditor.AddContentChanged(new EventHandler(OnContentChanged));
    pageEditor.AddTextLoaded(new EventHandler(OnTextLoaded));

    // ツールチップ
    string pageTip = string.Empty;
    // Each tooltip is built by joining resource strings in order. The page and note tree tips use
    // the same three strings; the link tree tip adds four more before repeating those three.
    pageTip += ResourceStrings.GetString(1387397663);
    pageTip += ResourceStrings.GetString(1387397686);
    pageTip += ResourceStrings.GetString(1387397599);
    toolTip.SetToolTip(pageEditor.GetTreeControl(), pageTip);

    string itemTip = string.Empty;
    itemTip += ResourceStrings.GetString(1387397663);
    itemTip += ResourceStrings.GetString(1387397686);
    itemTip += ResourceStrings.GetString(1387397599);
    toolTip.SetToolTip(itemEditor.GetTreeControl(), itemTip);

    string linkTip = string.Empty;
    linkTip += ResourceStrings.GetString(1387397686);
    linkTip += ResourceStrings.GetString(1387397578);
    linkTip += ResourceStrings.GetString(1387397535);
    linkTip += ResourceStrings.GetString(1387433575);
    linkTip += ResourceStrings.GetString(1387397663);
    linkTip += ResourceStrings.GetString(1387397686);
    linkTip += ResourceStrings.GetString(1387397599);
    toolTip.SetToolTip(linkTree.GetTreeControl(), linkTip);

    // Normal is the mode OnContentChanged passes to the preview until SetViewMode changes it.
    showMode = ShowMode.Normal;
  }

  /// <summary>
  /// The components container holds the image list created with it; child controls are disposed by
  /// the base class.
  /// </summary>
  protected override void Dispose(bool disposing) {
    if (disposing && (components != null)) {
      components.Dispose();
    }
    base.Dispose(disposing);
  }

  /// <summary>
  /// WinForms docks children in reverse order of addition. The right panel therefore takes the
  /// right edge first, then its splitter, then the bottom panel and its splitter, and the main
  /// panel gets the rest. Inside the right panel, the bottom panel and splitter dock first and the
  /// top panel fills what remains. The one-pixel SlateGray panels dock to the top of each lower
  /// panel as border lines.
  /// </summary>
  private void InitializeComponent() {
    this.components = new System.ComponentModel.Container();
    System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainView));
    this.rightPanel = new System.Windows.Forms.Panel();
    this.rightTopPanel = new System.Windows.Forms.Panel();
    this.linkTree = new CategoryTree();
    this.rightInnerSplitter = new System.Windows.Forms.Splitter();
    this.rightBottomPanel = new System.Windows.Forms.Panel();
    this.tagList = new DatedEntryListControl();
    this.rightBorderPanel = new System.Windows.Forms.Panel();
    this.bottomPanel = new System.Windows.Forms.Panel();
    this.itemEditor = new NoteEditor();
    this.bottomBorderPanel = new System.Windows.Forms.Panel();
    this.rightSplitter = new System.Windows.Forms.Splitter();
    this.bottomSplitter = new System.Windows.Forms.Splitter();
    this.mainPanel = new System.Windows.Forms.Panel();
    this.pageEditor = new CategoryPageEditor();
    this.imageList = new System.Windows.Forms.ImageList(this.components);
    this.toolTip = new DelayedToolTip();
    this.rightPanel.SuspendLayout();
    this.rightTopPanel.SuspendLayout();
    this.rightBottomPanel.SuspendLayout();
    this.bottomPanel.SuspendLayout();
    this.mainPanel.SuspendLayout();
    this.SuspendLayout();
    // 
    // rightPanel
    // 
    this.rightPanel.Controls.Add(this.rightTopPanel);
    this.rightPanel.Controls.Add(this.rightInnerSplitter);
    this.rightPanel.Controls.Add(this.rightBottomPanel);
    this.rightPanel.Dock = System.Windows.Forms.DockStyle.Right;
    this.rightPanel.Location = new System.Drawing.Point(440, 0);
    this.rightPanel.Name = ResourceStrings.GetString(1387397554);
    this.rightPanel.Size = new System.Drawing.Size(174, 435);
    this.rightPanel.TabIndex = 2;
    // 
    // rightTopPanel
    // 
    this.rightTopPanel.Controls.Add(this.linkTree);
    this.rightTopPanel.Location = new System.Drawing.Point(4, 4);
    this.rightTopPanel.Name = ResourceStrings.GetString(1387453454);
    this.rightTopPanel.Size = new System.Drawing.Size(156, 192);
    this.rightTopPanel.TabIndex = 0;
    // 
    // linkTree
    // 
    this.linkTree.Location = new System.Drawing.Point(8, 8);
    this.linkTree.Name = ResourceStrings.GetString(1387397551);
    this.linkTree.Size = new System.Drawing.Size(136, 172);
    this.linkTree.TabIndex = 0;
    // 
    // rightInnerSplitter
    // 
    this.rightInnerSplitter.Dock = System.Windows.Forms.DockStyle.Bottom;
    this.rightInnerSplitter.Location = new System.Drawing.Point(0, 281);
    this.rightInnerSplitter.Name = ResourceStrings.GetString(1387397443);
    this.rightInnerSplitter.Size = new System.Drawing.Size(174, 3);
    this.rightInnerSplitter.TabIndex = 7;
    this.rightInnerSplitter.TabStop = false;
    // 
    // rightBottomPanel
    // 
    this.rightBottomPanel.Controls.Add(this.tagList);
    this.rightBottomPanel.Controls.Add(this.rightBorderPanel);
    this.rightBottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
    this.rightBottomPanel.Location = new System.Drawing.Point(0, 284);
    this.rightBottomPanel.Name = ResourceStrings.GetString(1387397497);
    this.rightBottomPanel.Size = new System.Drawing.Size(174, 151);
    this.rightBottomPanel.TabIndex = 1;
    // 
    // tagList
    // 
    this.tagList.Location = new System.Drawing.Point(8, 4);
    this.tagList.Name = ResourceStrings.GetString(1387397482);
    this.tagList.Size = new System.Drawing.Size(150, 140);
    this.tagList.TabIndex = 0;
    // 
    // rightBorderPanel
    // 
    this.rightBorderPanel.BackColor = System.Drawing.Color.SlateGray;
    this.rightBorderPanel.Dock = System.Windows.Forms.DockStyle.Top;
    this.rightBorderPanel.Location = new System.Drawing.Point(0, 0);
    this.rightBorderPanel.Name = ResourceStrings.GetString(1387397381);
    this.rightBorderPanel.Size = new System.Drawing.Size(174, 1);
    this.rightBorderPanel.TabIndex = 12;
    // 
    // bottomPanel
    // 
    this.bottomPanel.Controls.Add(this.itemEditor);
    this.bottomPanel.Controls.Add(this.bottomBorderPanel);
    this.bottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
    this.bottomPanel.Location = new System.Drawing.Point(0, 284);
    this.bottomPanel.Name = ResourceStrings.GetString(1387397439);
    this.bottomPanel.Size = new System.Drawing.Size(437, 151);
    this.bottomPanel.TabIndex = 1;
    // 
    // itemEditor
    // 
    this.itemEditor.Location = new System.Drawing.Point(12, 8);
    this.itemEditor.Name = ResourceStrings.GetString(1387397409);
    this.itemEditor.Size = new System.Drawing.Size(345, 132);
    this.itemEditor.TabIndex = 0;
    // 
    // bottomBorderPanel
    // 
    this.bottomBorderPanel.BackColor = System.Drawing.Color.SlateGray;
    this.bottomBorderPanel.Dock = System.Windows.Forms.DockStyle.Top;
    this.bottomBorderPanel.Location = new System.Drawing.Point(0, 0);
    this.bottomBorderPanel.Name = ResourceStrings.GetString(1387397312);
    this.bottomBorderPanel.Size = new System.Drawing.Size(437, 1);
    this.bottomBorderPanel.TabIndex = 11;
    // 
    // rightSplitter
    // 
    this.rightSplitter.Dock = System.Windows.Forms.DockStyle.Right;
    this.rightSplitter.Location = new System.Drawing.Point(437, 0);
    this.rightSplitter.Name = ResourceStrings.GetString(1387397371);
    this.rightSplitter.Size = new System.Drawing.Size(3, 435);
    this.rightSplitter.TabIndex = 4;
    this.rightSplitter.TabStop = false;
    // 
    // bottomSplitter
    // 
    this.bottomSplitter.Dock = System.Windows.Forms.DockStyle.Bottom;
    this.bottomSplitter.Location = new System.Drawing.Point(0, 281);
    this.bottomSplitter.Name = ResourceStrings.GetString(1387397268);
    this.bottomSplitter.Size = new System.Drawing.Size(437, 3);
    this.bottomSplitter.TabIndex = 6;
    this.bottomSplitter.TabStop = false;
    // 
    // mainPanel
    // 
    this.mainPanel.Controls.Add(this.pageEditor);
    this.mainPanel.Location = new System.Drawing.Point(4, 4);
    this.mainPanel.Name = ResourceStrings.GetString(1387457091);
    this.mainPanel.Size = new System.Drawing.Size(412, 264);
    this.mainPanel.TabIndex = 0;
    // 
    // pageEditor
    // 
    this.pageEditor.Location = new System.Drawing.Point(4, 4);
    this.pageEditor.Name = ResourceStrings.GetString(1387397258);
    this.pageEditor.Size = new System.Drawing.Size(381, 224);
    this.pageEditor.TabIndex = 0;
    // 
    // imageList
    // 
    this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject(ResourceStrings.GetString(1387432091))));
    this.imageList.TransparentColor = System.Drawing.Color.Transparent;
    this.imageList.Images.SetKeyName(0, ResourceStrings.GetString(1387397293));
    this.imageList.Images.SetKeyName(1, ResourceStrings.GetString(1387397203));
    this.imageList.Images.SetKeyName(2, ResourceStrings.GetString(1387397209));
    // 
    // toolTip
    // 
    this.toolTip.AutoPopDelay = 5000;
    this.toolTip.InitialDelay = 500;
    this.toolTip.ReshowDelay = 100;
    // 
    // MainView
    // 
    this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
    this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
    this.Controls.Add(this.mainPanel);
    this.Controls.Add(this.bottomSplitter);
    this.Controls.Add(this.bottomPanel);
    this.Controls.Add(this.rightSplitter);
    this.Controls.Add(this.rightPanel);
    this.Name = ResourceStrings.GetString(1387397198);
    this.Size = new System.Drawing.Size(614, 435);
    this.rightPanel.ResumeLayout(false);
    this.rightTopPanel.ResumeLayout(false);
    this.rightBottomPanel.ResumeLayout(false);
    this.bottomPanel.ResumeLayout(false);
    this.mainPanel.ResumeLayout(false);
    this.ResumeLayout(false);

  }

  /// <summary>
  /// Returns null while no preview form has been set, and in that case the content events do
  /// nothing.
  /// </summary>
  internal PreviewForm SelectionHandler() {
    return this.previewForm;
  }

  internal void SetSelectionHandler(PreviewForm form) {
    this.previewForm = form;
  }

  internal ShowMode ViewMode() {
    return this.showMode;
  }

  internal void SetViewMode(ShowMode mode) {
    this.showMode = mode;
  }

  /// <summary>
  /// Reads the table back from the page editor on each call, so it includes edits made there since
  /// SetNodeTable.
  /// </summary>
  internal DataTable NodeTable() {
    this.nodeTable = this.pageEditor.GetPageTable();
    return this.nodeTable;
  }

  internal void SetNodeTable(DataTable table) {
    this.nodeTable = table;
    this.pageEditor.SetPageTable(this.nodeTable);
  }

  internal DataTable ItemTable() {
    this.itemTable = this.itemEditor.GetCategoryTable();
    return this.itemTable;
  }

  internal void SetItemTable(DataTable table) {
    this.itemTable = table;
    this.itemEditor.SetCategoryTable(this.itemTable);
  }

  internal DataTable LinkTable() {
    this.linkTable = this.linkTree.GetCategoryTable();
    return this.linkTable;
  }

  internal void SetLinkTable(DataTable table) {
    this.linkTable = table;
    this.linkTree.SetCategoryTable(this.linkTable);
  }

  internal DataTable TagTable() {
    this.tagTable = this.tagList.GetEntries();
    return this.tagTable;
  }

  internal void SetTagTable(DataTable table) {
    this.tagTable = table;
    this.tagList.SetEntries(this.tagTable);
  }

  internal string SearchText() {
    this.searchText = this.pageEditor.GetSelectedPath();
    return this.searchText;
  }

  internal void SetSearchText(string text) {
    this.searchText = text;
    this.pageEditor.SetSelectedPath(this.searchText);
  }

  internal string ItemText() {
    this.itemText = this.itemEditor.GetSelectedPath();
    return this.itemText;
  }

  /// <summary>
  /// The note editor and link tree select by path through SelectPath, while the page editor uses
  /// SetSelectedPath.
  /// </summary>
  internal void SetItemText(string text) {
    this.itemText = text;
    this.itemEditor.SelectPath(this.itemText);
  }

  internal string LinkText() {
    this.linkText = this.linkTree.GetSelectedPath();
    return this.linkText;
  }

  internal void SetLinkText(string text) {
    this.linkText = text;
    this.linkTree.SelectPath(this.linkText);
  }

  /// <summary>
  /// The filter text is the key selected in the dated-entry list.
  /// </summary>
  internal string FilterText() {
    this.filterText = this.tagList.GetSelectedKey();
    return this.filterText;
  }

  internal void SetFilterText(string text) {
    this.filterText = text;
    this.tagList.SetSelectedKey(this.filterText);
  }

  internal bool NodeVisible() {
    this.nodeVisible = this.pageEditor.IsNodeExpanded();
    return this.nodeVisible;
  }

  internal void SetNodeVisible(bool visible) {
    this.nodeVisible = visible;
    this.pageEditor.SetNodeExpanded(this.nodeVisible);
  }

  internal bool ItemVisible() {
    this.itemVisible = this.itemEditor.IsNodeExpanded();
    return this.itemVisible;
  }

  internal void SetItemVisible(bool visible) {
    this.itemVisible = visible;
    this.itemEditor.SetNodeExpanded(this.itemVisible);
  }

  internal bool LinkVisible() {
    this.linkVisible = this.linkTree.IsNodeExpanded();
    return this.linkVisible;
  }

  internal void SetLinkVisible(bool visible) {
    this.linkVisible = visible;
    this.linkTree.SetNodeExpanded(this.linkVisible);
  }

  internal string Title() {
    this.title = this.pageEditor.GetNodeText();
    return this.title;
  }

  internal void SetTitle(string text) {
    this.title = text;
    this.pageEditor.SetNodeText(this.title);
  }

  internal string Caption() {
    this.caption = this.itemEditor.GetNodeText();
    return this.caption;
  }

  internal void SetCaption(string text) {
    this.caption = text;
    this.itemEditor.SetNodeText(this.caption);
  }

  internal string Description() {
    this.description = this.linkTree.GetNodeText();
    return this.description;
  }

  internal void SetDescription(string text) {
    this.description = text;
    this.linkTree.SetNodeText(this.description);
  }

  internal Font ViewFont() {
    this.viewFont = this.pageEditor.GetEditorFont();
    return this.viewFont;
  }

  internal void SetViewFont(Font font) {
    this.viewFont = font;
    this.pageEditor.SetEditorFont(this.viewFont);
  }

  /// <summary>
  /// The right panel docks before the bottom panel, so changing its width moves the right splitter
  /// and resizes both the centre and the bottom areas.
  /// </summary>
  internal int SidebarWidth() {
    this.sidebarWidth = this.rightPanel.Width;
    return this.sidebarWidth;
  }

  internal void SetSidebarWidth(int width) {
    this.sidebarWidth = width;
    this.rightPanel.Width = this.sidebarWidth;
  }

  internal int BottomHeight() {
    this.bottomHeight = this.bottomPanel.Height;
    return this.bottomHeight;
  }

  internal void SetBottomHeight(int height) {
    this.bottomHeight = height;
    this.bottomPanel.Height = this.bottomHeight;
  }

  /// <summary>
  /// Reads and sets the height of the right sidebar's lower panel, which holds the dated-entry
  /// list; the tree above fills the rest.
  /// </summary>
  internal int LeftHeight() {
    this.leftHeight = this.rightBottomPanel.Height;
    return this.leftHeight;
  }

  internal void SetLeftHeight(int height) {
    this.leftHeight = height;
    this.rightBottomPanel.Height = this.leftHeight;
  }

  /// <summary>
  /// Reports the page editor's tree width.
  /// </summary>
  internal int NodeScale() {
    this.nodeScale = this.pageEditor.GetTreeWidth();
    return this.nodeScale;
  }

  internal void SetNodeScale(int width) {
    this.nodeScale = width;
    this.pageEditor.SetTreeWidth(this.nodeScale);
  }

  internal int ItemScale() {
    this.itemScale = this.itemEditor.GetTreeWidth();
    return this.itemScale;
  }

  internal void SetItemScale(int width) {
    this.itemScale = width;
    this.itemEditor.SetTreeWidth(this.itemScale);
  }

  internal void SetColorStyles(CategoryColorStyle pageStyle, CategoryColorStyle itemStyle, CategoryColorStyle linkStyle, CategoryColorStyle tagStyle) {
    this.pageEditor.SetCategoryColor(pageStyle);
    this.itemEditor.SetColorStyle(itemStyle);
    this.linkTree.SetColorStyle(linkStyle);
    this.tagList.SetCategoryStyle(tagStyle);
  }

  /// <summary>
  /// Only moves focus to the page editor's tree.
  /// </summary>
  internal void ReloadView() {
    this.pageEditor.FocusTree();
  }

  internal void ClearView() {
    this.pageEditor.ResetEditor();
  }

  internal void SelectPage(string path, string page) {
    this.pageEditor.SelectPage(path, page);
  }

  internal void ImportPaths(string[] paths) {
    this.pageEditor.ImportPaths(paths);
  }

  /// <summary>
  /// Freshly loaded text is sent with ShowMode.Reset whatever the current mode, so the preview
  /// starts over; later edits in OnContentChanged use the mode set through SetViewMode.
  /// </summary>
  private void OnTextLoaded(object sender, EventArgs e) {
    if (this.previewForm != null) {
      string text = ((UndoTextBox)sender).Text;
      this.previewForm.SetContent(text, ShowMode.Reset);
    }
  }

  private void OnContentChanged(object sender, EventArgs e) {
    if (this.previewForm != null) {
      string text = ((UndoTextBox)sender).Text;
      this.previewForm.SetContent(text, this.showMode);
    }
  }
}
