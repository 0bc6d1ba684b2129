/// <summary>
/// Shows text as fixed-size pages in a tile view and lets the user move through them with toolbar
/// buttons, two side arrow buttons and the mouse wheel. SetContent splits the text into 20 by 20
/// pages, hands them to the tile view and selects the first or last page. The tile view's
/// index-changed event then runs UpdateStatus, which rewrites the status label and enables or
/// disables the navigation buttons. The landscape flag mirrors the tile view and swaps which side
/// arrow goes forward. The print button splits the stored text again and passes those pages, with
/// the current color, font and orientation, to a print options dialog.
/// </summary>
internal sealed class PreviewForm : StatusForm
{
    /// <summary>
    /// ڂ惂[Ńڂ邩ǂ (*_*)
    /// </summary>
    private bool landscape = false;
    /// <summary>
    /// dɐԐںׁ݂Aǉs
    /// </summary>
    internal static readonly int PageRows = 20;
    /// <summary>
    /// dɐԐںׁ݂Aǉs
    /// </summary>
    internal static readonly int PageColumns = 20;
    /// <summary>
    /// PreviewZOX\ (*_*)
    /// </summary>
    private System.Drawing.Color textColor = System.Drawing.Color.Green;
    /// <summary>
    /// v[VeLXg (*_*)
    /// </summary>
    private string content = string.Empty;
    /// <summary>
    /// [ĂeLX g (*_*)
    /// </summary>
    private System.Drawing.Font textFont = new System.Drawing.Font("MS Pゴシック", 10.5f);

    /// <summary>
    /// Wires each toolbar and arrow button to its handler and subscribes UpdateStatus to the tile
    /// view's index changes and to Load. It also assigns button images by key from the two image
    /// lists, replacing the images InitializeComponent loaded from resources.
    /// </summary>
    public PreviewForm()
    {
        this.InitializeComponent();
        this.ShowInTaskbar = true;
        this.ShowIcon = true;
        this.Text = "Preview";
        // Fill replaces the fixed location and size from InitializeComponent, so the panel resizes
        // with the form.
        this.previewPanel.Dock = System.Windows.Forms.DockStyle.Fill;
        // Applied after InitializeComponent so the tile view's mirrored layout, the minimum window
        // size and the landscape flag read by the nav buttons are all set together.
        this.SetLandscape(true);
        this.firstButton.Click += new System.EventHandler(this.FirstButton_Click);
        this.previousButton.Click += new System.EventHandler(this.PreviousButton_Click);
        this.nextButton.Click += new System.EventHandler(this.NextButton_Click);
        this.lastButton.Click += new System.EventHandler(this.LastButton_Click);
        this.printButton.Click += new System.EventHandler(this.PrintButton_Click);
        this.leftNavButton.Click += new System.EventHandler(this.LeftNavButton_Click);
        this.rightNavButton.Click += new System.EventHandler(this.RightNavButton_Click);
        // Every selection change in the tile view reruns UpdateStatus, so the status text and
        // button states follow the wheel and the buttons alike.
        this.tilePreview.AddIndexChanged(new System.EventHandler(this.TilePreview_IndexChanged));
        this.firstButton.Image = this.toolImageList.Images["back_16.png"];
        this.previousButton.Image = this.toolImageList.Images["editcopy_16.png"];
        this.nextButton.Image = this.toolImageList.Images["prevpage_16.png"];
        this.lastButton.Image = this.toolImageList.Images["nextpage_16.png"];
        this.printButton.Image = this.toolImageList.Images["editdelete_16.png"];
        this.leftNavButton.Image = this.navImageList.Images["next_enabled.bmp"];
        this.rightNavButton.Image = this.navImageList.Images["back_enabled.bmp"];
        this.Load += new System.EventHandler(this.PreviewForm_Load);
    }

