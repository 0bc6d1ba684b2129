/*
 * Tests text paging, the preview window, zoom validation, tile layout, printing and report export.
 * GridRenderer splits text into lines of at most 20 columns and sheets of 20 rows, and PreviewForm
 * shows those sheets with navigation whose enabled state follows the current sheet. MainView
 * forwards its editor text to the preview it is given. PrintOptionsDialog prints one page per
 * sheet, and the last test checks the files WriteReportFiles produces. Private fields and handlers
 * are reached by reflection, and printing goes through PreviewPrintController so pages become
 * images without a printer.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

public class PreviewTests
{
  private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

  /// <summary>45 one-letter lines: three sheets of 20, 20 and 5 lines.</summary>
  private static readonly string ThreeSheets = string.Join("\n", new string[45]).Replace("\n", "x\n") + "x";

  private static object Field(object owner, string name)
  {
    return owner.GetType().GetField(name, Private).GetValue(owner);
  }

  private static void Call(object owner, string name, params object[] args)
  {
    MethodInfo method = null;
    // Walks up the base types until one declares the method. GetMethod without parameter types
    // throws if a type declares more than one overload of the name.
    for (Type t = owner.GetType(); method == null; t = t.BaseType)
    {
      method = t.GetMethod(name, Private);
    }
    method.Invoke(owner, args);
  }

  [Fact]
  public void TextIsWrappedIntoLinesOfTwentyAndPagedIntoSheetsOfTwenty()
  {
    // Traced: 25 a wrap into 20 and 5, "\n\n" adds one blank line, then 21 b follow, and the
    // trailing "\n\n  " adds nothing. That is 24 lines: sheet one holds a20, a5, the blank and 17
    // b (b at index 19), and sheet two holds 4 b.
    string text = new string('a', 25) + "\n\n" + string.Join("\n", new string[21]).Replace("\n", "b\n") + "b\n\n  ";
    StringBufferCollection pages = GridRenderer.SplitTextIntoBatches(text, PreviewForm.PageRows, PreviewForm.PageColumns).GetList();

    // 20 a, 5 a, a blank line, 21 b: 24 lines; trailing breaks and blanks give none.
    Assert.Equal(2, pages.Count);
    string[] first = pages.GetItem(0).GetItems();
    Assert.Equal(new string('a', 20), first[0]);
    Assert.Equal("aaaaa", first[1]);
    Assert.Equal(string.Empty, first[2]);
    Assert.Equal("b", first[19]);
    string[] last = pages.GetItem(1).GetItems();
    Assert.Equal(20, last.Length);
    // Sheets are always PageRows long, so the unused rows of the last sheet are null.
    Assert.Equal(new[] { "b", "b", "b", "b", null }, new[] { last[0], last[1], last[2], last[3], last[4] });
    Assert.Empty(GridRenderer.SplitTextIntoBatches(string.Empty, 20, 20).GetList());
    // A character kept off the line end, or pushed down ahead of one kept off the line start,
    // begins the next line, and that line still fills to the last column (the rule sets are the
    // stand-in's digits).
    Assert.Equal(new[] { "abcd", "1efgh", "ij" }, GridRenderer.SplitTextIntoBatches("abcd1efghij", 3, 5).GetList().GetItem(0).GetItems());
    Assert.Equal(new[] { "abcd", "x6fgh", "ij" }, GridRenderer.SplitTextIntoBatches("abcdx6fghij", 3, 5).GetList().GetItem(0).GetItems());
  }

  [Fact]
  public void PreviewMovesBetweenPagesAndHonoursFirstAndLastModes()
  {
    using (PreviewForm form = new PreviewForm())
    {
      TilePreview tiles = (TilePreview)Field(form, "tilePreview");
      // Sheet indices are 1-based, so Last selects 3 of 3.
      form.SetContent(ThreeSheets, ShowMode.Last);
      Assert.Equal(3, tiles.GetItemCount());
      Assert.Equal(3, tiles.GetSelectedIndex());
      Call(form, "PreviousButton_Click", null, EventArgs.Empty);
      Assert.Equal(2, tiles.GetSelectedIndex());
      // Other modes keep the page.
      form.SetContent(ThreeSheets, ShowMode.Normal);
      Assert.Equal(2, tiles.GetSelectedIndex());
      Call(form, "FirstButton_Click", null, EventArgs.Empty);
      Assert.Equal(1, tiles.GetSelectedIndex());
      Call(form, "NextButton_Click", null, EventArgs.Empty);
      Assert.Equal(2, tiles.GetSelectedIndex());
      Call(form, "LastButton_Click", null, EventArgs.Empty);
      Assert.Equal(3, tiles.GetSelectedIndex());
      // Landscape (the default) runs right to left: the right button goes back.
      Call(form, "RightNavButton_Click", null, EventArgs.Empty);
      Assert.Equal(2, tiles.GetSelectedIndex());
      Call(form, "LeftNavButton_Click", null, EventArgs.Empty);
      Assert.Equal(3, tiles.GetSelectedIndex());
      // A positive wheel delta of 120 moves back one sheet, like the back button.
      Call(form, "OnMouseWheel", new MouseEventArgs(MouseButtons.None, 0, 0, 0, 120));
      Assert.Equal(2, tiles.GetSelectedIndex());
      form.SetContent(ThreeSheets, ShowMode.First);
      Assert.Equal(1, tiles.GetSelectedIndex());
    }
  }

  [Fact]
  public void ZoomBoxClampsTypedPercentsAndRestoresOtherDigits()
  {
    using (ZoomComboBox zoom = new ZoomComboBox())
    {
      // Tag holds the last accepted value. A typed 10 is below the minimum and is clamped to 25
      // plus the resource suffix.
      zoom.Tag = "100";
      zoom.Text = "10";
      Call(zoom, "ZoomComboBox_Validating", zoom, new System.ComponentModel.CancelEventArgs());
      Assert.Equal("25" + ResourceStrings.GetString(1387431184), zoom.Text);
      // Full-width digits are digits to char.IsDigit, but no number to Convert.ToInt32.
      zoom.Text = "\uFF15\uFF10";
      Call(zoom, "ZoomComboBox_Validating", zoom, new System.ComponentModel.CancelEventArgs());
      Assert.Equal("100", zoom.Text);
    }
  }

  [Fact]
  public void TilesStartInTheNormalLayoutAndATinyPanelPaints()
  {
    using (TilePreview tiles = new TilePreview())
    {
      // The clip rectangle set at construction must equal the grid computed from the client
      // rectangle, the margins and the border.
      int x = (int)Field(tiles, "_uMarginX"), y = (int)Field(tiles, "_uMarginY"), border = (int)Field(tiles, "_uBorderWidth");
      Assert.Equal(GridRenderer.ComputeCellGridWithMargins(tiles.ClientRectangle, x, y, x, y, border), Field(tiles, "_uClip"));
    }
    using (GradientPanel panel = new GradientPanel())
    using (Bitmap bitmap = new Bitmap(2, 2))
    using (Graphics graphics = Graphics.FromImage(bitmap))
    {
      panel.Size = new Size(2, 2);
      // Painting a 2×2 panel must complete without an exception; there is no other check.
      Call(panel, "OnPaint", new PaintEventArgs(graphics, panel.ClientRectangle));
    }
  }

  [Fact]
  public void PreviewEnablesOnlyTheMovesThatLeadSomewhere()
  {
    using (PreviewForm form = new PreviewForm())
    {
      form.SetContent(ThreeSheets, ShowMode.First);
      Assert.False(((ToolStripButton)Field(form, "firstButton")).Enabled);
      Assert.True(((ToolStripButton)Field(form, "lastButton")).Enabled);
      // In landscape the right button is the back one.
      Assert.False(((Button)Field(form, "rightNavButton")).Enabled);
      Assert.True(((Button)Field(form, "leftNavButton")).Enabled);
      // Empty text gives no sheets, so print and the forward move are both disabled.
      form.SetContent(string.Empty);
      Assert.False(((ToolStripButton)Field(form, "printButton")).Enabled);
      Assert.False(((Button)Field(form, "leftNavButton")).Enabled);
    }
  }

  [Fact]
  public void PageTextReachesThePreviewLoadsOnPageOneEditsOnTheLastInCompactMode()
  {
    using (MainView view = new MainView())
    using (PreviewForm form = new PreviewForm())
    {
      TilePreview tiles = (TilePreview)Field(form, "tilePreview");
      // The form becomes the view's selection handler, so each editor change reaches it. In
      // compact mode, loading text selects sheet 1, while typing selects the last sheet (3 after
      // one more character).
      view.SetSelectionHandler(form);
      view.SetViewMode(ShowMode.Compact);
      CategoryPageEditor editor = (CategoryPageEditor)Field(view, "pageEditor");
      Call(editor, "modifySetEditorText", ThreeSheets);
      Assert.Equal(ThreeSheets, form.GetContentText());
      Assert.Equal(1, tiles.GetSelectedIndex());
      ((UndoTextBox)Field(editor, "modRichTextBoxManagerEditor")).Text = ThreeSheets + "y";
      Assert.Equal(ThreeSheets + "y", form.GetContentText());
      Assert.Equal(3, tiles.GetSelectedIndex());
    }
  }

  [Theory]
  [InlineData(true)]
  [InlineData(false)]
  public void PrintDocumentPrintsOnePagePerSheetWithRulesInTheTextColour(bool landscape)
  {
    // The 45 lines give three sheets, so three printed pages are expected in either orientation.
    StringBufferCollection sheets = GridRenderer.SplitTextIntoBatches(ThreeSheets, 20, 20).GetList();
    using (PrintOptionsDialog dialog = new PrintOptionsDialog())
    {
      dialog.SetLandscape(landscape);
      dialog.SetTextColor(Color.Red);
      dialog.SetBackColor(Color.White);
      dialog.SetTextFont(new Font(FontFamily.GenericSansSerif, 10f));
      dialog.SetPages(sheets);
      dialog.SetMargins(new Margins(50, 50, 50, 50));
      PrintDocument document = (PrintDocument)Field(dialog, "document");
      PreviewPrintController controller = new PreviewPrintController();
      document.PrintController = controller;
      document.Print();

      PreviewPageInfo[] printed = controller.GetPreviewPageInfo();
      Assert.Equal(3, printed.Length);
      using (Bitmap page = new Bitmap(printed[0].Image))
      {
        // Scans the middle row and then the middle column for a red pixel. The rules drawn in the
        // text colour must cross at least one of these lines, whichever way the page is turned.
        bool red = false;
        for (int i = 0; i < page.Width && !red; i++)
        {
          red = page.GetPixel(i, page.Height / 2).ToArgb() == Color.Red.ToArgb();
        }
        for (int i = 0; i < page.Height && !red; i++)
        {
          red = page.GetPixel(page.Width / 2, i).ToArgb() == Color.Red.ToArgb();
        }
        Assert.True(red);
      }
    }
  }

  [Fact]
  public void ReportWritesOnePageFilePerPageRowAndTheThreeIndexFiles()
  {
    string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
    // The folder and separator names are placeholders, so the page folder lands beside the export folder.
    string pageFolder = folder + ResourceStrings.Get(1387433484) + ResourceStrings.Get(1387450188);
    Directory.CreateDirectory(folder);
    try
    {
      DataTable table = new DataTable();
      // Five columns named by resource id, the last an int and the rest strings. There are two
      // page rows and, between them, one row of another kind with an empty body.
      foreach (int id in new[] { 1387430804, 1387449320, 1387431575, 1387430866, 1387449135 })
      {
        table.Columns.Add(ResourceStrings.Get(id), id == 1387449135 ? typeof(int) : typeof(string));
      }
      table.Rows.Add(PageTree.PageImageKey, "one", "first body", "k1", 1);
      table.Rows.Add(ResourceStrings.Get(1387433302), "group", string.Empty, "k2", 0);
      table.Rows.Add(PageTree.PageImageKey, "two", "second body", "k3", 1);

      Assert.True(GridRenderer.WriteReportFiles(folder, "title", default(ChildConfig), table));

      // Only the two page rows get files, each named from its text plus the page extension. The
      // file name is written back to the row, and the other row's file column stays DBNull.
      string[] pages = Directory.GetFiles(pageFolder);
      Assert.Equal(2, pages.Length);
      Assert.Contains(Path.Combine(pageFolder, "one" + AppInfo.PageExtension), pages);
      Assert.Equal("two" + AppInfo.PageExtension, table.Rows[2][ResourceStrings.Get(1387433778)]);
      Assert.Equal(DBNull.Value, table.Rows[1][ResourceStrings.Get(1387433778)]);
      // The export folder itself receives the three index files.
      Assert.Equal(3, Directory.GetFiles(folder).Length);
    }
    finally
    {
      Directory.Delete(folder, true);
      // The page folder lies outside the export folder, so it has to be deleted separately.
      if (Directory.Exists(pageFolder))
      {
        Directory.Delete(pageFolder, true);
      }
    }
  }
}
