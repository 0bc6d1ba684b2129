using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using Xunit;

/// <summary>
/// Settings, column data, document schema, data-set files, recent list and the licence stand-in.
/// Each test points the user's application-data folder (XDG_CONFIG_HOME under Mono) at a fresh
/// temporary folder, so the real user's settings are never touched.
/// </summary>
public class CoreTests : IDisposable
{
  /// <summary>
  /// xUnit builds a new instance for each test, so each test gets its own folder; the "N" format
  /// gives 32 hex digits with no hyphens.
  /// </summary>
  private readonly string home = Path.Combine(Path.GetTempPath(), "core-" + Guid.NewGuid().ToString("N"));

  /// <summary>
  /// Creates the folder before pointing the variable at it. The variable is process-wide, so it
  /// stays set after the test until the next instance's constructor replaces it.
  /// </summary>
  public CoreTests()
  {
    Directory.CreateDirectory(this.home);
    Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", this.home);
  }

  /// <summary>
  /// Deletes recursively, which takes trial.dat, the settings file and any nested folders the test
  /// created.
  /// </summary>
  public void Dispose()
  {
    Directory.Delete(this.home, true);
  }

  private string SettingsFolder()
  {
    return ErrorReporter.GetUserFolder() + AppInfo.SettingsFolder;
  }

  /// <summary>
  /// Each converter call throws on text it cannot parse, so reaching the end of the test is itself
  /// the check that the default strings are usable.
  /// </summary>
  [Fact]
  public void SettingsDefaultsFillOneRowPerTableThatTheOptionsParse()
  {
    DataSet ds = SettingNames.CreateDefaults();
    Assert.True(SettingNames.IsCurrent(ds));
    foreach (string name in new[] { AppInfo.WindowTableName, AppInfo.OptionsTableName })
    {
      DataTable table = ds.Tables[name];
      Assert.Equal(1, table.Rows.Count);
      foreach (DataColumn col in table.Columns)
      {
        // The casts below, such as (bool) and (string), would throw on a DBNull, so every column
        // of the single row must hold a value.
        Assert.NotEqual(DBNull.Value, table.Rows[0][col]);
      }
    }
    DataRow row = ds.Tables[AppInfo.OptionsTableName].Rows[0];
    Assert.False((bool)row[SettingNames.AutoOpen]);
    Assert.NotEqual(string.Empty, row[SettingNames.ColumnDataPath]);
    // The same conversions MainForm.ApplyOptions makes.
    new System.Drawing.ColorConverter().ConvertFromString((string)row[SettingNames.TextColor]);
    new System.Drawing.FontConverter().ConvertFromString((string)row[SettingNames.TextFont]);
    Enum.Parse(typeof(Man.Windows.Tools.CategoryColorStyle), (string)row[SettingNames.NodeColorStyle]);
  }

  /// <summary>
  /// Ages a default set by hand: two window values change, one window column and the ShowBlank
  /// column are dropped, and AutoOpen is turned on. Upgrade must restore the dropped columns with
  /// defaults (0 and false) while the changed values survive.
  /// </summary>
  [Fact]
  public void OlderSettingsFileIsUpgradedKeepingItsValues()
  {
    DataSet older = SettingNames.CreateDefaults();
    DataTable window = older.Tables[AppInfo.WindowTableName];
    window.Rows[0][ResourceStrings.Get(1387460734)] = 1234;
    window.Rows[0][ResourceStrings.Get(1387460611)] = "/docs/a.xml";
    window.Columns.Remove(ResourceStrings.Get(1387462497));
    older.Tables[AppInfo.OptionsTableName].Rows[0][SettingNames.AutoOpen] = true;
    older.Tables[AppInfo.OptionsTableName].Columns.Remove(SettingNames.ShowBlank);
    string path = this.SettingsFolder() + AppInfo.SettingsFileName;
    // Written and read back so the upgrade sees the data as it comes from disk rather than the
    // in-memory tables.
    ErrorReporter.WriteDataSet(path, older);

    DataSet loaded = ErrorReporter.ReadDataSet(path);
    // The two dropped columns are what makes the loaded set fail IsCurrent.
    Assert.False(SettingNames.IsCurrent(loaded));
    DataSet upgraded = SettingNames.Upgrade(loaded);
    Assert.True(SettingNames.IsCurrent(upgraded));
    DataRow row = upgraded.Tables[AppInfo.WindowTableName].Rows[0];
    Assert.Equal(1234, row[ResourceStrings.Get(1387460734)]);
    Assert.Equal("/docs/a.xml", row[ResourceStrings.Get(1387460611)]);
    Assert.Equal(0, row[ResourceStrings.Get(1387462497)]);
    DataRow options = upgraded.Tables[AppInfo.OptionsTableName].Rows[0];
    Assert.True((bool)options[SettingNames.AutoOpen]);
    Assert.False((bool)options[SettingNames.ShowBlank]);
  }