    /// <summary>
    /// > ɕς郁\bh邱Ƃ (*_*)
    /// </summary>
    public bool GetLandscape()
    {
        // Refreshes the cached flag from the tile view first, so a mirrored state changed directly
        // on the view is picked up before it is returned.
        this.landscape = this.tilePreview.IsMirrored();
        return this.landscape;
    }
    /// <summary>
    /// Stores the flag and pushes it to the tile view as its mirrored layout. Outside the designer it also
    /// sets the minimum window size: 600 by 450 in landscape, 480 by 600 in portrait.
    /// </summary>
    public void SetLandscape(bool value)
    {
        // A cX̃v[qEEł\邩 (*_*)
        this.landscape = value;

        // qɂz[Wɔf (*_*)
        this.tilePreview.SetMirrored(this.landscape);

        // fUC 鎞͂͂Ȃ (*_*)
        if (false == this.DesignMode)
        {
            // > Ȃ獂 < (*_*)
            if (this.landscape)
            {
                this.MinimumSize = new System.Drawing.Size(600, 450);
            }
            else
            {
                this.MinimumSize = new System.Drawing.Size(480, 600);
            }
        }
    }

    internal System.Drawing.Color GetTextColor()
    {
        return this.textColor;
    }

    /// <summary>
    /// Stores the color for printing and shows it at once as the tile view's text color.
    /// </summary>
    internal void SetTextColor(System.Drawing.Color value)
    {
        this.textColor = value;

        // PreviewZOXF\ (*_*)
        this.tilePreview.ForeColor = this.textColor;
    }

    internal string GetContentText()
    {
        return this.content;
    }

    internal System.Drawing.Font GetTextFont()
    {
        return this.textFont;
    }

    /// <summary>
    /// Stores the font for printing and applies it to the tile view.
    /// </summary>
    internal void SetTextFont(System.Drawing.Font value)
    {
        this.textFont = value;
        this.tilePreview.Font = this.textFont;
    }

    /// <summary>
    /// іR[hɉۑǉ邱Å\Ƃ (*_*)
    /// </summary>
    internal void SetContent(string text)
    {
        // Shorthand that selects the first page after loading.
        this.SetContent(text, ShowMode.First);
    }

    /// <summary>
    /// \ௌ (*_*)
    /// іR[hɉۑǉ邱Å\Ƃ (*_*)
    /// </summary>
    internal void SetContent(string text, ShowMode mode)
    {
        // The order matters. The text is stored first so printing uses it, then the pages reach
        // the tile view before a page is selected, and UpdateStatus runs last so the count and
        // buttons reflect the new set.
        this.content = text;

        BufferHolder pages = GridRenderer.SplitTextIntoBatches(text, PreviewForm.PageRows, PreviewForm.PageColumns);

        // v[Ɏw (*_*)
        this.tilePreview.SetTileSet(pages);

        // ܂ȄꍇySެ (*_*)
        if (ShowMode.Last == mode)
        {
            // Indexes are 1-based here, so the last page is the page count: with 7 pages, index 7
            // is selected. Any mode other than First or Last leaves the selection to the tile
            // view.
            this.tilePreview.SetSelectedIndex(pages.GetList().Count);
        }
        else if (ShowMode.First == mode)
        {
            this.tilePreview.SetSelectedIndex(1);
        }

        this.UpdateStatus();
    }

    /// <summary>
    /// Changes only the displayed font. Because textFont keeps its value, ShowPrintOptions still
    /// passes the font last given to SetTextFont.
    /// </summary>
    internal void ApplyFont(System.Drawing.Font font)
    {
        this.tilePreview.Font = font;
    }

    /// <summary>
    /// A close by the user is cancelled and the form is only hidden, so the instance and its
    /// content survive to be shown again. Closes for any other reason proceed normally through the
    /// base class.
    /// </summary>
    protected override void OnFormClosing(System.Windows.Forms.FormClosingEventArgs e)
    {
        if (e.CloseReason == System.Windows.Forms.CloseReason.UserClosing)
        {
            // EUŃL[ (*_*)
            e.Cancel = true;
            this.Hide();
        }
        else
        {
            // ʂ (*_*)
            base.OnFormClosing(e);
        }
    }

