/*
 * Drives ImportWizard and ColumnPickerWizard step by step through their private handlers.
 * ClickNext calls OnNextClick while a timer closes and counts any form opened meanwhile, so a
 * warning box becomes a count instead of blocking the test. AddEntry hangs an entry node with its
 * NodeData under the hierarchy panel's root. AddRow builds the node-table rows the column picker
 * loads. The tests check step numbers, the boxes raised, the picker's results and the report files
 * written from the export's result table.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

public class WizardTests
{
  private static object Call(object target, string name, params object[] args)
  {
    Type type = target.GetType();
    while (type.GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly) == null) type = type.BaseType;
    return type.GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly).Invoke(target, args);
  }

  private static T Field<T>(object target, string name)
  {
    return (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);
  }

  /// <summary>Clicks Next; counts and closes the message boxes it raises.</summary>
  private static int ClickNext(Form wizard)
  {
    // Forms already open before the click are excluded, so only boxes raised by Next are counted,
    // and the HashSet counts each one once even if it survives more than one tick.
    var before = Application.OpenForms.Cast<Form>().ToList();
    var boxes = new System.Collections.Generic.HashSet<Form>();
    Timer timer = new Timer();
    timer.Interval = 100;
    timer.Tick += delegate {
      foreach (Form form in Application.OpenForms.Cast<Form>().Except(before).ToList())
        if (!form.InvokeRequired && boxes.Add(form)) form.Close();
    };
    timer.Start();
    // Next shows its boxes modally, so the timer ticks inside that modal loop; the timer is
    // stopped and disposed even if Next throws.
    try { Call(wizard, "OnNextClick", wizard, EventArgs.Empty); }
    finally { timer.Stop(); timer.Dispose(); }
    return boxes.Count;
  }

  private static TreeNode AddEntry(ImportWizard wizard, string serial, string text, string body)
  {
    NodeData data = new NodeData();
    data.SetSerial(serial);
    data.SetText(body);
    // The entry goes directly under the root, and its image key and NodeData tag mark it as a
    // selectable page with a serial and body.
    TreeNode node = Field<HierarchyTreePanel>(wizard, "hierarchyPanel").GetRootNode().Nodes.Add(text);
    node.ImageKey = HierarchyTreePanel.EntryImageKey;
    node.Tag = data;
    return node;
  }

  [Fact]
  public void ExportWizardRefusesNextOnSelectionStepUntilAnEntryIsTicked()
  {
    using (ImportWizard wizard = new ImportWizard())
    {
      wizard.Show();
      TreeNode entry = AddEntry(wizard, "1", "page", "body");
      // The first Next moves from step 1 to 2 silently. On step 2 with nothing ticked, Next raises
      // one box and stays put, and once the entry is ticked it moves on to step 3.
      Assert.Equal(0, ClickNext(wizard));
      Assert.Equal(2, (int)Call(wizard, "GetCurrentStep"));
      Assert.Equal(1, ClickNext(wizard));
      Assert.Equal(2, (int)Call(wizard, "GetCurrentStep"));
      entry.Checked = true;
      Assert.Equal(0, ClickNext(wizard));
      Assert.Equal(3, (int)Call(wizard, "GetCurrentStep"));

      // A label typed over the limit is cut, and the tree keeps the cut.
      entry.TreeView.LabelEdit = true;
      entry.BeginEdit();
      entry.TreeView.Controls.OfType<TextBox>().Single().Text = new string('x', AppInfo.MaxLabelLength + 5);
      entry.EndEdit(false);
      Assert.Equal(new string('x', AppInfo.MaxLabelLength), entry.Text);
    }
  }

  [Fact]
  public void ExportWizardResultTableWritesTheReportFiles()
  {
    string parent = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
    string folder = Path.Combine(parent, "export");
    try
    {
      using (ImportWizard wizard = new ImportWizard())
      {
        wizard.Show();
        AddEntry(wizard, "3", "page", "page body").Checked = true;
        Field<TextBox>(wizard, "folderTextBox").Text = folder;
        ClickNext(wizard);
        ClickNext(wizard);
        // A folder not there yet is only warned of; the export creates it.
        Assert.Equal(1, ClickNext(wizard));
        Assert.Equal(DialogResult.OK, wizard.DialogResult);
        Directory.CreateDirectory(folder);
        Assert.True(GridRenderer.WriteReportFiles(folder, "title", wizard.GetSelectionMode(), wizard.GetResultTable()));
      }
      // Table, gallery and frame page in the folder; the page folder lands beside it (GAPS 5f).
      Assert.Equal(3, Directory.GetFiles(folder).Length);
      // The only other directory in the parent is the page folder, holding exactly one page file.
      string page = Directory.GetFiles(Directory.GetDirectories(parent).Single(d => d != folder)).Single();
      // The page file is read as code page 932 and must contain the entry's body.
      Assert.Contains("page body", File.ReadAllText(page, System.Text.Encoding.GetEncoding(932)));
    }
    finally
    {
      Directory.Delete(parent, true);
    }
  }

  /// <summary>A node-table row; the path is the key of the node it hangs under.</summary>
  private static void AddRow(System.Data.DataTable table, string serial, string text, int level, int index, string parentPath, string path, string kind)
  {
    System.Data.DataRow row = table.NewRow();
    row[ResourceStrings.Get(1387433315)] = serial;
    row[ResourceStrings.Get(1387433017)] = text;
    row[ResourceStrings.Get(1387433071)] = level;
    row[ResourceStrings.Get(1387433006)] = index;
    // Each value goes into a column looked up by resource id; one column takes the level minus one
    // and another takes zero.
    row[ResourceStrings.Get(1387430872)] = level - 1;
    row[ResourceStrings.Get(1387430902)] = 0;
    row[ResourceStrings.Get(1387430884)] = parentPath;
    row[ResourceStrings.Get(1387430866)] = path;
    row[ResourceStrings.Get(1387430804)] = kind;
    row[ResourceStrings.Get(1387433037)] = false;
    row[ResourceStrings.Get(1387431575)] = "text of " + text;
    table.Rows.Add(row);
  }

  [Fact]
  public void ColumnPickerReturnsThePickedPageAndTheKeysOfItsSubtree()
  {
    // String columns come first, then the int columns, then the bool, matching the values AddRow
    // writes.
    System.Data.DataTable table = new System.Data.DataTable(AppInfo.NodeTableName);
    foreach (int id in new[] { 1387433315, 1387433017, 1387430884, 1387430866, 1387430804, 1387431575 })
      table.Columns.Add(ResourceStrings.Get(id), typeof(string));
    foreach (int id in new[] { 1387433071, 1387433006, 1387430872, 1387430902 })
      table.Columns.Add(ResourceStrings.Get(id), typeof(int));
    table.Columns.Add(ResourceStrings.Get(1387433037), typeof(bool));
    // Chapter 7 holds pages 8 and 9, which sit under its path 0000-0000, while 5 sits at the top
    // level.
    AddRow(table, "7", "chapter", 1, 0, "0000", "0000-0000", PageTree.CategoryImageKey);
    AddRow(table, "8", "first", 2, 0, "0000-0000", "0000-0000-0000", PageTree.PageImageKey);
    AddRow(table, "9", "second", 2, 1, "0000-0000", "0000-0000-0001", PageTree.PageImageKey);
    AddRow(table, "5", "other", 1, 1, "0000", "0000-0001", PageTree.PageImageKey);
    using (ColumnPickerWizard wizard = new ColumnPickerWizard())
    {
      wizard.SetSourceData(table);
      wizard.Show();
      PageTree tree = Field<PageTree>(wizard, "pageTree");
      // Selecting serial 9 without its subtree yields just that key, and the summary is the page's
      // text.
      tree.SetSelectedNodePath("9");
      Assert.Equal(0, ClickNext(wizard));
      Assert.Equal(DialogResult.OK, wizard.DialogResult);
      Assert.True(wizard.IsConfirmed());
      Assert.False(wizard.IncludeSubtree());
      Assert.Equal("9", wizard.GetSelectedKey());
      Assert.Equal("second", wizard.GetSummaryText());
    }
    using (ColumnPickerWizard wizard = new ColumnPickerWizard())
    {
      wizard.SetSourceData(table);
      wizard.Show();
      Field<PageTree>(wizard, "pageTree").SetSelectedNodePath("7");
      Field<CheckBox>(wizard, "subtreeCheckBox").Checked = true;
      ClickNext(wizard);
      Assert.True(wizard.IncludeSubtree());
      // Picking chapter 7 with the subtree yields its key and both children, 8 and 9, but not the
      // sibling 5.
      Assert.Equal(new[] { "7", "8", "9" }, wizard.GetSelectedKeys());
    }
    // The source table still has its four rows, because the picker only reads it.
    Assert.Equal(4, table.Rows.Count);
  }
}