  /// <summary>
  /// Removes one tag column, adds a tag row of five values to fit the five columns left, sets the
  /// info caption and drops the link table. Together these fail IsCurrent; Upgrade must restore the
  /// shape and keep both the row and the caption.
  /// </summary>
  [Fact]
  public void ColumnDataDefaultsAndOlderDataUpgraded()
  {
    DataSet ds = ColumnNames.CreateDefaults();
    Assert.True(ColumnNames.IsCurrent(ds));
    Assert.Equal(1, ds.Tables[AppInfo.InfoTableName].Rows.Count);
    Assert.NotNull(ds.Tables[AppInfo.EditorTableName]);

    DataTable tags = ds.Tables[AppInfo.TagTableName];
    tags.Columns.Remove(ResourceStrings.Get(1387454254));
    tags.Rows.Add("1", "tag", "2020", "01", "02");
    ds.Tables[AppInfo.InfoTableName].Rows[0][ResourceStrings.Get(1387458903)] = "caption";
    ds.Tables.Remove(AppInfo.LinkTableName);
    Assert.False(ColumnNames.IsCurrent(ds));

    DataSet upgraded = ColumnNames.Upgrade(ds);
    Assert.True(ColumnNames.IsCurrent(upgraded));
    DataTable upTags = upgraded.Tables[AppInfo.TagTableName];
    Assert.Equal(1, upTags.Rows.Count);
    Assert.Equal("tag", upTags.Rows[0][ColumnNames.Name]);
    Assert.Equal("caption", upgraded.Tables[AppInfo.InfoTableName].Rows[0][ResourceStrings.Get(1387458903)]);
  }

  /// <summary>
  /// MergeIntoSchema works in place: the same DataSet comes back, and nodes still points at the
  /// table the later assertions read.
  /// </summary>
  [Fact]
  public void DocumentSchemaCreatedMatchedAndOlderDocumentMerged()
  {
    DataSet schema = SettingsSchema.CreateSchema();
    Assert.True(SettingsSchema.SchemaMatches(schema));
    Assert.Equal(CategoryColors.PageRootText, schema.Tables[AppInfo.InfoTableName].Rows[0][ResourceStrings.Get(1387450740)]);

    // An older document: a node table without the body column and no info table.
    DataSet older = new DataSet();
    DataTable nodes = older.Tables.Add(AppInfo.NodeTableName);
    nodes.Columns.Add(ResourceStrings.Get(1387433017), typeof(string));
    nodes.Columns.Add(ResourceStrings.Get(1387430866), typeof(string));
    // The first row's empty second column is the case the merge must fill; the second row's value
    // must be left as it is.
    nodes.Rows.Add("first", "");
    nodes.Rows.Add("second", "kept");

    Assert.False(SettingsSchema.SchemaMatches(older));
    DataSet merged = SettingsSchema.MergeIntoSchema(older);
    Assert.Same(older, merged);
    Assert.True(SettingsSchema.SchemaMatches(merged));
    // The empty cell becomes 0 formatted with AppInfo.IndexFormat, while "kept" and the first
    // column are untouched.
    Assert.Equal(0.ToString(AppInfo.IndexFormat), nodes.Rows[0][ResourceStrings.Get(1387430866)]);
    Assert.Equal("kept", nodes.Rows[1][ResourceStrings.Get(1387430866)]);
    Assert.Equal("first", nodes.Rows[0][ResourceStrings.Get(1387433017)]);
  }

  /// <summary>
  /// None of these folders exist yet, so this checks that WriteDataSet creates them; the int column
  /// coming back as int shows the column types are stored with the data.
  /// </summary>
  [Fact]
  public void DataSetWrittenIntoANewFolderIsReadBack()
  {
    string path = Path.Combine(this.home, "new", "deeper", "data.xml");
    DataSet ds = new DataSet();
    DataTable table = ds.Tables.Add("T");
    table.Columns.Add("n", typeof(int));
    table.Columns.Add("b", typeof(bool));
    table.Rows.Add(7, true);
    ErrorReporter.WriteDataSet(path, ds);

    DataSet read = ErrorReporter.ReadDataSet(path);
    Assert.Equal(typeof(int), read.Tables["T"].Columns["n"].DataType);
    Assert.Equal(7, read.Tables["T"].Rows[0]["n"]);
    // HasChanges finds no difference between the set that was written and the set that was read.
    Assert.False(ErrorReporter.HasChanges(ds, read));
    // A missing file raises FileNotFoundException rather than giving an empty set.
    Assert.Throws<FileNotFoundException>(() => ErrorReporter.ReadDataSet(Path.Combine(this.home, "none.xml")));
  }