    protected override void OnMouseWheel(System.Windows.Forms.MouseEventArgs e)
    {
        base.OnMouseWheel(e);
        // A positive delta steps back one page and a negative delta steps forward. A zero delta
        // changes nothing.
        int delta = e.Delta;
        if (0 < delta)
        {
            // O
            this.tilePreview.SetSelectedIndex(this.tilePreview.GetSelectedIndex() - 1);
        }
        else if (delta < 0)
        {
            this.tilePreview.SetSelectedIndex(this.tilePreview.GetSelectedIndex() + 1);
        }
    }

    /// <summary>
    /// [h\ؑ
    /// </summary>
    private void PreviewForm_Load(object sender, System.EventArgs e)
    {
        // Sets the initial status text and button states before any content has been loaded.
        this.UpdateStatus();
    }

    /// <summary>
    /// őŲ
    /// </summary>
    private void FirstButton_Click(object sender, System.EventArgs e)
    {
        // Shows a wait cursor while selecting page 1. Any exception is reported through
        // ErrorReporter instead of leaving the handler, and the finally block restores the default
        // cursor.
        try
        {
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            this.tilePreview.SetSelectedIndex(1);
        }
        catch (System.Exception ex)
        {
            // G[[
            ErrorReporter.ShowError(this, ex);
        }
        finally
        {
            this.Cursor = System.Windows.Forms.Cursors.Default;
        }
    }

    /// <summary>
    /// O
    /// </summary>
    private void PreviousButton_Click(object sender, System.EventArgs e)
    {
        try
        {
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            // Steps back one page from the current index, with the same cursor and error handling
            // as FirstButton_Click.
            this.tilePreview.SetSelectedIndex(this.tilePreview.GetSelectedIndex() - 1);
        }
        catch (System.Exception ex)
        {
            // G[[
            ErrorReporter.ShowError(this, ex);
        }
        finally
        {
            this.Cursor = System.Windows.Forms.Cursors.Default;
        }
    }

    private void NextButton_Click(object sender, System.EventArgs e)
    {
        try
        {
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            // Steps forward one page from the current index.
            this.tilePreview.SetSelectedIndex(this.tilePreview.GetSelectedIndex() + 1);
        }
        catch (System.Exception ex)
        {
            // G[[
            ErrorReporter.ShowError(this, ex);
        }
        finally
        {
            this.Cursor = System.Windows.Forms.Cursors.Default;
        }
    }

    /// <summary>
    /// Ō
    /// </summary>
    private void LastButton_Click(object sender, System.EventArgs e)
    {
        try
        {
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            // The item count is the last 1-based index.
            this.tilePreview.SetSelectedIndex(this.tilePreview.GetItemCount());
        }
        catch (System.Exception ex)
        {
            // G[[
            ErrorReporter.ShowError(this, ex);
        }
        finally
        {
            this.Cursor = System.Windows.Forms.Cursors.Default;
        }
    }

    private void PrintButton_Click(object sender, System.EventArgs e)
    {
        try
        {
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            // Errors from splitting the text or from the print dialog are reported the same way as
            // navigation errors.
            this.ShowPrintOptions();
        }
        catch (System.Exception ex)
        {
            // G[[
            ErrorReporter.ShowError(this, ex);
        }
        finally
        {
            this.Cursor = System.Windows.Forms.Cursors.Default;
        }
    }

    private void LeftNavButton_Click(object sender, System.EventArgs e)
    {
        // In landscape the tile view is mirrored, so the left arrow moves forward; in portrait it
        // moves back. RightNavButton_Click is the reverse, and UpdateStatus applies the same swap
        // when enabling the arrows.
        if (this.landscape)
        {
            this.NextButton_Click(sender, e);
        }
        else
        {
            this.PreviousButton_Click(sender, e);
        }
    }

    /// <summary>
    /// Op
    /// </summary>
    private void RightNavButton_Click(object sender, System.EventArgs e)
    {
        if (this.landscape)
        {
            this.PreviousButton_Click(sender, e);
        }
        else
        {
            this.NextButton_Click(sender, e);
        }
    }

