partial class NoteEditor
{
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Splitter treeSplitter;
    private System.Windows.Forms.Panel panel_toc;
    private ColorBarPanel colorBar;
    private System.Windows.Forms.Panel panel_rtf;
    private RtfEditor rtfEditor;
    private PageTree pageTree;
    private System.Windows.Forms.ToolStrip treeToolStrip;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
    private System.Windows.Forms.ToolStripButton ToolStripButton_NewParent;
    private System.Windows.Forms.ToolStripButton ToolStripButton_NewTop;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator_0;
    private System.Windows.Forms.ToolStripButton ToolStripButton_Delete;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator_1;
    private System.Windows.Forms.ToolStripButton ToolStripButton_Expand;
    private System.Windows.Forms.ToolStripButton ToolStripButton_Collapse;
    private System.Windows.Forms.ImageList imageList_NodeImage;
    private System.Windows.Forms.ContextMenuStrip treeContextMenu;
    private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_Sibling;
    private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_Child;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
    private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_Expand;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
    private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_Collapse;
    private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_Remove;
    private System.Windows.Forms.ImageList imageList_EtcImage;
    private System.Windows.Forms.ToolStripButton ToolStripButton_Copy;
    private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_Copy;
    private FormatToolStrip save_PrintPanel;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
    private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_Print;

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NoteEditor));
        this.treeSplitter = new System.Windows.Forms.Splitter();
        this.panel_toc = new System.Windows.Forms.Panel();
        this.pageTree = new PageTree();
        this.treeToolStrip = new System.Windows.Forms.ToolStrip();
        this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
        this.ToolStripButton_NewParent = new System.Windows.Forms.ToolStripButton();
        this.ToolStripButton_NewTop = new System.Windows.Forms.ToolStripButton();
        this.ToolStripButton_Copy = new System.Windows.Forms.ToolStripButton();
        this.toolStripSeparator_0 = new System.Windows.Forms.ToolStripSeparator();
        this.ToolStripButton_Delete = new System.Windows.Forms.ToolStripButton();
        this.toolStripSeparator_1 = new System.Windows.Forms.ToolStripSeparator();
        this.ToolStripButton_Expand = new System.Windows.Forms.ToolStripButton();
        this.ToolStripButton_Collapse = new System.Windows.Forms.ToolStripButton();
        this.panel_rtf = new System.Windows.Forms.Panel();
        this.rtfEditor = new RtfEditor();
        this.save_PrintPanel = new FormatToolStrip();
        this.imageList_NodeImage = new System.Windows.Forms.ImageList(this.components);
        this.treeContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
        this.ToolStripMenuItem_Sibling = new System.Windows.Forms.ToolStripMenuItem();
        this.ToolStripMenuItem_Child = new System.Windows.Forms.ToolStripMenuItem();
        this.ToolStripMenuItem_Copy = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
        this.ToolStripMenuItem_Expand = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
        this.ToolStripMenuItem_Collapse = new System.Windows.Forms.ToolStripMenuItem();
        this.ToolStripMenuItem_Remove = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
        this.ToolStripMenuItem_Print = new System.Windows.Forms.ToolStripMenuItem();
        this.colorBar = new ColorBarPanel();
        this.imageList_EtcImage = new System.Windows.Forms.ImageList(this.components);
        this.panel_toc.SuspendLayout();
        this.treeToolStrip.SuspendLayout();
        this.panel_rtf.SuspendLayout();
        this.treeContextMenu.SuspendLayout();
        this.SuspendLayout();
        // 
        // splitter_1
        // 
        this.treeSplitter.Location = new System.Drawing.Point(184, 24);
        this.treeSplitter.Name = "splitter_1";
        this.treeSplitter.Size = new System.Drawing.Size(3, 317);
        this.treeSplitter.TabIndex = 3;
        this.treeSplitter.TabStop = false;
        // 
        // panel_toc
        // 
        this.panel_toc.Controls.Add(this.pageTree);
        this.panel_toc.Controls.Add(this.treeToolStrip);
        this.panel_toc.Dock = System.Windows.Forms.DockStyle.Left;
        this.panel_toc.Location = new System.Drawing.Point(0, 24);
        this.panel_toc.Name = "panel_toc";
        this.panel_toc.Size = new System.Drawing.Size(184, 317);
        this.panel_toc.TabIndex = 1;
        // 
        // particularTreeView_1
        // 
        this.pageTree.SetDataTable(null);
        this.pageTree.SetFullRowSelect(false);
        this.pageTree.SetHideSelection(false);
        this.pageTree.Location = new System.Drawing.Point(20, 68);
        this.pageTree.Name = "particularTreeView_1";
        this.pageTree.Size = new System.Drawing.Size(104, 68);
        this.pageTree.TabIndex = 1;
        // 
        // toolStrip_1
        // 
        this.treeToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
        this.treeToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.toolStripSeparator5,
        this.ToolStripButton_NewParent,
        this.ToolStripButton_NewTop,
        this.ToolStripButton_Copy,
        this.toolStripSeparator_0,
        this.ToolStripButton_Delete,
        this.toolStripSeparator_1,
        this.ToolStripButton_Expand,
        this.ToolStripButton_Collapse});
        this.treeToolStrip.Location = new System.Drawing.Point(0, 0);
        this.treeToolStrip.Name = "toolStrip_1";
        this.treeToolStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
        this.treeToolStrip.Size = new System.Drawing.Size(184, 25);
        this.treeToolStrip.TabIndex = 0;
        this.treeToolStrip.Text = "hogeToolStrip";
        // 
        // toolStripSeparator5
        // 
        this.toolStripSeparator5.Name = "toolStripSeparator5";
        this.toolStripSeparator5.Size = new System.Drawing.Size(6, 25);
        // 
        // ToolStripButton_NewParent
        // 
        this.ToolStripButton_NewParent.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.ToolStripButton_NewParent.Image = ((System.Drawing.Image)(resources.GetObject("ToolStripButton_NewParent.Image")));
        this.ToolStripButton_NewParent.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.ToolStripButton_NewParent.Name = "ToolStripButton_NewParent";
        this.ToolStripButton_NewParent.Size = new System.Drawing.Size(23, 22);
        this.ToolStripButton_NewParent.Text = "toolStripButton1";
        // 
        // ToolStripButton_NewTop
        // 
        this.ToolStripButton_NewTop.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.ToolStripButton_NewTop.Image = ((System.Drawing.Image)(resources.GetObject("ToolStripButton_NewTop.Image")));
        this.ToolStripButton_NewTop.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.ToolStripButton_NewTop.Name = "ToolStripButton_NewTop";
        this.ToolStripButton_NewTop.Size = new System.Drawing.Size(23, 22);
        this.ToolStripButton_NewTop.Text = "toolStripButton1";
        // 
        // ToolStripButton_Copy
        // 
        this.ToolStripButton_Copy.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.ToolStripButton_Copy.Image = ((System.Drawing.Image)(resources.GetObject("ToolStripButton_Copy.Image")));
        this.ToolStripButton_Copy.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.ToolStripButton_Copy.Name = "ToolStripButton_Copy";
        this.ToolStripButton_Copy.Size = new System.Drawing.Size(23, 22);
        this.ToolStripButton_Copy.Text = "toolStripButton1";
        // 
        // toolStripSeparator_0
        // 
        this.toolStripSeparator_0.Name = "toolStripSeparator_0";
        this.toolStripSeparator_0.Size = new System.Drawing.Size(6, 25);
        // 
        // ToolStripButton_Delete
        // 
        this.ToolStripButton_Delete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.ToolStripButton_Delete.Image = ((System.Drawing.Image)(resources.GetObject("ToolStripButton_Delete.Image")));
        this.ToolStripButton_Delete.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.ToolStripButton_Delete.Name = "ToolStripButton_Delete";
        this.ToolStripButton_Delete.Size = new System.Drawing.Size(23, 22);
        this.ToolStripButton_Delete.Text = "toolStripButton1";
        // 
        // toolStripSeparator_1
        // 
        this.toolStripSeparator_1.Name = "toolStripSeparator_1";
        this.toolStripSeparator_1.Size = new System.Drawing.Size(6, 25);
        // 
        // ToolStripButton_Expand
        // 
        this.ToolStripButton_Expand.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.ToolStripButton_Expand.Image = ((System.Drawing.Image)(resources.GetObject("ToolStripButton_Expand.Image")));
        this.ToolStripButton_Expand.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.ToolStripButton_Expand.Name = "ToolStripButton_Expand";
        this.ToolStripButton_Expand.Size = new System.Drawing.Size(23, 22);
        this.ToolStripButton_Expand.Text = "toolStripButton1";
        // 
        // ToolStripButton_Collapse
        // 
        this.ToolStripButton_Collapse.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.ToolStripButton_Collapse.Image = ((System.Drawing.Image)(resources.GetObject("ToolStripButton_Collapse.Image")));
        this.ToolStripButton_Collapse.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.ToolStripButton_Collapse.Name = "ToolStripButton_Collapse";
        this.ToolStripButton_Collapse.Size = new System.Drawing.Size(23, 22);
        this.ToolStripButton_Collapse.Text = "toolStripButton1";
        // 
        // panel_rtf
        // 
        this.panel_rtf.Controls.Add(this.rtfEditor);
        this.panel_rtf.Controls.Add(this.save_PrintPanel);
        this.panel_rtf.Location = new System.Drawing.Point(192, 28);
        this.panel_rtf.Name = "panel_rtf";
        this.panel_rtf.Size = new System.Drawing.Size(572, 180);
        this.panel_rtf.TabIndex = 2;
        // 
        // rtfBox_1
        // 
        this.rtfEditor.BackColor = System.Drawing.SystemColors.Window;
        this.rtfEditor.SetActiveBorderColor(System.Drawing.Color.SlateGray);
        this.rtfEditor.SetBackgroundColor(System.Drawing.Color.SlateGray);
        this.rtfEditor.Location = new System.Drawing.Point(8, 32);
        this.rtfEditor.Name = "rtfBox_1";
        this.rtfEditor.Padding = new System.Windows.Forms.Padding(2);
        this.rtfEditor.SetShowSelectionMargin(false);
        this.rtfEditor.SetSpecialBorderColor(System.Drawing.Color.SlateGray);
        this.rtfEditor.SetUseCustomizedFocusedBorderColor(true);
        this.rtfEditor.Size = new System.Drawing.Size(84, 56);
        this.rtfEditor.TabIndex = 1;
        this.rtfEditor.SetTextPanelBackgroundColor(System.Drawing.Color.SlateGray);
        // 
        // save_PrintPanel
        // 
        this.save_PrintPanel.SetToolFont(new System.Drawing.Font("Microsoft Sans Serif", 9F));
        this.save_PrintPanel.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
        this.save_PrintPanel.Location = new System.Drawing.Point(0, 0);
        this.save_PrintPanel.Name = "save_PrintPanel";
        this.save_PrintPanel.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
        this.save_PrintPanel.SetRtfEditor(null);
        this.save_PrintPanel.Size = new System.Drawing.Size(572, 25);
        this.save_PrintPanel.TabIndex = 2;
        this.save_PrintPanel.Text = "hogeToolStrip";
        // 
        // imageList_NodeImage
        // 
        this.imageList_NodeImage.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList_NodeImage.ImageStream")));
        this.imageList_NodeImage.TransparentColor = System.Drawing.Color.Transparent;
        this.imageList_NodeImage.Images.SetKeyName(0, "Icon2.ico");
        this.imageList_NodeImage.Images.SetKeyName(1, "TreeNode.GIF");
        this.imageList_NodeImage.Images.SetKeyName(2, "Print_Preview.png");
        // 
        // contextMenuStrip_2
        // 
        this.treeContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.ToolStripMenuItem_Sibling,
        this.ToolStripMenuItem_Child,
        this.ToolStripMenuItem_Copy,
        this.toolStripSeparator7,
        this.ToolStripMenuItem_Expand,
        this.toolStripSeparator3,
        this.ToolStripMenuItem_Collapse,
        this.ToolStripMenuItem_Remove,
        this.toolStripSeparator8,
        this.ToolStripMenuItem_Print});
        this.treeContextMenu.Name = "contextMenuStrip_2";
        this.treeContextMenu.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
        this.treeContextMenu.Size = new System.Drawing.Size(192, 176);
        // 
        // ToolStripMenuItem_Sibling
        // 
        this.ToolStripMenuItem_Sibling.Name = "ToolStripMenuItem_Sibling";
        this.ToolStripMenuItem_Sibling.Size = new System.Drawing.Size(191, 22);
        this.ToolStripMenuItem_Sibling.Text = "新規作成";
        // 
        // ToolStripMenuItem_Child
        // 
        this.ToolStripMenuItem_Child.Name = "ToolStripMenuItem_Child";
        this.ToolStripMenuItem_Child.Size = new System.Drawing.Size(191, 22);
        this.ToolStripMenuItem_Child.Text = "子下層を新規作成";
        // 
        // ToolStripMenuItem_Copy
        // 
        this.ToolStripMenuItem_Copy.Name = "ToolStripMenuItem_Copy";
        this.ToolStripMenuItem_Copy.Size = new System.Drawing.Size(191, 22);
        this.ToolStripMenuItem_Copy.Text = "記事内容のコピー";
        // 
        // toolStripSeparator7
        // 
        this.toolStripSeparator7.Name = "toolStripSeparator7";
        this.toolStripSeparator7.Size = new System.Drawing.Size(188, 6);
        // 
        // ToolStripMenuItem_Expand
        // 
        this.ToolStripMenuItem_Expand.Name = "ToolStripMenuItem_Expand";
        this.ToolStripMenuItem_Expand.ShortcutKeyDisplayString = "(Ctrl->)";
        this.ToolStripMenuItem_Expand.Size = new System.Drawing.Size(191, 22);
        this.ToolStripMenuItem_Expand.Text = "下層階層も展開";
        // 
        // toolStripSeparator3
        // 
        this.toolStripSeparator3.Name = "toolStripSeparator3";
        this.toolStripSeparator3.Size = new System.Drawing.Size(188, 6);
        // 
        // ToolStripMenuItem_Collapse
        // 
        this.ToolStripMenuItem_Collapse.Name = "ToolStripMenuItem_Collapse";
        this.ToolStripMenuItem_Collapse.ShortcutKeys = ((System.Windows.Forms.Keys)((((System.Windows.Forms.Keys.RButton | System.Windows.Forms.Keys.MButton)
                    | System.Windows.Forms.Keys.Space)
                    | System.Windows.Forms.Keys.Control)));
        this.ToolStripMenuItem_Collapse.Size = new System.Drawing.Size(191, 22);
        this.ToolStripMenuItem_Collapse.Text = "下層階層も収納";
        // 
        // ToolStripMenuItem_Remove
        // 
        this.ToolStripMenuItem_Remove.Name = "ToolStripMenuItem_Remove";
        this.ToolStripMenuItem_Remove.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Back | System.Windows.Forms.Keys.Space)
                    | System.Windows.Forms.Keys.Control)));
        this.ToolStripMenuItem_Remove.Size = new System.Drawing.Size(191, 22);
        this.ToolStripMenuItem_Remove.Text = "削除";
        // 
        // toolStripSeparator8
        // 
        this.toolStripSeparator8.Name = "toolStripSeparator8";
        this.toolStripSeparator8.Size = new System.Drawing.Size(188, 6);
        // 
        // ToolStripMenuItem_Print
        // 
        this.ToolStripMenuItem_Print.Name = "ToolStripMenuItem_Print";
        this.ToolStripMenuItem_Print.Size = new System.Drawing.Size(191, 22);
        this.ToolStripMenuItem_Print.Text = "印刷";
        // 
        // colorBoxToolStrip_1
        // 
        this.colorBar.Dock = System.Windows.Forms.DockStyle.Top;
        this.colorBar.Location = new System.Drawing.Point(0, 0);
        this.colorBar.Name = "colorBoxToolStrip_1";
        this.colorBar.Size = new System.Drawing.Size(782, 24);
        this.colorBar.TabIndex = 0;
        this.colorBar.SetCaption(string.Empty);
        // 
        // imageList_EtcImage
        // 
        this.imageList_EtcImage.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList_EtcImage.ImageStream")));
        this.imageList_EtcImage.TransparentColor = System.Drawing.Color.Transparent;
        this.imageList_EtcImage.Images.SetKeyName(0, "Expand1.bmp");
        this.imageList_EtcImage.Images.SetKeyName(1, "Icon1.ico");
        this.imageList_EtcImage.Images.SetKeyName(2, "Collapse1.bmp");
        this.imageList_EtcImage.Images.SetKeyName(3, "Collapse.bmp");
        this.imageList_EtcImage.Images.SetKeyName(4, "Top.png");
        this.imageList_EtcImage.Images.SetKeyName(5, "add.png");
        this.imageList_EtcImage.Images.SetKeyName(6, "copy.ico");
        // 
        // NoteEditor
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.panel_rtf);
        this.Controls.Add(this.treeSplitter);
        this.Controls.Add(this.panel_toc);
        this.Controls.Add(this.colorBar);
        this.Name = "NoteEditor";
        this.Size = new System.Drawing.Size(782, 341);
        this.panel_toc.ResumeLayout(false);
        this.panel_toc.PerformLayout();
        this.treeToolStrip.ResumeLayout(false);
        this.treeToolStrip.PerformLayout();
        this.panel_rtf.ResumeLayout(false);
        this.panel_rtf.PerformLayout();
        this.treeContextMenu.ResumeLayout(false);
        this.ResumeLayout(false);

    }
}