  /// <summary>
  /// Copy keeps each row's state and AcceptChanges resets it, so the two sets differ in row states
  /// but not in values; only the later value edit must count as a change.
  /// </summary>
  [Fact]
  public void HasChangesComparesValuesNotRowStates()
  {
    DataSet saved = SettingsSchema.CreateSchema();
    DataSet current = saved.Copy();
    current.AcceptChanges();
    Assert.False(ErrorReporter.HasChanges(saved, current));
    current.Tables[AppInfo.InfoTableName].Rows[0][ResourceStrings.Get(1387450723)] = "x";
    Assert.True(ErrorReporter.HasChanges(saved, current));
  }

  /// <summary>
  /// With "1" and "2" already in the column, the next serial is "3".
  /// </summary>
  [Fact]
  public void NextSerialIsNotYetUsedInTheColumn()
  {
    DataTable table = new DataTable();
    table.Columns.Add("s", typeof(string));
    table.Rows.Add("1");
    table.Rows.Add("2");
    Assert.Equal("3", ErrorReporter.NextSerial(table, "s"));
  }

  /// <summary>
  /// The settings folder is made first, and the listed file exists (empty) before parsing. One path
  /// of text gives one row; after the save, the list file's text is that path again, and the
  /// reloaded row's flag column reads true.
  /// </summary>
  [Fact]
  public void RecentListWithOnePathIsSavedAndParsedBack()
  {
    Directory.CreateDirectory(this.SettingsFolder());
    string path = Path.Combine(this.home, "doc.xml");
    File.WriteAllText(path, "");
    DataTable list = PathListStorage.ParseListText(path);
    Assert.Equal(1, list.Rows.Count);

    DataTable reloaded = PathListStorage.SaveAndReload(list);
    Assert.Equal(path, PathListStorage.ReadListFile());
    Assert.Equal(1, reloaded.Rows.Count);
    Assert.Equal(path, reloaded.Rows[0][ResourceStrings.Get(1387433778)]);
    Assert.True((bool)reloaded.Rows[0][ResourceStrings.Get(1387433763)]);
  }

  /// <summary>
  /// The first call finds no record in the fresh folder and writes one; the second finds it. The
  /// record is then rewritten: 30 days back reaches the limit (age &gt;= 30 days), one day ahead
  /// gives a negative age, and both count as expired. Check returns false every time.
  /// </summary>
  [Fact]
  public void LicenceNeverValidAndItsTrialRunsOut()
  {
    bool first, known, expired;
    Assert.False(new ChangeTracker().Check(true, false, out first, out known, out expired));
    Assert.True(first);
    Assert.False(known);
    Assert.False(expired);

    Assert.False(new ChangeTracker().Check(true, true, out first, out known, out expired));
    Assert.False(first);
    Assert.True(known);
    Assert.False(expired);

    string record = this.SettingsFolder() + "trial.dat";
    foreach (int days in new[] { -30, 1 })
    {
      File.WriteAllText(record, DateTime.UtcNow.AddDays(days).ToString("o", CultureInfo.InvariantCulture));
      Assert.False(new ChangeTracker().Check(true, true, out first, out known, out expired));
      Assert.True(known);
      Assert.True(expired);
    }
  }

  /// <summary>
  /// The three keys are taken without complaint and change nothing; activation stays false.
  /// </summary>
  [Fact]
  public void LicenceRefusesAKey()
  {
    ChangeTracker tracker = new ChangeTracker();
    tracker.SetFirstKey("key");
    tracker.SetSecondKey("key");
    tracker.SetThirdKey("key");
    bool activated;
    Assert.False(tracker.Check(out activated));
    Assert.False(activated);
    Assert.False(tracker.IsActivated());
  }

  /// <summary>
  /// Constructing and disposing each form is the check that its resources load; the splash form
  /// also has its label text and background image checked.
  /// </summary>
  [Fact]
  public void FormsLoadTheirResources()
  {
    using (SplashForm splash = new SplashForm())
    {
      // Reaches the label by position, the first child of the first control, so a change in
      // control order breaks this cast.
      Label label = (Label)splash.Controls[0].Controls[0];
      Assert.Equal(AppInfo.AppTitle + LocalizedResources.TEXT_GRID_VERSION, label.Text);
      Assert.NotNull(splash.Controls[0].BackgroundImage);
    }
    Assert.False(string.IsNullOrEmpty(LocalizedResources.Label1_Text));
    using (ImageLibrary library = new ImageLibrary()) { }
    using (FileListDialog dialog = new FileListDialog()) { }
    using (PropertiesDialog about = new PropertiesDialog()) { }
    using (StatusForm status = new StatusForm()) { }
    using (MainStatusStrip strip = new MainStatusStrip()) { }
  }
}