    private void TilePreview_IndexChanged(object sender, System.EventArgs e)
    {
        this.UpdateStatus();
    }

    /// <summary>
    /// ̕\
    /// </summary>
    private void UpdateStatus()
    {
        // Reads the page count and the 1-based selected index and writes them into the status
        // label, then decides which buttons may be used.
        int count = this.tilePreview.GetItemCount();
        int index = this.tilePreview.GetSelectedIndex();

        string status = "񐔁F" + count + "@\\sF" + index + "/";
        this.StatusLabel.Text = status;

        // > Ȃ獂 < (*_*)

        // t\Nۂ邩ǂ (*_*)
        NavButton prevNav = this.leftNavButton;
        NavButton nextNav = this.rightNavButton;
        // This matches the swap in the arrow click handlers: in landscape the right arrow goes
        // back and the left arrow goes forward.
        if (this.landscape)
        {
            prevNav = this.rightNavButton;
            nextNav = this.leftNavButton;
        }

        // With no pages every button is disabled, including print.
        if (count == 0)
        {
            this.firstButton.Enabled = false;
            this.previousButton.Enabled = false;
            this.nextButton.Enabled = false;
            this.lastButton.Enabled = false;
            this.printButton.Enabled = false;
            prevNav.Enabled = false;
            nextNav.Enabled = false;
        }
        else
        {
            this.firstButton.Enabled = true;
            this.previousButton.Enabled = true;
            this.nextButton.Enabled = true;
            this.lastButton.Enabled = true;
            this.printButton.Enabled = true;
            prevNav.Enabled = true;
            nextNav.Enabled = true;

            // All buttons are enabled first, then the ones at either end are switched off. With 3
            // pages at index 1, first, previous and the back arrow are off; at index 3, next, last
            // and the forward arrow are off. With a single page both groups are off and only print
            // stays on.
            if (index <= 1)
            {
                this.firstButton.Enabled = false;
                this.previousButton.Enabled = false;
                prevNav.Enabled = false;
            }

            if (index == count)
            {
                this.nextButton.Enabled = false;
                this.lastButton.Enabled = false;
                nextNav.Enabled = false;
            }
        }
    }

    private void ShowPrintOptions()
    {
        // Splits the stored text again with the same page grid as SetContent instead of reading
        // pages from the tile view.
        BufferHolder pages = GridRenderer.SplitTextIntoBatches(this.content, PreviewForm.PageRows, PreviewForm.PageColumns);

        bool hasPages = true;
        // A null result and an empty page list both count as nothing to print. The user gets a
        // message and no dialog opens.
        if (pages == null)
        {
            hasPages = false;
        }
        else if (pages.GetList().Count == 0)
        {
            hasPages = false;
        }
        if (false == hasPages)
        {
            ErrorReporter.ShowMessage(this, "OɎsĂ炨肢܂");
            return;
        }

        // The using block disposes the dialog once the modal ShowDialog returns. The background is
        // always white, and all four margins use AppInfo.PrintMargin.
        using (PrintOptionsDialog dialog = new PrintOptionsDialog())
        {
            dialog.SetLandscape(this.landscape);
            dialog.SetTextColor(this.textColor);
            dialog.SetBackColor(System.Drawing.Color.White);
            dialog.SetTextFont(this.textFont);
            dialog.SetPages(pages.GetList());
            dialog.SetMargins(new System.Drawing.Printing.Margins(AppInfo.PrintMargin, AppInfo.PrintMargin, AppInfo.PrintMargin, AppInfo.PrintMargin));
            dialog.ShowDialog(this);
        }
    }

    /// <summary>
    /// Owns the two image lists, which are created with this container, so Dispose frees them
    /// through it.
    /// </summary>
    private System.ComponentModel.IContainer components = null;
    private System.Windows.Forms.ToolStrip toolStrip;
    private System.Windows.Forms.ToolStripSeparator separatorStart;

