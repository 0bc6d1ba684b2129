using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

/// <summary>
/// Print preview and printing of manuscript sheets, one page per StringBuffer of 20 line slots:
/// vertical writing in landscape, horizontal writing in portrait. Rules take the text colour.
/// </summary>
internal sealed class PrintOptionsDialog : Form
{
  private readonly PrintDocument document = new PrintDocument();
  private readonly PrintPreviewControl previewControl = new PrintPreviewControl();
  private readonly ZoomComboBox zoomComboBox = new ZoomComboBox();
  private readonly Button printButton = new Button();
  private readonly Button closeButton = new Button();
  private StringBufferCollection pages = new StringBufferCollection();
  private bool landscape;
  private Color textColor = Color.Black;
  private Color backColor = Color.White;
  private Font textFont;
  /// <summary>
  /// Zero-based sheet the next PrintPage draws.
  /// </summary>
  private int pageIndex;

  public PrintOptionsDialog()
  {
    FlowLayoutPanel bar = new FlowLayoutPanel();
    bar.Dock = DockStyle.Top;
    bar.AutoSize = true;
    this.printButton.Text = "Print";
    this.closeButton.Text = "Close";
    this.closeButton.DialogResult = DialogResult.Cancel;
    bar.Controls.AddRange(new Control[] { this.printButton, this.zoomComboBox, this.closeButton });
    this.previewControl.Dock = DockStyle.Fill;
    this.previewControl.Document = this.document;
    this.Controls.Add(this.previewControl);
    this.Controls.Add(bar);
    this.CancelButton = this.closeButton;
    this.ClientSize = new Size(600, 640);
    this.ShowInTaskbar = false;
    this.StartPosition = FormStartPosition.CenterParent;
    this.Text = "Print";
    this.document.BeginPrint += new PrintEventHandler(this.Document_BeginPrint);
    this.document.PrintPage += new PrintPageEventHandler(this.Document_PrintPage);
    this.printButton.Click += new EventHandler(this.PrintButton_Click);
    this.zoomComboBox.SelectedIndexChanged += new EventHandler(this.ZoomComboBox_Changed);
    this.zoomComboBox.Validated += new EventHandler(this.ZoomComboBox_Changed);
    this.zoomComboBox.PopulateZoomItems();
  }

  internal void SetLandscape(bool value)
  {
    this.landscape = value;
    this.document.DefaultPageSettings.Landscape = value;
  }

  internal void SetTextColor(Color value)
  {
    this.textColor = value;
  }

  internal void SetBackColor(Color value)
  {
    this.backColor = value;
  }

  /// <summary>
  /// Only the family counts: the grid methods fit the size to the cells.
  /// </summary>
  internal void SetTextFont(Font value)
  {
    this.textFont = value;
  }

  internal void SetPages(StringBufferCollection value)
  {
    this.pages = value;
  }

  /// <summary>
  /// Page margins in hundredths of an inch.
  /// </summary>
  internal void SetMargins(Margins value)
  {
    this.document.DefaultPageSettings.Margins = value;
  }

  private void Document_BeginPrint(object sender, PrintEventArgs e)
  {
    this.pageIndex = 0;
  }

  private void Document_PrintPage(object sender, PrintPageEventArgs e)
  {
    // The grid methods use only the width and height, so the margin corner becomes (0,0).
    Rectangle bounds = new Rectangle(0, 0, e.MarginBounds.Width, e.MarginBounds.Height);
    e.Graphics.TranslateTransform(e.MarginBounds.X, e.MarginBounds.Y);
    StringBuffer sheet = this.pages.GetItem(this.pageIndex);
    // The band between double rules is 1% of the side the rules repeat along, as in TilePreview.
    if (this.landscape)
    {
      int gap = bounds.Width / 100;
      Rectangle[,] cells = GridRenderer.ComputeMirroredCellGrid(bounds, 0, gap);
      GridRenderer.DrawMirroredCellGrid(bounds, e.Graphics, sheet, 0, gap, this.backColor, this.textColor, this.textFont, cells);
    }
    else
    {
      int gap = bounds.Height / 100;
      Rectangle[,] cells = GridRenderer.ComputeCellGrid(bounds, 0, gap);
      GridRenderer.DrawCellGrid(bounds, e.Graphics, sheet, 0, gap, this.backColor, this.textColor, this.textFont, cells);
    }
    this.pageIndex++;
    e.HasMorePages = this.pageIndex < this.pages.Count;
  }

  private void PrintButton_Click(object sender, EventArgs e)
  {
    try
    {
      using (System.Windows.Forms.PrintDialog dialog = new System.Windows.Forms.PrintDialog())
      {
        dialog.Document = this.document;
        if (dialog.ShowDialog(this) == DialogResult.OK)
        {
          // The preview may have left its own controller on the document.
          this.document.PrintController = new StandardPrintController();
          this.document.Print();
        }
      }
    }
    catch (Exception ex)
    {
      ErrorReporter.ShowError(this, ex);
    }
  }

  /// <summary>
  /// The auto entry (factor below 0) fits whole pages; any other entry sets the zoom factor.
  /// </summary>
  private void ZoomComboBox_Changed(object sender, EventArgs e)
  {
    double factor = this.zoomComboBox.ZoomFactor();
    if (factor < 0)
    {
      this.previewControl.AutoZoom = true;
    }
    else
    {
      this.previewControl.Zoom = factor;
    }
  }
}
