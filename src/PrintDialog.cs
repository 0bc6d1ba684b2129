using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

/// <summary>
/// Print preview of a text (RTF or plain) with header and footer, drawn with managed GDI+ calls so
/// it runs where EM_FORMATRANGE does not. Print() prints without showing the form. The spacing,
/// cell and pages-per-sheet values belong to the image mode, which has no image to lay out here.
/// </summary>
internal sealed class PrintDialog : Form
{
  private PrintDocument document = new PrintDocument();
  private PrintPreviewControl preview = new PrintPreviewControl();
  private PrintAlignment printMode;
  private string text = string.Empty, headerText = string.Empty, footerText = string.Empty, subtitle;
  private Font font;
  private float headerSpacing, columnSpacing, rowSpacing, cellWidth, cellHeight;
  private int pagesPerSheet, printed;
  private PrintTarget printTarget;

  public PrintDialog()
  {
    ToolStrip bar = new ToolStrip();
    bar.Items.Add("Print", null, delegate { this.Print(); });
    this.preview.Dock = DockStyle.Fill;
    this.preview.Document = this.document;
    this.Controls.Add(this.preview);
    this.Controls.Add(bar);
    this.document.BeginPrint += delegate { this.printed = 0; };
    this.document.PrintPage += new PrintPageEventHandler(this.OnPrintPage);
  }

  internal void SetPrintMode(PrintAlignment value) { this.printMode = value; }

  /// <summary>RTF is turned into its plain text through a RichTextBox.</summary>
  internal void SetPrintText(string rtf)
  {
    using (RichTextBox box = new RichTextBox())
    {
      if (rtf.StartsWith(@"{\rtf"))
      {
        box.Rtf = rtf;
      }
      else
      {
        box.Text = rtf;
      }
      this.text = box.Text;
    }
  }

  internal void SetPrintFont(Font value) { this.font = value; }

  internal void SetPagesPerSheet(int value) { this.pagesPerSheet = value; }

  internal void SetTitle(string value)
  {
    this.Text = value;
    this.document.DocumentName = value;
  }

  internal void SetPaperKind(PaperKind value)
  {
    foreach (PaperSize size in this.document.PrinterSettings.PaperSizes)
    {
      if (size.Kind == value)
      {
        this.document.DefaultPageSettings.PaperSize = size;
        return;
      }
    }
  }

  internal void SetPrintLandscape(bool value) { this.document.DefaultPageSettings.Landscape = value; }

  internal void SetMargins(Margins value) { this.document.DefaultPageSettings.Margins = value; }

  /// <summary>Normal: one page in the preview; Vertical: two pages one above the other; Document: two side by side.</summary>
  internal void SetLayoutMode(LayoutMode value)
  {
    this.preview.Rows = value == LayoutMode.Vertical ? 2 : 1;
    this.preview.Columns = value == LayoutMode.Document ? 2 : 1;
  }

  internal void SetHeaderText(string value) { this.headerText = value; }

  /// <summary>Gap between header and body, and between body and footer (1/100 inch).</summary>
  internal void SetHeaderSpacing(float value) { this.headerSpacing = value; }

  internal void SetFooterText(string value) { this.footerText = value; }

  internal void SetColumnSpacing(float value) { this.columnSpacing = value; }

  internal void SetRowSpacing(float value) { this.rowSpacing = value; }

  internal void SetSubtitle(string value) { this.subtitle = value; }

  internal void SetCellWidth(float value) { this.cellWidth = value; }

  internal void SetCellHeight(float value) { this.cellHeight = value; }

  internal void SetPrintTarget(PrintTarget value) { this.printTarget = value; }

  /// <summary>Prints to the default printer without a progress window.</summary>
  internal void Print()
  {
    this.document.PrintController = new StandardPrintController();
    this.document.Print();
  }

  /// <summary>Header at the top margin, footer at the bottom, and as much text as fits between them.</summary>
  private void OnPrintPage(object sender, PrintPageEventArgs e)
  {
    Font bodyFont = this.font ?? this.Font;
    RectangleF area = e.MarginBounds;
    float header = this.headerText.Length == 0 ? 0 : bodyFont.GetHeight(e.Graphics) + this.headerSpacing;
    float footer = this.footerText.Length == 0 ? 0 : bodyFont.GetHeight(e.Graphics) + this.headerSpacing;
    e.Graphics.DrawString(this.headerText, bodyFont, Brushes.Black, area.Left, area.Top);
    e.Graphics.DrawString(this.footerText, bodyFont, Brushes.Black, area.Left, area.Bottom - bodyFont.GetHeight(e.Graphics));
    RectangleF body = new RectangleF(area.Left, area.Top + header, area.Width, area.Height - header - footer);
    string rest = this.text.Substring(this.printed);
    int chars, lines;
    e.Graphics.MeasureString(rest, bodyFont, body.Size, StringFormat.GenericTypographic, out chars, out lines);
    // At least one character per page, so a font taller than the page cannot loop for ever.
    chars = Math.Max(chars, Math.Min(1, rest.Length));
    e.Graphics.DrawString(rest.Substring(0, chars), bodyFont, Brushes.Black, body, StringFormat.GenericTypographic);
    this.printed += chars;
    e.HasMorePages = this.printed < this.text.Length;
  }
}
