/*
 * Drives MainForm end to end. Each test starts a form, optionally on a document file it wrote,
 * calls private handlers by reflection and checks fields, dialogs and files. The constructor
 * points XDG_CONFIG_HOME at a fresh temporary folder and starts a timer that finds each visible
 * modal form, records its type name in dialogs and passes it to the answer delegate. Any dialog
 * that delegate does not handle is cancelled. Tests replace answer before clicking the command
 * whose dialog they need. Dispose stops the timer, disposes the open forms and deletes the folder,
 * and because the variable is process-wide the assembly runs tests one at a time.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

// The tests point the process-wide user folder at their own temporary folder.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The main window as AppStarter builds it. Load runs when the form is shown; a timer answers each
/// modal dialog (the welcome dialog at every start, error boxes, the dialogs of the commands) and
/// records its type. The licence stand-in refuses, so gated jobs are run through their handlers.
/// </summary>
public class MainFormTests : IDisposable
{
  private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;
  /// <summary>
  /// Names of the node table's text and body columns, looked up by resource id; Texts joins them
  /// per row as "text=body".
  /// </summary>
  private static readonly string Text = ResourceStrings.Get(1387433017), Body = ResourceStrings.Get(1387431575);

  /// <summary>
  /// A folder unique to each test instance, so settings and documents written by one test never
  /// reach another test's start.
  /// </summary>
  private readonly string home = Path.Combine(Path.GetTempPath(), "main-" + Guid.NewGuid().ToString("N"));
  private readonly List<string> dialogs = new List<string>();
  private readonly Timer timer = new Timer();
  /// <summary>Answers a modal dialog and returns true, or returns false to have it cancelled.</summary>
  private Func<Form, bool> answer = f => false;

  public MainFormTests()
  {
    Directory.CreateDirectory(this.home);
    Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", this.home);
    this.timer.Interval = 50;
    // ToList takes a snapshot of the modal forms, because answering a dialog can close it and
    // change Application.OpenForms. The timer is stopped while answer runs, so a tick inside a
    // nested modal loop started by the answer does not handle the same form again. It is restarted
    // afterwards for later dialogs.
    this.timer.Tick += delegate
    {
      foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible).ToList())
      {
        this.timer.Stop();
        this.dialogs.Add(form.GetType().Name);
        if (!this.answer(form))
        {
          // Setting DialogResult on a modal form ends its modal loop; cancel is what every dialog
          // gets unless the test installs an answer.
          form.DialogResult = DialogResult.Cancel;
        }
        this.timer.Start();
      }
    };
    this.timer.Start();
  }

  public void Dispose()
  {
    this.timer.Dispose();
    // Every form still open is disposed, including those the tests never close, before the folder
    // they may write into is deleted.
    foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
    {
      form.Dispose();
    }
    Directory.Delete(this.home, true);
  }

  private static T Field<T>(object owner, string name)
  {
    // GetField with these flags finds only fields declared on the runtime type itself, because
    // private fields of base classes are not returned.
    return (T)owner.GetType().GetField(name, Private).GetValue(owner);
  }

  private static object Call(object owner, string name, params object[] args)
  {
    Type type = owner.GetType();
    // Walks up the base types until one declares a method of that name, then picks the overload by
    // parameter count alone.
    while (!type.GetMethods(Private | BindingFlags.DeclaredOnly).Any(m => m.Name == name))
    {
      type = type.BaseType;
    }
    return type.GetMethods(Private | BindingFlags.DeclaredOnly).Single(m => m.Name == name && m.GetParameters().Length == args.Length).Invoke(owner, args);
  }

  private static void Click(object owner, string handler)
  {
    // Event handlers are called with a null sender and empty arguments.
    Call(owner, handler, null, EventArgs.Empty);
  }

  private static MainForm Start(string file)
  {
    // A null file uses the parameterless constructor, which starts on a blank document.
    MainForm form = file == null ? new MainForm() : new MainForm(file);
    form.Show();
    // Show raises Load. DoEvents then runs the pending messages, so startup work queued to the
    // message loop finishes before the test reads any field.
    Application.DoEvents();
    return form;
  }

  /// <summary>A document of a chapter holding one page, and a second page, each with its text.</summary>
  private string WriteDocument()
  {
    // The chapter has path 0000-0000 and an empty body. "first" hangs under it with that parent
    // path, and "second" sits at the top level with path 0000-0001. The image keys mark the
    // chapter as a category and the other two as pages.
    DataSet document = SettingsSchema.CreateSchema();
    DataTable nodes = document.Tables[AppInfo.NodeTableName];
    string page = PageTree.PageImageKey;
    nodes.Rows.Add("1", "chapter", 1, 0, 0, 0, "0000", "0000-0000", PageTree.CategoryImageKey, true, string.Empty);
    nodes.Rows.Add("2", "first", 2, 0, 1, 0, "0000-0000", "0000-0000-0000", page, false, "text one");
    nodes.Rows.Add("3", "second", 1, 1, 0, 0, "0000", "0000-0001", page, false, "text two");
    // Sets the info row's title column, looked up by resource id, to "book", which MainView.Title
    // shows after loading.
    document.Tables[AppInfo.InfoTableName].Rows[0][ResourceStrings.Get(1387450740)] = "book";
    string path = Path.Combine(this.home, "book.xml");
    ErrorReporter.WriteDataSet(path, document);
    return path;
  }

  private static string[] Texts(DataTable nodes)
  {
    return nodes.Rows.Cast<DataRow>().Select(r => r[Text] + "=" + r[Body]).ToArray();
  }

  private static CategoryPageEditor PageEditor(MainForm form)
  {
    // The page editor is a private field of the private mainView field, so it takes two reflection
    // reads.
    return Field<CategoryPageEditor>(Field<MainView>(form, "mainView"), "pageEditor");
  }

  [Fact]
  public void DocumentGivenAtStartIsOpenedWithItsPagesAndText()
  {
    string path = this.WriteDocument();
    MainForm form = Start(path);

    // A readable document raises only the welcome dialog at start.
    Assert.Equal(new[] { "WelcomeDialog" }, this.dialogs);
    MainView view = Field<MainView>(form, "mainView");
    Assert.Equal("book", view.Title());
    Assert.Equal(new[] { "chapter=", "first=text one", "second=text two" }, Texts(view.NodeTable()));
    Assert.Equal(path, Field<string>(form, "currentPath"));
    Assert.True(Field<ColoredPanel>(form, "workPanel").Visible);

    // One that can't be read is reported, and a new document bound to no file takes its place.
    string broken = Path.Combine(this.home, "broken.xml");
    // Plain text that isn't XML, so loading fails; the error box appears between the two starts'
    // welcome dialogs.
    File.WriteAllText(broken, "not a document");
    MainForm next = Start(broken);
    Assert.Equal(new[] { "WelcomeDialog", "MessageBoxForm", "WelcomeDialog" }, this.dialogs);
    Assert.Equal(string.Empty, Field<string>(next, "currentPath"));
    Assert.Equal(CategoryColors.PageRootText, Field<MainView>(next, "mainView").Title());
  }

  [Fact]
  public void NewGivesAnEmptyDocument()
  {
    MainForm form = Start(this.WriteDocument());
    Click(form, "NewMenuItem_Click");

    MainView view = Field<MainView>(form, "mainView");
    Assert.Empty(view.NodeTable().Rows);
    Assert.Equal(CategoryColors.PageRootText, view.Title());
    Assert.Equal(string.Empty, Field<string>(form, "currentPath"));
    Assert.Equal(new[] { "WelcomeDialog" }, this.dialogs);
  }

  [Fact]
  public void GateDisablesTheDocumentCommandsAndKeepsThemOff()
  {
    MainForm form = Start(null);
    // The gated commands need the licence, and the open ones stay enabled without it.
    string[] gated = { "saveMenuItem", "saveAsMenuItem", "previewMenuItem", "printMenuItem", "exportMenuItem", "columnsMenuItem", "editItemsMenuItem" };
    string[] open = { "newMenuItem", "openMenuItem", "recentMenuItem", "preferencesMenuItem", "registerMenuItem", "aboutMenuItem" };

    Assert.Equal(new[] { "WelcomeDialog" }, this.dialogs);
    Assert.All(gated, name => Assert.False(Field<ToolStripMenuItem>(form, name).Enabled));
    Assert.All(new[] { "saveButton", "previewButton", "printButton", "exportButton", "columnsButton", "editItemsButton" }, name => Assert.False(Field<ToolStripButton>(form, name).Enabled));
    Assert.All(open, name => Assert.True(Field<ToolStripMenuItem>(form, name).Enabled));
    // A new document turns the save commands on; the recheck turns them off again.
    Click(form, "NewMenuItem_Click");
    Assert.False(Field<ToolStripMenuItem>(form, "saveMenuItem").Enabled);
    // Register offers the key entry, and no key is accepted.
    this.answer = f => { f.DialogResult = DialogResult.OK; return true; };
    Click(form, "RegisterMenuItem_Click");
    Assert.Equal("OptionsDialog", this.dialogs.Last());
    Assert.All(gated, name => Assert.False(Field<ToolStripMenuItem>(form, name).Enabled));
  }

  [Fact]
  public void ExpiredTrialRecordClosesTheProgram()
  {
    // The trial record sits in the settings folder under the user folder, which here lies inside
    // the test's home. Its round-trip "o" timestamp is set 31 days before now.
    string record = ErrorReporter.GetUserFolder() + AppInfo.SettingsFolder + "trial.dat";
    Directory.CreateDirectory(Path.GetDirectoryName(record));
    File.WriteAllText(record, DateTime.UtcNow.AddDays(-31).ToString("o"));
    MainForm form = Start(null);

    // No welcome dialog appears: the message dialog is the only one, and the form is disposed by
    // the time Start returns.
    Assert.Equal(new[] { "MessageDialog" }, this.dialogs);
    Assert.True(form.IsDisposed);
  }

  [Fact]
  public void DocumentCollectedAndWrittenAsSaveDoesIsReadBackByOpen()
  {
    MainForm form = Start(this.WriteDocument());
    MainView view = Field<MainView>(form, "mainView");
    // Selecting page 3 loads "second" into the editor, the typed text replaces its body, and the
    // title is changed in the view.
    view.SelectPage("3", "second");
    Field<UndoTextBox>(PageEditor(form), "modRichTextBoxManagerEditor").Text = "typed";
    view.SetTitle("renamed");

    // SaveDocument refuses at its licence check; what it does after the check is a write of the
    // collected document.
    Call(form, "CollectDocument");
    string saved = Path.Combine(this.home, "saved.xml");
    ErrorReporter.WriteDataSet(saved, Field<DataSet>(form, "document"));
    // New clears the view first, so the checked state can only come from reading the file.
    // OpenDocument then reloads the view and binds currentPath to the file.
    Click(form, "NewMenuItem_Click");
    Call(form, "OpenDocument", saved);

    Assert.Equal("renamed", view.Title());
    // The chapter and the first page are unchanged, and only the body of "second" reflects the
    // typing.
    Assert.Equal(new[] { "chapter=", "first=text one", "second=typed" }, Texts(view.NodeTable()));
    Assert.Equal(saved, Field<string>(form, "currentPath"));
  }

  [Fact]
  public void PreviewShowsTheSinglePreviewForm()
  {
    MainForm form = Start(this.WriteDocument());
    // The preview form is a field created with the main form. Clicking twice must show that same
    // instance, so only one PreviewForm is open.
    PreviewForm preview = Field<PreviewForm>(form, "previewForm");
    Click(form, "PreviewMenuItem_Click");
    Click(form, "PreviewMenuItem_Click");
    // Selecting a page after the preview is showing updates its content to that page's text.
    Field<MainView>(form, "mainView").SelectPage("3", "second");

    Assert.True(preview.Visible);
    Assert.Single(Application.OpenForms.OfType<PreviewForm>());
    // The page shown in the editor is the one previewed: one sheet of text.
    Assert.Equal(1, Field<TilePreview>(preview, "tilePreview").GetItemCount());
  }

  [Fact]
  public void EditItemsReplacesTheEditorTableOnOk()
  {
    MainForm form = Start(null);
    DataTable before = Field<DataTable>(form, "editorTable");
    int rows = before.Rows.Count;
    // Inside the dialog the answer adds one row and presses OK. The handler then takes the
    // dialog's staged table, so editorTable becomes a new object with one more row.
    this.answer = f => { Call(f, "OnAddButtonClick", null, EventArgs.Empty); Call(f, "buttonOkOnClick", null, EventArgs.Empty); return true; };
    Click(form, "EditItemsMenuItem_Click");

    DataTable after = Field<DataTable>(form, "editorTable");
    Assert.Equal("ItemEditorForm", this.dialogs.Last());
    Assert.NotSame(before, after);
    Assert.Equal(rows + 1, after.Rows.Count);
  }

  [Fact]
  public void PrintOffersOneBlankSheet()
  {
    MainForm form = Start(null);
    int pages = 0;
    // Prints the dialog's document through PreviewPrintController, which renders pages as images
    // without a printer, counts them and then cancels the dialog. A blank new document still gives
    // one sheet.
    this.answer = f =>
    {
      PrintDocument document = Field<PrintDocument>(f, "document");
      PreviewPrintController controller = new PreviewPrintController();
      document.PrintController = controller;
      document.Print();
      pages = controller.GetPreviewPageInfo().Length;
      return false;
    };
    Click(form, "PrintMenuItem_Click");

    Assert.Equal("PrintOptionsDialog", this.dialogs.Last());
    Assert.Equal(1, pages);
  }

  [Fact]
  public void ColumnsSelectsThePickedPageAndImportsItsSubtree()
  {
    MainForm form = Start(this.WriteDocument());
    this.answer = f =>
    {
      // Picks serial 3 ("second") with its subtree and finishes the wizard. The editor then shows
      // that page, and the import appends a second "second" row to the node table.
      Field<PageTree>(f, "pageTree").SetSelectedNodePath("3");
      Field<CheckBox>(f, "subtreeCheckBox").Checked = true;
      Call(f, "OnNextClick", f, EventArgs.Empty);
      return true;
    };
    Click(form, "ColumnsMenuItem_Click");

    Assert.Equal("ColumnPickerWizard", this.dialogs.Last());
    Assert.Equal("second", Field<TextBox>(PageEditor(form), "modTextBoxEditorCaption").Text);
    Assert.Equal("text two", Field<UndoTextBox>(PageEditor(form), "modRichTextBoxManagerEditor").Text);
    Assert.Equal(new[] { "chapter=", "first=text one", "second=text two", "second=text two" }, Texts(Field<MainView>(form, "mainView").NodeTable()));
  }

  [Fact]
  public void WindowArrangementsFillHalvesOfTheWorkingArea()
  {
    MainForm form = Start(null);
    Rectangle area = Screen.PrimaryScreen.WorkingArea;
    // Halves use integer division, so with an odd size the right or bottom half starts at the
    // truncated midpoint.
    int w = area.Width / 2, h = area.Height / 2;
    Click(form, "LeftHalfMenuItem_Click");
    Assert.Equal(new Rectangle(0, 0, w, area.Height), form.Bounds);
    Click(form, "RightHalfMenuItem_Click");
    Assert.Equal(new Rectangle(w, 0, w, area.Height), form.Bounds);
    Click(form, "TopHalfMenuItem_Click");
    Assert.Equal(new Rectangle(0, 0, area.Width, h), form.Bounds);
    Click(form, "BottomHalfMenuItem_Click");
    Assert.Equal(new Rectangle(0, h, area.Width, h), form.Bounds);
    Click(form, "FullScreenMenuItem_Click");
    Assert.Equal(new Rectangle(0, 0, area.Width, area.Height), form.Bounds);
  }

  [Fact]
  public void PreferencesAreWrittenToTheOptionsAndApplied()
  {
    MainForm form = Start(null);
    this.answer = f =>
    {
      // The type-one radio writes the compact show-mode string to the options row, and the main
      // form applies it to the view as ShowMode.Compact.
      Field<RadioButton>(f, "spaceBarTypeOneRadioButton").Checked = true;
      Call(f, "buttonOkOnClick", null, EventArgs.Empty);
      return true;
    };
    Click(form, "PreferencesMenuItem_Click");

    Assert.Equal("PreferencesForm", this.dialogs.Last());
    Assert.Equal(ResourceStrings.Get(1387431147), Field<DataTable>(form, "optionsTable").Rows[0][SettingNames.ShowMode]);
    Assert.Equal(ShowMode.Compact, Field<MainView>(form, "mainView").ViewMode());
  }

  [Fact]
  public void SettingsWrittenAtCloseAreReadAtTheNextStart()
  {
    MainForm form = Start(null);
    Click(form, "TopHalfMenuItem_Click");
    Rectangle bounds = form.Bounds;
    // Closing writes the settings, including the bounds, under the test's home. The next start
    // reads them back, so it opens at the top-half bounds and shows its own welcome dialog.
    form.Close();
    Assert.True(form.IsDisposed);

    MainForm next = Start(null);
    Assert.Equal(bounds, next.Bounds);
    Assert.Equal(new[] { "WelcomeDialog", "WelcomeDialog" }, this.dialogs);
  }

  /// <summary>
  /// GAPS 6f: the wizard's tree sorts by a placeholder column, so the wizard cannot open and the
  /// handler ends in one error box.
  /// </summary>
  [Fact]
  public void ExportStopsAtTheWizardsTreeLoad()
  {
    // The export raises only an error box after the welcome dialog, and feeding the form's node
    // table to a new ImportWizard throws the same kind of exception directly.
    MainForm form = Start(this.WriteDocument());
    Click(form, "ExportMenuItem_Click");

    Assert.Equal(new[] { "WelcomeDialog", "MessageBoxForm" }, this.dialogs);
    Assert.Throws<IndexOutOfRangeException>(() => new ImportWizard().SetSourceTable(Field<DataTable>(form, "nodeTable")));
  }
}
