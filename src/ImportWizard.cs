/// <summary>
/// A three-step wizard that gathers export settings: step 1 picks replace or merge, step 2 checks
/// entries in a hierarchy tree, and step 3 takes a destination folder. SetSourceTable fills the
/// tree from a copy of the caller's table. Base-class events drive the rest: each step change shows
/// one panel, leaving step 2 and pressing Finish are validated, and the finish handler turns the
/// checked tree nodes into a five-column result table. The mode, result table, path and flag
/// getters return only what that finish handler stored, and keep their defaults until it runs.
/// </summary>
internal sealed class ImportWizard : WizardBase {
    private System.Data.DataTable sourceTable;
    private ChildConfig selectionMode;
    private System.Data.DataTable resultTable;
    private string selectedPath;
    private bool openFolder;
    private System.Windows.Forms.Panel[] stepPanels;
    private System.Collections.ArrayList selectedEntries;
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Panel browsePanel;
    private System.Windows.Forms.Label browseLabel;
    private System.Windows.Forms.Panel folderPanel;
    private System.Windows.Forms.Label chooseFolderLabel;
    private System.Windows.Forms.TextBox folderTextBox;
    private System.Windows.Forms.Button changeFolderButton;
    private System.Windows.Forms.Label exportToLabel;
    private System.Windows.Forms.Panel methodPanel;
    private System.Windows.Forms.Label chooseMethodLabel;
    private HierarchyTreePanel hierarchyPanel;
    private System.Windows.Forms.Panel exportPanel;
    private System.Windows.Forms.RadioButton mergeRadioButton;
    private System.Windows.Forms.RadioButton replaceRadioButton;
    private System.Windows.Forms.Panel hintAddPanel;
    private System.Windows.Forms.Panel hintReplacePanel;
    private System.Windows.Forms.ImageList exportImageList;
    private System.Windows.Forms.Label pathFolderLabel;
    private System.Windows.Forms.CheckBox overwriteCheckBox;
    /// <summary>
    /// The size and caption set here come after InitializeComponent, so they override the
    /// designer's 1112x721 client size and its caption.
    /// </summary>
    public ImportWizard() {
        InitializeComponent();
        this.Text = "Export to folder";
        this.Size = new System.Drawing.Size(600, 550);
        SetStepCount(3);
        SetLastStep(3);
        // Array index is step number minus one, which ShowStep relies on: step 1 shows
        // methodPanel, step 2 browsePanel and step 3 folderPanel.
        stepPanels = new System.Windows.Forms.Panel[3];
        stepPanels[0] = methodPanel;
        stepPanels[1] = browsePanel;
        stepPanels[2] = folderPanel;
        // All three panels fill the same area, so visibility alone decides which step is seen.
        methodPanel.Dock = System.Windows.Forms.DockStyle.Fill;
        browsePanel.Dock = System.Windows.Forms.DockStyle.Fill;
        folderPanel.Dock = System.Windows.Forms.DockStyle.Fill;
        SetStepCount(3);
        hierarchyPanel.SetImageList(exportImageList);
        // The finish handler is the only place the result fields are set, so without it the
        // getters keep returning their defaults.
        AddStepChangedHandler(new StepHandler(OnStepChanged));
        AddNextHandler(new System.ComponentModel.CancelEventHandler(OnNextValidating));
        AddFinishingHandler(new System.ComponentModel.CancelEventHandler(OnFinishValidating));
        AddFinishHandler(new System.EventHandler(OnFinish));
        changeFolderButton.Click += new System.EventHandler(OnChangeFolderClick);
    }
    internal System.Data.DataTable GetSourceTable() {
        return sourceTable;
    }
    /// <summary>
    /// The tree works on a copy, so checking or editing in the tree leaves the caller's table as
    /// given. A null table leaves the tree as it was, while GetSourceTable then returns null.
    /// </summary>
    internal void SetSourceTable(System.Data.DataTable table) {
        sourceTable = table;
        if (sourceTable != null) {
            System.Data.DataTable copy = sourceTable.Copy();
            hierarchyPanel.SetDataTable(copy);
            hierarchyPanel.GetRootNode().ExpandAll();
        }
    }
    internal ChildConfig GetSelectionMode() {
        return selectionMode;
    }
    internal System.Data.DataTable GetResultTable() {
        return resultTable;
    }
    internal string GetSelectedPath() {
        return selectedPath;
    }
    internal bool GetOpenFolder() {
        return openFolder;
    }
    /// <summary>
    /// Errors while showing a step are reported rather than thrown out of the event, and the
    /// finally restores the default cursor either way.
    /// </summary>
    private void OnStepChanged(object sender, StepEventArgs e) {
        try {
            try {
                this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                WizardStep step = e.GetStep();
                ShowStep(step);
            } catch (System.Exception ex) {
                ErrorReporter.ShowError(this, ex);
            }
        } finally {
            this.Cursor = System.Windows.Forms.Cursors.Default;
        }
    }
    private void OnNextValidating(object sender, System.ComponentModel.CancelEventArgs e) {
        try {
            // Only leaving step 2, the tree, is checked here: if no entries are collected, Next is
            // cancelled with a warning. An exception is reported but leaves Next allowed.
            if (2 == GetCurrentStep()) {
                selectedEntries = hierarchyPanel.CollectEntries(hierarchyPanel.GetRootNode(), true);
                if (selectedEntries.Count == 0) {
                    string message = "No entries were selected for export.";
                    ErrorReporter.ShowWarning(this, message);
                    e.Cancel = true;
                }
            }
        } catch (System.Exception ex) {
            ErrorReporter.ShowError(this, ex);
        }
    }
    /// <summary>
    /// Finish goes ahead only for a non-empty path; an empty one warns and cancels. A folder that
    /// does not exist yet only warns, as the export creates it.
    /// </summary>
    private void OnFinishValidating(object sender, System.ComponentModel.CancelEventArgs e) {
        // A failure while checking is reported but leaves e.Cancel false, so Finish still goes
        // ahead.
        try {
            string folder = folderTextBox.Text;
            if (folder.Length == 0) {
                string message = "The export folder path must be specified.";
                ErrorReporter.ShowWarning(this, message);
                e.Cancel = true;
            } else if (!System.IO.Directory.Exists(folder)) {
                string warning = "Warning: The specified export folder does not currently exist.\nIt will be created during the export process if necessary.";
                ErrorReporter.ShowWarning(this, warning);
            }
        } catch (System.Exception ex) {
            ErrorReporter.ShowError(this, ex);
        }
    }
    private void OnFinish(object sender, System.EventArgs e) {
        try {
            try {
                this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                // Replace is the default mode and Merge is chosen only when its radio button is
                // checked. The same choice goes to CollectCheckedNodes as its merge flag.
                selectionMode = ChildConfig.Replace;
                bool merge = false;
                if (mergeRadioButton.Checked) {
                    selectionMode = ChildConfig.Merge;
                    merge = true;
                }
                System.Collections.ArrayList nodes = hierarchyPanel.CollectCheckedNodes(hierarchyPanel.GetRootNode(), merge);
                // Each column name comes from a resource string, and rows are filled by looking up
                // the same names again. Four columns hold strings taken from the tag and the node,
                // and one holds the node depth as an int.
                System.Data.DataTable list = new System.Data.DataTable("exportlist");
                list.Columns.Add(ResourceStrings.Get(1387430866), typeof(string));
                list.Columns.Add(ResourceStrings.Get(1387449320), typeof(string));
                list.Columns.Add(ResourceStrings.Get(1387431575), typeof(string));
                list.Columns.Add(ResourceStrings.Get(1387449135), typeof(int));
                list.Columns.Add(ResourceStrings.Get(1387430804), typeof(string));
                int i;
                System.Windows.Forms.TreeNode node;
                string key, name, path;
                int level;
                string imageKey;
                System.Data.DataRow row;
                // This builds one row per checked node, in the order CollectCheckedNodes returns
                // them. Level is zero-based, so a root node gets 0 and its child gets 1.
                for (i = 0; i < nodes.Count; i++) {
                    node = (System.Windows.Forms.TreeNode)nodes[i];
                    key = NodeTagHelper.GetSerial(node.Tag);
                    name = node.Text;
                    path = NodeTagHelper.GetText(node.Tag);
                    level = node.Level;
                    imageKey = node.ImageKey;
                    row = list.NewRow();
                    row[ResourceStrings.Get(1387430866)] = key;
                    row[ResourceStrings.Get(1387449320)] = name;
                    row[ResourceStrings.Get(1387431575)] = path;
                    row[ResourceStrings.Get(1387449135)] = level;
                    row[ResourceStrings.Get(1387430804)] = imageKey;
                    list.Rows.Add(row);
                }
                // resultTable is replaced only after every row has been built. If an exception
                // occurs earlier, the previous value stays.
                resultTable = list;
                string folder = folderTextBox.Text;
                selectedPath = folder;
                // openFolder takes the state of the overwrite check box.
                openFolder = overwriteCheckBox.Checked;
            } catch (System.Exception ex) {
                ErrorReporter.ShowError(this, ex);
            }
        } finally {
            this.Cursor = System.Windows.Forms.Cursors.Default;
        }
    }
    private void OnChangeFolderClick(object sender, System.EventArgs e) {
        try {
            try {
                this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                System.Windows.Forms.FolderBrowserDialog folderDialog = new System.Windows.Forms.FolderBrowserDialog();
                try {
                    string current = folderTextBox.Text;
                    // The dialog starts at the typed path only if it names an existing folder;
                    // otherwise the dialog's own default applies.
                    if (System.IO.Directory.Exists(current)) {
                        folderDialog.SelectedPath = current;
                    }
                    folderDialog.Description = "Select folder for export";
                    folderDialog.ShowNewFolderButton = true;
                    // Cancel returns early and leaves the text box unchanged. The inner finally
                    // still disposes the dialog, and the outer one restores the cursor.
                    if (System.Windows.Forms.DialogResult.Cancel == folderDialog.ShowDialog(this)) {
                        return;
                    }
                    folderTextBox.Text = folderDialog.SelectedPath;
                } finally {
                    folderDialog.Dispose();
                }
            } catch (System.Exception ex) {
                ErrorReporter.ShowError(this, ex);
            }
        } finally {
            this.Cursor = System.Windows.Forms.Cursors.Default;
        }
    }
    /// <summary>
    /// Visibility follows GetCurrentStep, not direction, so it shows whatever step the base reports
    /// when the event fires. For example, at step 3 current is 2, so only folderPanel is visible.
    /// </summary>
    private void ShowStep(WizardStep direction) {
        for (int i = 0; i < stepPanels.Length; i++) {
            int current = GetCurrentStep() - 1;
            if (i == current) {
                stepPanels[i].Visible = true;
            } else {
                stepPanels[i].Visible = false;
            }
        }
        // Step 1 always focuses the replace radio button. Steps 2 and 3 move focus only when
        // arrived at by Next, so going Back only sets the title.
        switch (GetCurrentStep()) {
        default:
            return;
        case 1:
            SetStepTitle("Configuration");
            replaceRadioButton.Focus();
            return;
        case 2:
            SetStepTitle("Folders");
            if (direction == WizardStep.Next) {
                hierarchyPanel.Focus();
                return;
            }
            break;
        case 3:
            SetStepTitle("Options");
            if (direction == WizardStep.Next) {
                folderTextBox.Focus();
            }
            break;
        }
    }
    /// <summary>
    /// The designer container owns the image list, so disposing it releases that list before the
    /// base form's cleanup.
    /// </summary>
    protected override void Dispose(bool disposing) {
        if (disposing && components != null) {
            components.Dispose();
        }
        base.Dispose(disposing);
    }
    /// <summary>
    /// In the designer layout the three step panels sit at different positions inside exportPanel,
    /// which the constructor's Fill docking overrides. The three image keys set here belong to the
    /// list that the constructor hands to the tree.
    /// </summary>
    private void InitializeComponent() {
        components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportWizard));
        browsePanel = new System.Windows.Forms.Panel();
        hierarchyPanel = new HierarchyTreePanel();
        browseLabel = new System.Windows.Forms.Label();
        folderPanel = new System.Windows.Forms.Panel();
        overwriteCheckBox = new System.Windows.Forms.CheckBox();
        pathFolderLabel = new System.Windows.Forms.Label();
        chooseFolderLabel = new System.Windows.Forms.Label();
        folderTextBox = new System.Windows.Forms.TextBox();
        changeFolderButton = new System.Windows.Forms.Button();
        exportToLabel = new System.Windows.Forms.Label();
        methodPanel = new System.Windows.Forms.Panel();
        hintAddPanel = new System.Windows.Forms.Panel();
        hintReplacePanel = new System.Windows.Forms.Panel();
        mergeRadioButton = new System.Windows.Forms.RadioButton();
        replaceRadioButton = new System.Windows.Forms.RadioButton();
        chooseMethodLabel = new System.Windows.Forms.Label();
        exportPanel = new System.Windows.Forms.Panel();
        exportImageList = new System.Windows.Forms.ImageList(components);
        HeaderPanel.SuspendLayout();
        ButtonPanel.SuspendLayout();
        browsePanel.SuspendLayout();
        folderPanel.SuspendLayout();
        methodPanel.SuspendLayout();
        exportPanel.SuspendLayout();
        this.SuspendLayout();
        HeaderPanel.Size = new System.Drawing.Size(1112, 64);
        ButtonPanel.Location = new System.Drawing.Point(0, 679);
        ButtonPanel.Size = new System.Drawing.Size(1112, 40);
        ButtonPanel.TabIndex = 2;
        HeaderImage.BackgroundImage = (System.Drawing.Image)resources.GetObject("FormBrowseFindHeading");
        NextButton.Location = new System.Drawing.Point(938, 6);
        BackButton.Location = new System.Drawing.Point(850, 6);
        WizardHelpButton.Location = new System.Drawing.Point(762, 6);
        CloseButton.Location = new System.Drawing.Point(1026, 6);
        HeaderLabel.Size = new System.Drawing.Size(1040, 48);
        browsePanel.Controls.Add(hierarchyPanel);
        browsePanel.Controls.Add(browseLabel);
        browsePanel.Location = new System.Drawing.Point(16, 284);
        browsePanel.Name = "panelBrowse";
        browsePanel.Size = new System.Drawing.Size(316, 148);
        browsePanel.TabIndex = 1;
        hierarchyPanel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        hierarchyPanel.SetDataTable(null);
        hierarchyPanel.SetModified(false);
        hierarchyPanel.SetRootSelected(false);
        hierarchyPanel.Location = new System.Drawing.Point(12, 32);
        hierarchyPanel.Name = "browseTree";
        hierarchyPanel.Size = new System.Drawing.Size(292, 104);
        hierarchyPanel.TabIndex = 1;
        browseLabel.AutoSize = true;
        browseLabel.Location = new System.Drawing.Point(12, 12);
        browseLabel.Name = "labelBrowse";
        browseLabel.Size = new System.Drawing.Size(164, 12);
        browseLabel.TabIndex = 0;
        browseLabel.Text = "Select folders to be exported:";
        folderPanel.Controls.Add(overwriteCheckBox);
        folderPanel.Controls.Add(pathFolderLabel);
        folderPanel.Controls.Add(chooseFolderLabel);
        folderPanel.Controls.Add(folderTextBox);
        folderPanel.Controls.Add(changeFolderButton);
        folderPanel.Controls.Add(exportToLabel);
        folderPanel.Location = new System.Drawing.Point(468, 20);
        folderPanel.Name = "panelFind";
        folderPanel.Size = new System.Drawing.Size(396, 180);
        folderPanel.TabIndex = 2;
        overwriteCheckBox.AutoSize = true;
        overwriteCheckBox.Location = new System.Drawing.Point(24, 108);
        overwriteCheckBox.Name = "exportOverwrite";
        overwriteCheckBox.Size = new System.Drawing.Size(177, 16);
        overwriteCheckBox.TabIndex = 4;
        overwriteCheckBox.Text = "Overwrite existing export folder";
        overwriteCheckBox.UseVisualStyleBackColor = true;
        pathFolderLabel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
        pathFolderLabel.AutoSize = true;
        pathFolderLabel.Location = new System.Drawing.Point(136, 152);
        pathFolderLabel.Name = "labelpathFolder";
        pathFolderLabel.Size = new System.Drawing.Size(235, 12);
        pathFolderLabel.TabIndex = 5;
        pathFolderLabel.Text = "(folders will be created if they don't already exist)";
        chooseFolderLabel.AutoSize = true;
        chooseFolderLabel.Location = new System.Drawing.Point(16, 52);
        chooseFolderLabel.Name = "labelChooseFolder";
        chooseFolderLabel.Size = new System.Drawing.Size(103, 12);
        chooseFolderLabel.TabIndex = 1;
        chooseFolderLabel.Text = "Select export folder";
        folderTextBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        folderTextBox.Location = new System.Drawing.Point(16, 68);
        folderTextBox.Name = "textBoxFolder";
        folderTextBox.Size = new System.Drawing.Size(344, 19);
        folderTextBox.TabIndex = 2;
        changeFolderButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
        changeFolderButton.Location = new System.Drawing.Point(360, 68);
        changeFolderButton.Name = "buttonChangeFolder";
        changeFolderButton.Size = new System.Drawing.Size(24, 19);
        changeFolderButton.TabIndex = 3;
        changeFolderButton.Text = "...";
        changeFolderButton.UseVisualStyleBackColor = true;
        exportToLabel.AutoSize = true;
        exportToLabel.Location = new System.Drawing.Point(12, 12);
        exportToLabel.Name = "labelExportTo";
        exportToLabel.Size = new System.Drawing.Size(164, 12);
        exportToLabel.TabIndex = 0;
        exportToLabel.Text = "Select export destination folder:";
        methodPanel.Controls.Add(hintAddPanel);
        methodPanel.Controls.Add(hintReplacePanel);
        methodPanel.Controls.Add(mergeRadioButton);
        methodPanel.Controls.Add(replaceRadioButton);
        methodPanel.Controls.Add(chooseMethodLabel);
        methodPanel.Location = new System.Drawing.Point(12, 12);
        methodPanel.Name = "panelMethod";
        methodPanel.Size = new System.Drawing.Size(408, 268);
        methodPanel.TabIndex = 0;
        hintAddPanel.BackgroundImage = (System.Drawing.Image)resources.GetObject("HintAddICon");
        hintAddPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
        hintAddPanel.Location = new System.Drawing.Point(96, 164);
        hintAddPanel.Name = "pictureboxhintadd";
        hintAddPanel.Size = new System.Drawing.Size(32, 32);
        hintAddPanel.TabIndex = 3;
        hintReplacePanel.BackgroundImage = (System.Drawing.Image)resources.GetObject("HintReplaceIcon");
        hintReplacePanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
        hintReplacePanel.Location = new System.Drawing.Point(96, 72);
        hintReplacePanel.Name = "pictureboxhintreplace";
        hintReplacePanel.Size = new System.Drawing.Size(32, 32);
        hintReplacePanel.TabIndex = 1;
        mergeRadioButton.AutoSize = true;
        mergeRadioButton.Location = new System.Drawing.Point(140, 172);
        mergeRadioButton.Name = "radiobuttonMergeSelected";
        mergeRadioButton.Size = new System.Drawing.Size(136, 16);
        mergeRadioButton.TabIndex = 4;
        mergeRadioButton.TabStop = true;
        mergeRadioButton.Text = "Merge selected folders";
        mergeRadioButton.UseVisualStyleBackColor = true;
        replaceRadioButton.AutoSize = true;
        replaceRadioButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
        replaceRadioButton.Location = new System.Drawing.Point(140, 80);
        replaceRadioButton.Name = "radiobuttonReplaceSelected";
        replaceRadioButton.Size = new System.Drawing.Size(294, 16);
        replaceRadioButton.TabIndex = 2;
        replaceRadioButton.TabStop = true;
        replaceRadioButton.Text = "Replace entire folder structure with selected folders";
        replaceRadioButton.UseVisualStyleBackColor = true;
        chooseMethodLabel.AutoSize = true;
        chooseMethodLabel.Location = new System.Drawing.Point(12, 12);
        chooseMethodLabel.Name = "PropertiesDateLabel";
        chooseMethodLabel.Size = new System.Drawing.Size(145, 12);
        chooseMethodLabel.TabIndex = 0;
        chooseMethodLabel.Text = "Select export configuration:";
        exportPanel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        exportPanel.Controls.Add(methodPanel);
        exportPanel.Controls.Add(browsePanel);
        exportPanel.Controls.Add(folderPanel);
        exportPanel.Location = new System.Drawing.Point(4, 68);
        exportPanel.Name = "panelExport";
        exportPanel.Size = new System.Drawing.Size(1104, 608);
        exportPanel.TabIndex = 1;
        exportImageList.ImageStream = (System.Windows.Forms.ImageListStreamer)resources.GetObject("ExportImageList.ImageStream");
        exportImageList.TransparentColor = System.Drawing.Color.Transparent;
        exportImageList.Images.SetKeyName(0, "HintAdd");
        exportImageList.Images.SetKeyName(1, "HintReplace");
        exportImageList.Images.SetKeyName(2, "HintGeneral");
        this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(1112, 721);
        this.Controls.Add(exportPanel);
        HelpManager.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.TableOfContents);
        this.Name = "ExportDialog";
        HelpManager.SetShowHelp(this, true);
        this.Text = "ExportDialog";
        this.Controls.SetChildIndex(ButtonPanel, 0);
        this.Controls.SetChildIndex(HeaderPanel, 0);
        this.Controls.SetChildIndex(exportPanel, 0);
        HeaderPanel.ResumeLayout(false);
        ButtonPanel.ResumeLayout(false);
        browsePanel.ResumeLayout(false);
        browsePanel.PerformLayout();
        folderPanel.ResumeLayout(false);
        folderPanel.PerformLayout();
        methodPanel.ResumeLayout(false);
        methodPanel.PerformLayout();
        exportPanel.ResumeLayout(false);
        this.ResumeLayout(false);
    }
}