    /// <summary>
    /// ꗗ\
    /// </summary>
    private System.Windows.Forms.ToolStripButton firstButton;
    private System.Windows.Forms.ToolStripButton previousButton;
    private System.Windows.Forms.ToolStripSeparator separatorPrint;
    private System.Windows.Forms.ToolStripButton nextButton;
    private TilePreview tilePreview;
    private System.Windows.Forms.Panel previewPanel;
    private System.Windows.Forms.ToolStripButton lastButton;
    private System.Windows.Forms.ToolStripButton printButton;
    private NavButton rightNavButton;
    private NavButton leftNavButton;
    private System.Windows.Forms.ImageList toolImageList;
    private System.Windows.Forms.ImageList navImageList;

    /// <summary>
    /// Disposes the components container when called with disposing true, then lets the base form
    /// release its controls.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && this.components != null)
        {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// ݒ܂B
    /// ҏW킽B
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PreviewForm));
        this.toolStrip = new System.Windows.Forms.ToolStrip();
        this.separatorStart = new System.Windows.Forms.ToolStripSeparator();
        this.firstButton = new System.Windows.Forms.ToolStripButton();
        this.previousButton = new System.Windows.Forms.ToolStripButton();
        this.nextButton = new System.Windows.Forms.ToolStripButton();
        this.lastButton = new System.Windows.Forms.ToolStripButton();
        this.separatorPrint = new System.Windows.Forms.ToolStripSeparator();
        this.printButton = new System.Windows.Forms.ToolStripButton();
        this.tilePreview = new TilePreview();
        this.previewPanel = new System.Windows.Forms.Panel();
        this.rightNavButton = new NavButton();
        this.leftNavButton = new NavButton();
        this.toolImageList = new System.Windows.Forms.ImageList(this.components);
        this.navImageList = new System.Windows.Forms.ImageList(this.components);
        this.toolStrip.SuspendLayout();
        this.previewPanel.SuspendLayout();
        this.SuspendLayout();
        // 
        // ctolStrip1
        // 
        this.toolStrip.AutoSize = false;
        this.toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
        this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.separatorStart,this.firstButton,this.previousButton,this.nextButton,this.lastButton,this.separatorPrint,this.printButton });
        this.toolStrip.Location = new System.Drawing.Point(0, 0);
        this.toolStrip.Name = "ctolStrip1";
        this.toolStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
        this.toolStrip.Size = new System.Drawing.Size(733, 32);
        this.toolStrip.TabIndex = 3;
        this.toolStrip.Text = "toolStrip1";
        // 
        // toolStripSeparator3
        // 
        this.separatorStart.Name = "toolStripSeparator3";
        this.separatorStart.Size = new System.Drawing.Size(6, 32);
        // 
        // toolStripButton2
        // 
        this.firstButton.Image = (System.Drawing.Image)resources.GetObject("toolStripButton2.Image");
        this.firstButton.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.firstButton.Name = "toolStripButton2";
        this.firstButton.Size = new System.Drawing.Size(89, 29);
        this.firstButton.Text = "߂";
        // 
        // toolStripButton1
        // 
        this.previousButton.Image = (System.Drawing.Image)resources.GetObject("toolStripButton1.Image");
        this.previousButton.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.previousButton.Name = "toolStripButton1";
        this.previousButton.Size = new System.Drawing.Size(77, 29);
        this.previousButton.Text = "O";
        // 
        // toolStripButton3
        // 
        this.nextButton.Image = (System.Drawing.Image)resources.GetObject("toolStripButton3.Image");
        this.nextButton.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.nextButton.Name = "toolStripButton3";
        this.nextButton.Size = new System.Drawing.Size(77, 29);
        this.nextButton.Text = "";
        // 
        // toolStripButton4
        // 
        this.lastButton.Image = (System.Drawing.Image)resources.GetObject("toolStripButton4.Image");
        this.lastButton.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.lastButton.Name = "toolStripButton4";
        this.lastButton.Size = new System.Drawing.Size(89, 29);
        this.lastButton.Text = "Ō";
        // 
        // toolStripSeparator1
        // 
        this.separatorPrint.Name = "toolStripSeparator1";
        this.separatorPrint.Size = new System.Drawing.Size(6, 32);
        // 
        // toolStripButton5
        // 
        this.printButton.Image = (System.Drawing.Image)resources.GetObject("toolStripButton5.Image");
        this.printButton.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.printButton.Name = "toolStripButton5";
        this.printButton.Size = new System.Drawing.Size(93, 29);
        this.printButton.Text = "LoXg";
        // 
        // y1
        // 
        this.tilePreview.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        this.tilePreview.BackColor = System.Drawing.Color.White;
        this.tilePreview.Font = new System.Drawing.Font("MS Pゴシック", 10.5f);
        this.tilePreview.ForeColor = System.Drawing.Color.Green;
        this.tilePreview.SetMirrored(true);
        this.tilePreview.Location = new System.Drawing.Point(40, 4);
        this.tilePreview.Name = "y1";
        this.tilePreview.Size = new System.Drawing.Size(652, 456);
        this.tilePreview.TabIndex = 5;
        // 
        // m1
        // 
        this.previewPanel.BackColor = System.Drawing.Color.WhiteSmoke;
        this.previewPanel.Controls.Add(this.rightNavButton);
        this.previewPanel.Controls.Add(this.leftNavButton);
        this.previewPanel.Controls.Add(this.tilePreview);
        this.previewPanel.Location = new System.Drawing.Point(0, 28);
        this.previewPanel.Name = "m1";
        this.previewPanel.Size = new System.Drawing.Size(732, 464);
        this.previewPanel.TabIndex = 6;
        // 
        // gButton4
        // 
        this.rightNavButton.Anchor = System.Windows.Forms.AnchorStyles.Right;
        this.rightNavButton.Location = new System.Drawing.Point(696, 192);
        this.rightNavButton.Name = "gButton4";
        this.rightNavButton.Size = new System.Drawing.Size(32, 48);
        this.rightNavButton.TabIndex = 7;
        this.rightNavButton.TabStop = false;
        this.rightNavButton.UseVisualStyleBackColor = true;
        // 
        // unButton3
        // 
        this.leftNavButton.Anchor = System.Windows.Forms.AnchorStyles.Left;
        this.leftNavButton.Location = new System.Drawing.Point(4, 192);
        this.leftNavButton.Name = "unButton3";
        this.leftNavButton.Size = new System.Drawing.Size(32, 48);
        this.leftNavButton.TabIndex = 6;
        this.leftNavButton.TabStop = false;
        this.leftNavButton.UseVisualStyleBackColor = true;
        // 
        // imageList2
        // 
        this.toolImageList.ImageStream = (System.Windows.Forms.ImageListStreamer)resources.GetObject("imageList2.ImageStream");
        this.toolImageList.TransparentColor = System.Drawing.Color.Transparent;
        this.toolImageList.Images.SetKeyName(0, "nextpage_16.png");
        this.toolImageList.Images.SetKeyName(1, "prevpage_16.png");
        this.toolImageList.Images.SetKeyName(2, "back_16.png");
        this.toolImageList.Images.SetKeyName(3, "editcopy_16.png");
        this.toolImageList.Images.SetKeyName(4, "editdelete_16.png");
        this.navImageList.ImageStream = (System.Windows.Forms.ImageListStreamer)resources.GetObject("imageList1.ImageStream");
        this.navImageList.TransparentColor = System.Drawing.Color.Transparent;
        this.navImageList.Images.SetKeyName(0, "next_enabled.bmp");
        this.navImageList.Images.SetKeyName(1, "back_enabled.bmp");
        // 
        // MatrixView
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(733, 514);
        this.Controls.Add(this.previewPanel);
        this.Controls.Add(this.toolStrip);
        this.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
        this.Name = "MatrixView";
        this.Text = "MatrixView";
        this.Controls.SetChildIndex(this.toolStrip, 0);
        this.Controls.SetChildIndex(this.previewPanel, 0);
        this.toolStrip.ResumeLayout(false);
        this.toolStrip.PerformLayout();
        this.previewPanel.ResumeLayout(false);
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
