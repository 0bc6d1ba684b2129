/*
 * Drives the page editor, note editor, link tree and print dialog as a user would, calling their
 * private click handlers and reaching their private controls by reflection. Each test builds a
 * node table with NodeTable and Row, loads it with a setter, acts, and reads the table back with
 * the matching getter, so the checks fall on the rows written rather than on the tree shown. Paths
 * and parent paths come from P, which formats indexes the way the editors are expected to write
 * them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

public class EditorTests
{
  /// <summary>
  /// Short alias that keeps the column-name list below readable.
  /// </summary>
  static string C(int id) { return ResourceStrings.Get(id); }

  /// <summary>
  /// Column names come from ResourceStrings ids; the tests rely only on the editors asking for the
  /// same ids.
  /// </summary>
  static readonly string Serial = C(1387433315), Text = C(1387433017), Level = C(1387433071), Index = C(1387433006),
    Path = C(1387430866), ParentPath = C(1387430884), Kind = C(1387430804), Body = C(1387431575);

  /// <summary>
  /// Formats each index with AppInfo.IndexFormat and joins them with AppInfo.IndexSeparator; P(0,
  /// 0, 2) is three formatted indexes, and P() is an empty string.
  /// </summary>
  static string P(params int[] indexes)
  {
    return string.Join(AppInfo.IndexSeparator, indexes.Select(i => i.ToString(AppInfo.IndexFormat)));
  }

  /// <summary>The 11-column node table, rows written as the tree writes them (parents first).</summary>
  static DataTable NodeTable(params object[][] rows)
  {
    // Column order must match the array Row returns, because rows are added by position.
    DataTable t = new DataTable(AppInfo.NodeTableName);
    t.Columns.Add(Serial, typeof(string));
    t.Columns.Add(Text, typeof(string));
    t.Columns.Add(Level, typeof(int));
    t.Columns.Add(Index, typeof(int));
    t.Columns.Add(C(1387430872), typeof(int));
    t.Columns.Add(C(1387430902), typeof(int));
    t.Columns.Add(ParentPath, typeof(string));
    t.Columns.Add(Path, typeof(string));
    t.Columns.Add(Kind, typeof(string));
    t.Columns.Add(C(1387433037), typeof(bool));
    t.Columns.Add(Body, typeof(string));
    foreach (object[] r in rows)
    {
      t.Rows.Add(r);
    }
    return t;
  }

  // serial, text, kind, body, expanded, position (indexes from the root down)
  static object[] Row(string serial, string text, string kind, string body, bool expanded, params int[] at)
  {
    // at must hold at least two indexes: with one, parent is empty and parent[-1] throws. Row("2",
    // ..., 0, 0, 0) gives level 2, index 0, 1 in the fifth column, 0 in the sixth, parent path
    // P(0, 0) and path P(0, 0, 0).
    int[] parent = at.Take(at.Length - 1).ToArray();
    int level = at.Length - 1;
    return new object[] { serial, text, level, at[level], level - 1, parent[parent.Length - 1], P(parent), P(at), kind, expanded, body };
  }

  /// <summary>
  /// Finds only fields declared on the runtime type itself; for a missing name GetField gives null
  /// and the call throws NullReferenceException.
  /// </summary>
  static object Field(object owner, string name)
  {
    return owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
  }

  /// <summary>
  /// Runs the handler as a click would, with a null sender and empty event arguments.
  /// </summary>
  static void Invoke(object owner, string handler)
  {
    owner.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(owner, new object[] { null, EventArgs.Empty });
  }

  /// <summary>
  /// ItemArray builds a new array per row, so the snapshot keeps its values even if the table is
  /// edited afterwards.
  /// </summary>
  static List<object[]> Snapshot(DataTable t)
  {
    return t.Rows.Cast<DataRow>().Select(r => r.ItemArray).ToList();
  }

  /// <summary>
  /// Serials 1 to 4: an expanded category at P(0, 0) with two pages under it, and one page at P(0,
  /// 1) beside it.
  /// </summary>
  static DataTable ChapterTable()
  {
    return NodeTable(
      Row("1", "chapter", PageTree.CategoryImageKey, "", true, 0, 0),
      Row("2", "first", PageTree.PageImageKey, "text one", false, 0, 0, 0),
      Row("3", "second", PageTree.PageImageKey, "text two", false, 0, 0, 1),
      Row("4", "loose", PageTree.PageImageKey, "text three", false, 0, 1));
  }

  [Fact]
  public void PageTableLoadsIntoTheTreeAndIsWrittenBackUnchanged()
  {
    using (CategoryPageEditor editor = new CategoryPageEditor())
    {
      DataTable table = ChapterTable();
      List<object[]> before = Snapshot(table);
      editor.SetPageTable(table);

      // Only the level-1 rows become children of the root node, in table order.
      Assert.Equal(new[] { "chapter", "loose" }, editor.GetRootNode().Nodes.Cast<TreeNode>().Select(n => n.Text));
      Assert.Equal("text two", NodeTagHelper.GetText(editor.GetRootNode().Nodes[0].Nodes[1].Tag));
      DataTable written = editor.GetPageTable();
      // The getter must hand back the very table that was loaded, with the same values in the same
      // row order.
      Assert.Same(table, written);
      Assert.Equal(before, Snapshot(written));
    }
  }

  /// <summary>
  /// Selecting the category and adding places the page after its two children, so its path ends in
  /// 2, and the next unused serial after 1 to 4 is 5. Caption and body set after the add must reach
  /// the new row when the table is read.
  /// </summary>
  [Fact]
  public void PageAddedUnderACategoryKeepsTheTextTypedInTheEditor()
  {
    using (CategoryPageEditor editor = new CategoryPageEditor())
    {
      editor.SetPageTable(ChapterTable());
      editor.SetSelectedPath("1");
      Invoke(editor, "modToolStripMenuItemContextMenuCatalogTextNodeAddition_Click");
      ((TextBox)Field(editor, "modTextBoxEditorCaption")).Text = "new page";
      ((UndoTextBox)Field(editor, "modRichTextBoxManagerEditor")).Text = "typed body";

      DataRow row = editor.GetPageTable().Rows.Cast<DataRow>().Single(r => (string)r[Text] == "new page");
      Assert.Equal(PageTree.PageImageKey, row[Kind]);
      Assert.Equal(P(0, 0), row[ParentPath]);
      Assert.Equal(P(0, 0, 2), row[Path]);
      Assert.Equal("typed body", row[Body]);
      Assert.Equal("5", row[Serial]);
    }
  }

  [Fact]
  public void NodeMovedUpAndNodeDeletedAreWrittenBack()
  {
    using (CategoryPageEditor editor = new CategoryPageEditor())
    {
      editor.SetPageTable(ChapterTable());
      editor.SetSelectedPath("3");
      Invoke(editor, "modToolStripMenuItemContextMenuMoveUpNode_Click");
      editor.SetSelectedPath("4");
      // Page 3 has moved above page 2 inside the category, and the loose page 4 is now deleted.
      Invoke(editor, "modToolStripMenuItemContextMenuDeleteNode_Click");

      DataTable written = editor.GetPageTable();
      // Row order follows the tree and paths are rewritten from positions: page 3 now sits at
      // index 0 and carries its body with it.
      Assert.Equal(new[] { "1", "3", "2" }, written.Rows.Cast<DataRow>().Select(r => (string)r[Serial]));
      Assert.Equal(P(0, 0, 0), written.Rows[1][Path]);
      Assert.Equal("text two", written.Rows[1][Body]);
      Assert.Equal(P(0, 0, 1), written.Rows[2][Path]);
    }
  }

  /// <summary>
  /// Switching the selection must store the box's text in the row of the note left behind, and
  /// selecting that note again must bring its text back.
  /// </summary>
  [Fact]
  public void NoteEditorKeepsEachNotesRtfInItsOwnRow()
  {
    using (NoteEditor editor = new NoteEditor())
    {
      editor.SetCategoryTable(NodeTable(
        Row("1", "a", PageTree.PageImageKey, "", false, 0, 0),
        Row("2", "b", PageTree.PageImageKey, "", false, 0, 1)));
      RichTextBox box = ((RtfEditor)Field(editor, "rtfEditor")).GetTextBox();
      editor.SelectPath("1");
      box.Text = "note one";
      editor.SelectPath("2");
      box.Text = "note two";
      editor.SelectPath("1");
      // TrimEnd ignores any trailing whitespace the text comes back with.
      Assert.Equal("note one", box.Text.TrimEnd());

      DataRow[] rows = editor.GetCategoryTable().Rows.Cast<DataRow>().ToArray();
      // Bodies are stored as RTF, not plain text.
      Assert.StartsWith(@"{\rtf", (string)rows[0][Body]);
      Assert.Contains("note one", (string)rows[0][Body]);
      Assert.Contains("note two", (string)rows[1][Body]);
    }
  }

  /// <summary>The note tree's context menu: each item runs the command its text names.</summary>
  [Fact]
  public void NoteTreeMenuCopiesAndDeletesTheSelectedNote()
  {
    // The editor sits on a shown form before its menu items are clicked. Copy gets no dialog
    // steps, so any dialog it raises fails the test; delete asks once and is confirmed with OK.
    using (Form host = new Form())
    {
      NoteEditor editor = new NoteEditor();
      host.Controls.Add(editor);
      host.Show();
      editor.SetCategoryTable(NodeTable(Row("1", "a", PageTree.PageImageKey, "", false, 0, 0)));
      editor.SelectPath("1");
      ToolStripMenuItem copy = (ToolStripMenuItem)Field(editor, "ToolStripMenuItem_Copy");
      ToolStripMenuItem remove = (ToolStripMenuItem)Field(editor, "ToolStripMenuItem_Remove");
      EntryListTests.WithDialog(() => copy.PerformClick());
      Assert.Equal(new[] { "a", "a" }, editor.GetCategoryTable().Rows.Cast<DataRow>().Select(r => (string)r[Text]));
      EntryListTests.WithDialog(() => remove.PerformClick(), d => d.DialogResult = DialogResult.OK);
      Assert.Single(editor.GetCategoryTable().Rows);
    }
  }

  /// <summary>
  /// Root text and expanded state set before the table is loaded must survive the load, and a row
  /// can be selected by its serial.
  /// </summary>
  [Fact]
  public void LinkTreeKeepsRootTextAndExpandedStateAcrossALoad()
  {
    using (CategoryTree tree = new CategoryTree())
    {
      tree.SetNodeText("links");
      tree.SetNodeExpanded(true);
      DataTable table = NodeTable(Row("1", "site", PageTree.PageImageKey, "", false, 0, 0));
      tree.SetCategoryTable(table);
      tree.SelectPath("1");

      Assert.Equal("links", tree.GetNodeText());
      Assert.True(tree.IsNodeExpanded());
      Assert.Equal("1", tree.GetSelectedPath());
      Assert.Equal("site", tree.GetCategoryTable().Rows[0][Text]);
    }
  }

  /// <summary>
  /// Mono prints only through CUPS; .ci/run sets up a PDF printer, and a preview controller keeps
  /// the pages in memory.
  /// </summary>
  [Fact]
  public void PrintDialogDocumentSpreadsLongTextOverPages()
  {
    using (PrintDialog dialog = new PrintDialog())
    using (RichTextBox source = new RichTextBox())
    {
      // 200 short lines in a 10-point font cannot fit on one page; the check accepts any count
      // from 3 to 10.
      source.Text = string.Join("\n", Enumerable.Range(1, 200).Select(i => "line " + i));
      dialog.SetPrintText(source.Rtf);
      dialog.SetPrintFont(new Font(FontFamily.GenericSansSerif, 10f));
      dialog.SetHeaderText("header");
      dialog.SetFooterText("footer");
      // Takes the document from the dialog's only PrintPreviewControl; Single throws if there is
      // none or more than one.
      PrintDocument document = dialog.Controls.OfType<PrintPreviewControl>().Single().Document;
      PreviewPrintController controller = new PreviewPrintController();
      // PreviewPrintController renders pages into memory, so Print sends nothing to a printer and
      // GetPreviewPageInfo lists the pages made.
      document.PrintController = controller;
      document.Print();
      Assert.InRange(controller.GetPreviewPageInfo().Length, 3, 10);
    }
  }
}
