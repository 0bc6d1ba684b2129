/*
 * Exercises two dialogs and a picker through their private controls and handlers, which the
 * EntryListTests helpers reach by reflection. The first two tests run under
 * EntryListTests.WithDialog. The item editor test edits a staged table: it adds, renames and
 * removes kinds, checks that the caller's table stays unchanged before OK, and checks that
 * GetTable then returns a different table. The preferences test sets each control and presses OK,
 * then reads the options row's values. It then opens a fresh form on the same table and checks
 * that every control is restored from it. The last test checks that the picker dialog's title
 * round-trips through the text box in its title bar.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

/// <summary>The item editor's staged table and the preferences dialog's options row.</summary>
[Collection("WinForms")]
public class ItemEditorPreferencesTests
{
  /// <summary>
  /// Reads a private field by name through the EntryListTests helper, so every test in this class
  /// shares one reflection lookup.
  /// </summary>
  private static T Field<T>(object target, string name) { return EntryListTests.Field<T>(target, name); }

  [Fact]
  public void ItemEditorEditsACopyAndHandsItBackOnOk()
  {
    EntryListTests.WithDialog(ItemEditorSteps);
  }

  private static void ItemEditorSteps()
  {
    // Starts from the editor table of ColumnNames' default set, so the columns match the ones the
    // form binds to, then adds two rows with codes 1 and 2 and names k1 and k2.
    DataTable items = ColumnNames.CreateDefaults().Tables[AppInfo.EditorTableName];
    items.Rows.Add("1", "k1", "g", "", "");
    items.Rows.Add("2", "k2", "", "", "");
    using (ItemEditorForm form = new ItemEditorForm())
    {
      form.SetTable(items);
      form.Show();
      EntryListView view = Field<EntryListView>(form, "coKindView");
      // The list view shows the name column of each staged row, in row order.
      Assert.Equal(new[] { "k1", "k2" }, view.Items.Cast<ListViewItem>().Select(i => i.Text));

      // Add creates an entry whose kind box starts at a resource default text; the test overwrites
      // it with k3 and raises Validated so the edit is written to the staged row.
      EntryListTests.Call(form, "OnAddButtonClick", null, EventArgs.Empty);
      TextBox kind = Field<TextBox>(form, "coKindTextBox");
      Assert.Equal(ResourceStrings.cld(1387450518), kind.Text);
      kind.Text = "k3";
      EntryListTests.Call(form, "OnKindControlValidated", kind, EventArgs.Empty);
      // Selecting k1 and pressing Remove deletes it from the staged table only, leaving k2 and the
      // new k3 in the view.
      view.Items.Cast<ListViewItem>().First(i => i.Text == "k1").Selected = true;
      EntryListTests.Call(form, "OnRemoveButtonClick", null, EventArgs.Empty);
      Assert.Equal(new[] { "k2", "k3" }, view.Items.Cast<ListViewItem>().Select(i => i.Text));

      // Before OK the caller's table is handed back untouched.
      Assert.Same(items, form.GetTable());
      // The caller's rows still read k1 and k2, which shows the add and the remove never reached
      // them.
      Assert.Equal(new[] { "k1", "k2" }, items.Rows.Cast<DataRow>().Select(r => (string)r[ColumnNames.Name]));

      // After OK the staged table is returned instead. Its new row was given code 3, so the codes
      // and names read 2:k2 and 3:k3, while the original keeps its two rows.
      EntryListTests.Call(form, "buttonOkOnClick", null, EventArgs.Empty);
      Assert.Equal(DialogResult.OK, form.DialogResult);
      DataTable result = form.GetTable();
      Assert.NotSame(items, result);
      Assert.Equal(new[] { "2:k2", "3:k3" }, result.Rows.Cast<DataRow>().Select(r => r[ColumnNames.Code] + ":" + r[ColumnNames.Name]));
      Assert.Equal(2, items.Rows.Count);
    }
  }

  [Fact]
  public void PreferencesAreWrittenToTheOptionsRowAndReadBack()
  {
    EntryListTests.WithDialog(PreferencesSteps);
  }

  private static void PreferencesSteps()
  {
    // Starts from the options table of SettingNames' default set, whose first row holds every
    // setting the form reads and writes.
    DataTable options = SettingNames.CreateDefaults().Tables[AppInfo.OptionsTableName];
    using (PreferencesForm form = new PreferencesForm())
    {
      form.SetDataTable(options);
      form.Show();
      // Each control feeds one column of the options row, as the reads below show: the space bar
      // box goes to ShowPreview, half width to Landscape, the colour to TextColor, the type-one
      // radio to ShowMode, the heading font to TextFont, and the shading index to both colour
      // style columns.
      Field<CheckBox>(form, "addSpaceBarCheckBox").Checked = true;
      Field<RadioButton>(form, "halfWidthRadioButton").Checked = true;
      Field<RadioButton>(form, "spaceBarTypeOneRadioButton").Checked = true;
      Field<ColorSelector>(form, "spaceBarColorSelector").SetColor(Color.Red);
      Field<FontPicker>(form, "headingFontPicker").SetFontSize(14F);
      Field<ColorStyleComboBox>(form, "rowShadingStyleComboBox").SelectedIndex = 2;
      Field<TextBox>(form, "outputFileTextBox").Text = "/tmp/columns.xml";
      Field<CheckBox>(form, "suppressOpenCheckBox").Checked = true;
      EntryListTests.Call(form, "buttonOkOnClick", null, EventArgs.Empty);
      Assert.Equal(DialogResult.OK, form.DialogResult);
    }

    // The row is read after the form is disposed, so the values OK wrote persist in the caller's
    // table.
    DataRow row = options.Rows[0];
    Assert.Equal(true, row[SettingNames.ShowPreview]);
    Assert.Equal(true, row[SettingNames.Landscape]);
    // Colours and fonts are stored as strings and parsed back with the converters; colours are
    // compared by ARGB because Color equality also compares names, and a parsed colour may not
    // carry the same name.
    Assert.Equal(Color.Red.ToArgb(), ((Color)new ColorConverter().ConvertFromString((string)row[SettingNames.TextColor])).ToArgb());
    Assert.Equal(ResourceStrings.GetString(1387431147), row[SettingNames.ShowMode]);
    Assert.Equal(14F, ((Font)new FontConverter().ConvertFromString((string)row[SettingNames.TextFont])).Size);
    // Shading index 2 writes two columns at once, each a resource string.
    Assert.Equal(ResourceStrings.GetString(1387437722), row[SettingNames.NodeColorStyle]);
    Assert.Equal(ResourceStrings.GetString(1387447342), row[SettingNames.TagColorStyle]);
    Assert.Equal("/tmp/columns.xml", row[SettingNames.ColumnDataPath]);
    // The suppress-open box, when checked, stores false: AutoOpen holds the inverse of the box.
    Assert.Equal(false, row[SettingNames.AutoOpen]);

    // A second form bound to the same table must show every value written above, which proves
    // SetDataTable reads each column back into its control.
    using (PreferencesForm form = new PreferencesForm())
    {
      form.SetDataTable(options);
      form.Show();
      Assert.True(Field<CheckBox>(form, "addSpaceBarCheckBox").Checked);
      Assert.True(Field<RadioButton>(form, "halfWidthRadioButton").Checked);
      Assert.True(Field<RadioButton>(form, "spaceBarTypeOneRadioButton").Checked);
      Assert.Equal(Color.Red.ToArgb(), Field<ColorSelector>(form, "spaceBarColorSelector").GetColor().ToArgb());
      Assert.Equal(14F, Field<FontPicker>(form, "headingFontPicker").GetSelectedFont().Size);
      Assert.Equal(2, Field<ColorStyleComboBox>(form, "rowShadingStyleComboBox").SelectedIndex);
      Assert.Equal("/tmp/columns.xml", Field<TextBox>(form, "outputFileTextBox").Text);
      Assert.True(Field<CheckBox>(form, "suppressOpenCheckBox").Checked);
    }
  }

  [Fact]
  public void PickerDialogHandsBackTheTextTypedInItsBar()
  {
    using (ItemPickerDialog dialog = new ItemPickerDialog())
    {
      dialog.SetTitle("old");
      // The title bar is a NotesPanel holding exactly one TextBox; Single fails if there are none
      // or several. GetTitle reads the box's current text, so no OK is needed.
      TextBox box = Field<NotesPanel>(dialog, "titleBar").Controls.OfType<TextBox>().Single();
      Assert.Equal("old", box.Text);
      box.Text = "new";
      Assert.Equal("new", dialog.GetTitle());
    }
  }
}
