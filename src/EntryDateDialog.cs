using System;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Asks for an entry's name and date. Year, month and day are separate boxes and each may be left
/// empty. OK is refused, with the focus put on the field at fault, while the name is empty or a
/// part is not a number or names no real date (month 13, 30 February); a day with no year is
/// checked against a leap year.
/// </summary>
internal sealed class EntryDateDialog : DialogForm
{
  private readonly TextBox nameBox = new TextBox();
  private readonly TextBox yearBox = new TextBox();
  private readonly TextBox monthBox = new TextBox();
  private readonly TextBox dayBox = new TextBox();

  public EntryDateDialog()
  {
    // The labels take the texts of the list's column headers and the date separator.
    this.AddLabel(ResourceStrings.cld(1387454334), 8, 8, 264);
    this.Place(this.nameBox, 8, 28, 264);
    this.AddLabel(ResourceStrings.cld(1387454307), 8, 56, 264);
    this.Place(this.yearBox, 8, 76, 56);
    this.AddLabel(ResourceStrings.cld(1387435621), 66, 76, 12);
    this.Place(this.monthBox, 80, 76, 36);
    this.AddLabel(ResourceStrings.cld(1387435621), 118, 76, 12);
    this.Place(this.dayBox, 132, 76, 36);
    this.ClientSize = new Size(280, 148);
  }

  /// <summary>Presets the date parts; null leaves a box empty.</summary>
  internal void SetDate(int? year, int? month, int? day)
  {
    this.yearBox.Text = year.HasValue ? year.Value.ToString() : string.Empty;
    this.monthBox.Text = month.HasValue ? month.Value.ToString() : string.Empty;
    this.dayBox.Text = day.HasValue ? day.Value.ToString() : string.Empty;
  }

  /// <summary>Presets the name.</summary>
  internal void SetName(string name)
  {
    this.nameBox.Text = name;
  }

  /// <summary>The name.</summary>
  internal string GetName()
  {
    return this.nameBox.Text;
  }

  /// <summary>The year, or null when empty.</summary>
  internal int? GetYear()
  {
    return Part(this.yearBox);
  }

  /// <summary>The month, or null when empty.</summary>
  internal int? GetMonth()
  {
    return Part(this.monthBox);
  }

  /// <summary>The day, or null when empty.</summary>
  internal int? GetDay()
  {
    return Part(this.dayBox);
  }

  protected override bool Validate()
  {
    Control wrong = this.FindWrongField();
    if (wrong != null)
    {
      wrong.Focus();
    }
    return wrong == null;
  }

  /// <summary>The first field that keeps OK from closing, or null.</summary>
  private Control FindWrongField()
  {
    if (this.nameBox.Text.Trim().Length == 0)
    {
      return this.nameBox;
    }
    int value;
    foreach (TextBox box in new TextBox[] { this.yearBox, this.monthBox, this.dayBox })
    {
      if (box.Text.Trim().Length != 0 && !int.TryParse(box.Text.Trim(), out value))
      {
        return box;
      }
    }
    int? year = this.GetYear();
    int? month = this.GetMonth();
    int? day = this.GetDay();
    if (year.HasValue && (year.Value < 1 || 9999 < year.Value))
    {
      return this.yearBox;
    }
    if (month.HasValue && (month.Value < 1 || 12 < month.Value))
    {
      return this.monthBox;
    }
    int lastDay = month.HasValue ? DateTime.DaysInMonth(year ?? 2000, month.Value) : 31;
    if (day.HasValue && (day.Value < 1 || lastDay < day.Value))
    {
      return this.dayBox;
    }
    return null;
  }

  private static int? Part(TextBox box)
  {
    int value;
    if (int.TryParse(box.Text.Trim(), out value))
    {
      return value;
    }
    return null;
  }

  private void AddLabel(string text, int x, int y, int width)
  {
    Label label = new Label();
    label.Text = text;
    label.TextAlign = ContentAlignment.MiddleLeft;
    label.SetBounds(x, y, width, 20);
    this.Controls.Add(label);
  }

  private void Place(TextBox box, int x, int y, int width)
  {
    box.SetBounds(x, y, width, 20);
    this.Controls.Add(box);
  }
}
