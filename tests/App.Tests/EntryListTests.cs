/*
 * Reaches private fields and methods by reflection and answers modal dialogs; EditorTests uses
 * WithDialog as well. Each list test puts a DatedEntryListControl on a shown host form, loads the
 * default tag table with SetEntries, and calls the toolbar handlers directly. WithDialog blocks
 * inside those calls until its steps have answered each dialog they open. The Collection attribute
 * keeps these tests from running in parallel with others in the same collection.
 */
using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

/// <summary>
/// The dated-entry list, the item editor and the preferences dialog, driven through their own
/// handlers. Modal dialogs are answered from a timer that runs inside their message loop.
/// </summary>
[Collection("WinForms")]
public class EntryListTests
{
  /// <summary>
  /// Walks from the runtime type up through its base types, because GetField does not return
  /// private fields declared on a base class; the nearest match wins.
  /// </summary>
  internal static T Field<T>(object target, string name)
  {
    for (Type t = target.GetType(); t != null; t = t.BaseType)
    {
      FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
      if (f != null)
      {
        return (T)f.GetValue(target);
      }
    }
    throw new MissingFieldException(name);
  }

  /// <summary>
  /// DeclaredOnly makes each level return only its own method, so the most derived declaration is
  /// found first. Several overloads on one level make GetMethod throw AmbiguousMatchException, and
  /// exceptions from the method arrive wrapped in TargetInvocationException.
  /// </summary>
  internal static object Call(object target, string name, params object[] args)
  {
    for (Type t = target.GetType(); t != null; t = t.BaseType)
    {
      MethodInfo m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
      if (m != null)
      {
        return m.Invoke(target, args);
      }
    }
    throw new MissingMethodException(name);
  }

