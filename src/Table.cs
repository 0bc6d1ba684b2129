using System.Collections.Generic;
using System.Drawing;

/// <summary>
/// Layout model TableRenderer draws: rows carry the height and vertical alignment, columns the
/// width and horizontal alignment, and every cell exists from construction.
/// </summary>
internal sealed class Table
{
  private readonly TableRowCollection rows = new TableRowCollection();
  private readonly TableColumnCollection columns = new TableColumnCollection();
  private readonly TableCell[,] cells;
  private float padding;

  internal Table(int rowCount, int columnCount)
  {
    this.cells = new TableCell[rowCount, columnCount];
    for (int i = 0; i < rowCount; i++)
    {
      this.rows.Add(new TableRow());
      for (int j = 0; j < columnCount; j++)
      {
        this.cells[i, j] = new TableCell();
      }
    }
    for (int j = 0; j < columnCount; j++)
    {
      this.columns.Add(new TableColumn());
    }
  }

  /// <summary>
  /// Space between a cell's edge and its text, on every side.
  /// </summary>
  internal float GetPadding()
  {
    return this.padding;
  }

  internal void SetPadding(float value)
  {
    this.padding = value;
  }

  internal TableRowCollection GetRows()
  {
    return this.rows;
  }

  internal TableColumnCollection GetColumns()
  {
    return this.columns;
  }

  internal TableCell GetCell(int row, int column)
  {
    return this.cells[row, column];
  }
}

internal sealed class TableRowCollection : List<TableRow>
{
  internal TableRow GetRow(int index)
  {
    return this[index];
  }
}

internal sealed class TableColumnCollection : List<TableColumn>
{
  internal TableColumn GetColumn(int index)
  {
    return this[index];
  }
}

internal sealed class TableRow
{
  private float height;

  internal float GetHeight()
  {
    return this.height;
  }

  internal void SetHeight(float value)
  {
    this.height = value;
  }

  internal VerticalAlign GetVerticalAlign()
  {
    return VerticalAlign.NotSet;
  }
}

internal sealed class TableColumn
{
  private float width;

  internal float GetWidth()
  {
    return this.width;
  }

  internal void SetWidth(float value)
  {
    this.width = value;
  }

  internal HorizontalAlign GetHorizontalAlign()
  {
    return HorizontalAlign.NotSet;
  }
}

/// <summary>
/// One value of the table; Color.Empty colours mean the renderer's defaults.
/// </summary>
internal sealed class TableCell
{
  private object value;

  internal void SetValue(object value)
  {
    this.value = value;
  }

  /// <summary>
  /// The value as text; null and DBNull give an empty string.
  /// </summary>
  internal string GetText()
  {
    return this.value == null ? string.Empty : this.value.ToString();
  }

  internal Color GetBackColor()
  {
    return Color.Empty;
  }

  internal Color GetForeColor()
  {
    return Color.Empty;
  }
}