  /// <summary>
  /// Runs open(); each tick hands the open modal dialog to the next step. A dialog beyond the
  /// steps (an error box) is closed and fails the test instead of blocking it.
  /// </summary>
  internal static void WithDialog(Action open, params Action<Form>[] steps)
  {
    // Shared with the tick handler and read again after the timer is disposed.
    int step = 0;
    Exception failure = null;
    // A Windows Forms timer ticks through the message loop, which a modal dialog keeps running, so
    // the handler fires while open() is still blocked in ShowDialog.
    using (Timer timer = new Timer())
    {
      timer.Interval = 100;
      timer.Tick += delegate {
        // The last modal form in OpenForms is the one opened most recently; forms that need Invoke
        // belong to another thread and are skipped.
        Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && !f.InvokeRequired);
        if (dialog == null)
        {
          return;
        }
        try
        {
          // One step per tick and per dialog. A step ends its dialog by setting DialogResult or
          // clicking OK, so the handler returns without closing it, and the next dialog goes to
          // the next step.
          if (step < steps.Length && failure == null)
          {
            steps[step++](dialog);
            return;
          }
          // A dialog past the last step, or any dialog after a failure, is recorded and then
          // closed so open() can return.
          failure = failure ?? new Exception("unexpected dialog " + dialog.GetType().Name);
        }
        catch (Exception ex)
        {
          failure = ex;
        }
        // Closing ends the modal loop; a dialog whose step threw is closed here too.
        dialog.Close();
      };
      timer.Start();
      open();
    }
    // Every step must have been used: two steps with only one dialog shown leave step at 1 and
    // fail.
    Assert.True(step == steps.Length && failure == null, "dialog steps: " + step + " " + failure);
  }

  /// <summary>
  /// Fills text boxes in their Controls order; fewer texts leave the remaining boxes as they were,
  /// and more texts than boxes throw.
  /// </summary>
  internal static void Fill(Form dialog, params string[] texts)
  {
    TextBox[] boxes = dialog.Controls.OfType<TextBox>().ToArray();
    for (int i = 0; i < texts.Length; i++)
    {
      boxes[i].Text = texts[i];
    }
  }

  /// <summary>
  /// Clicks the accept button; whether the dialog closes is its own decision, as the date-dialog
  /// test shows.
  /// </summary>
  internal static void ClickOk(Form dialog)
  {
    ((Button)dialog.AcceptButton).PerformClick();
  }

  /// <summary>
  /// Expected texts use the same ResourceStrings formats as the checked columns, so they match
  /// whatever text those ids give.
  /// </summary>
  private static string Year(int y) { return y.ToString(ResourceStrings.cld(1387435523)); }
  private static string Day(int d) { return d.ToString(ResourceStrings.cld(1387435528)); }

  /// <summary>
  /// Adds, edits and deletes an entry through the toolbar handlers, checking the table row and the
  /// list item after each step. The new entry gets code "1"; the edit empties the year, stored as
  /// an empty string, sets the third field to 3 and keeps the same row object.
  /// </summary>
  [Fact]
  public void EntryIsAddedEditedAndDeletedInTheTable()
  {
    Timer timer;
    DataTable tags = ColumnNames.CreateDefaults().Tables[AppInfo.TagTableName];
    using (Form host = new Form())
    {
      DatedEntryListControl list = new DatedEntryListControl();
      host.Controls.Add(list);
      host.Show();
      list.SetEntries(tags);
      EntryListView view = Field<EntryListView>(list, "lV");
      // Held outside the using block so its state can still be read after the host form is
      // disposed.
      timer = Field<Timer>(list, "gTimer");

      WithDialog(() => Call(list, "Action_sbNEW_Click", null, EventArgs.Empty),
        d => { Fill(d, "alpha", "2026", "2", "28"); ClickOk(d); });
      Assert.Single(tags.Rows);
      DataRow row = tags.Rows[0];
      Assert.Equal("alpha", row[ColumnNames.Name]);
      Assert.Equal("1", row[ColumnNames.Code]);
      Assert.Equal(Year(2026), row[ResourceStrings.cld(1387454261)]);
      Assert.Equal(Day(28), row[ResourceStrings.cld(1387440516)]);
      Assert.Equal("alpha", view.Items[0].Text);

      view.Items[0].Selected = true;
      WithDialog(() => Call(list, "Action_sbUPDATE_Click", null, EventArgs.Empty),
        d => { Assert.Equal("alpha", d.Controls.OfType<TextBox>().First().Text); Fill(d, "beta", "", "3", ""); ClickOk(d); });
      Assert.Same(row, tags.Rows[0]);
      Assert.Equal("beta", row[ColumnNames.Name]);
      Assert.Equal(string.Empty, row[ResourceStrings.cld(1387454261)]);
      Assert.Equal(Day(3), row[ResourceStrings.cld(1387454266)]);
      Assert.Equal("beta", view.Items[0].Text);

      view.Items[0].Selected = true;
      WithDialog(() => Call(list, "Action_sbDELETE_Click", null, EventArgs.Empty),
        d => d.DialogResult = DialogResult.OK);
      Assert.Empty(tags.Rows);
      Assert.Empty(view.Items);
      // The timer still runs while the host is open; once the using block disposes the host, it
      // must be stopped.
      Assert.True(timer.Enabled);
    }
    // Closing the form stops the recolouring timer.
    Assert.False(timer.Enabled);
  }

  /// <summary>
  /// The row is removed from the table while the list still shows it, so update answers one dialog
  /// and delete two, its confirmation and then an error. New on a control with no table goes
  /// through the entry dialog and then one more dialog. Each extra dialog is closed with OK.
  /// </summary>
  [Fact]
  public void ToolbarCommandsReportTheirErrors()
  {
    DataTable tags = ColumnNames.CreateDefaults().Tables[AppInfo.TagTableName];
    tags.Rows.Add("1", "alpha", "", "", "", "");
    Action<Form> close = d => d.DialogResult = DialogResult.OK;
    using (Form host = new Form())
    {
      DatedEntryListControl list = new DatedEntryListControl();
      host.Controls.Add(list);
      host.Show();
      list.SetEntries(tags);
      Field<EntryListView>(list, "lV").Items[0].Selected = true;
      // The row leaves the table behind the list's back; the recolouring timer is held so that
      // only the commands meet it.
      Field<Timer>(list, "gTimer").Stop();
      tags.Rows.Clear();
      WithDialog(() => Call(list, "Action_sbUPDATE_Click", null, EventArgs.Empty), close);
      WithDialog(() => Call(list, "Action_sbDELETE_Click", null, EventArgs.Empty), close, close);
      // No table has been set.
      WithDialog(() => Call(new DatedEntryListControl(), "Action_sbNEW_Click", null, EventArgs.Empty), d => { Fill(d, "beta"); ClickOk(d); }, close);
    }
  }

  /// <summary>
  /// Cancel on the new-entry dialog adds nothing, and a cancelled confirmation makes
  /// DeleteSelectedEntry return false and keeps key "1" selected. The Delete key, sent through the
  /// view's OnKeyDown, then deletes after OK.
  /// </summary>
  [Fact]
  public void CancelledNewOrDeleteLeavesTheTableAndTheDeleteKeyDeletes()
  {
    DataTable tags = ColumnNames.CreateDefaults().Tables[AppInfo.TagTableName];
    tags.Rows.Add("1", "alpha", "", "", "", "");
    using (Form host = new Form())
    {
      DatedEntryListControl list = new DatedEntryListControl();
      host.Controls.Add(list);
      host.Show();
      list.SetEntries(tags);
      WithDialog(() => Call(list, "Action_sbNEW_Click", null, EventArgs.Empty),
        d => { Fill(d, "gamma"); d.DialogResult = DialogResult.Cancel; });
      Field<EntryListView>(list, "lV").Items[0].Selected = true;
      WithDialog(() => Assert.False(list.DeleteSelectedEntry()), d => d.DialogResult = DialogResult.Cancel);
      Assert.Single(tags.Rows);
      Assert.Equal("1", list.GetSelectedKey());
      // The Delete key asks for the same confirmed delete.
      WithDialog(() => Call(Field<EntryListView>(list, "lV"), "OnKeyDown", new KeyEventArgs(Keys.Delete)), d => d.DialogResult = DialogResult.OK);
      Assert.Empty(tags.Rows);
    }
  }

  /// <summary>
  /// Shown modeless, so ClickOk returns at once and DialogResult can be read. Each wrong set leaves
  /// it at None: a name of one space, 29 February 2025, 31 April with no year, month 13, and a year
  /// of x.
  /// </summary>
  [Fact]
  public void DateDialogRefusesAnEmptyNameAndImpossibleDates()
  {
    using (EntryDateDialog dialog = new EntryDateDialog())
    {
      dialog.Show();
      foreach (string[] wrong in new[] {
        new[] { " ", "2026", "1", "1" }, new[] { "a", "2025", "2", "29" }, new[] { "a", "", "4", "31" },
        new[] { "a", "2026", "13", "" }, new[] { "a", "x", "", "" } })
      {
        Fill(dialog, wrong);
        ClickOk(dialog);
        Assert.Equal(DialogResult.None, dialog.DialogResult);
      }
      // With the year left empty, 29 February is accepted; GetYear then gives null and GetDay
      // gives 29.
      Fill(dialog, "a", "", "2", "29");
      ClickOk(dialog);
      Assert.Equal(DialogResult.OK, dialog.DialogResult);
      Assert.Null(dialog.GetYear());
      Assert.Equal(29, dialog.GetDay());
    }
  }
}
