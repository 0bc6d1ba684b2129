/// <summary>
/// Lays out a System.Data.DataTable as a grid and draws it on a Graphics at a given origin.
/// CreateLayout measures each cell's text with the stored Graphics and Font, picking one common row
/// height and one width per column, then fills a Table with those sizes and the cell values.
/// Draw(Table) walks the rows and columns, painting backgrounds, borders and aligned text while
/// advancing x by each column width and y by each row height. The DataSet and DataTable overloads
/// only pick a table and chain into these two. Graphics and Font must be set before either is
/// called.
/// </summary>
internal sealed class TableRenderer
{

	/// <summary>
	/// 揰
	/// </summary>
	private System.Drawing.Graphics graphics;
	/// <summary>
	/// t@Cx
	/// </summary>
	private System.Drawing.Font font;
	/// <summary>
	/// i経 (*_*)
	/// </summary>
	private float originY;
	/// <summary>
	/// ㉺̈ (*_*)
	/// </summary>
	private float originX;
	/// <summary>
	/// l (*_*)
	/// </summary>
	private System.Drawing.Color fillColor;
	/// <summary>
	/// g[F (*_*)
	/// </summary>
	private System.Drawing.Color borderColor;
	/// <summary>
	/// dł܂Ԃ(*_*)
	/// </summary>
	private bool showAllBorders;
	/// <summary>
	/// An empty color means a default in Draw: a black border pen, and for each cell a white
	/// background and black text. Borders start in the all-borders mode.
	/// </summary>
	public TableRenderer()
	{
		this.fillColor = System.Drawing.Color.Empty;
		this.borderColor = System.Drawing.Color.Empty;
		this.showAllBorders = true;
	}

	/// <summary>
	/// 揰̎擾/面 ̐̐ݒ
	/// </summary>
	public System.Drawing.Graphics GetGraphics()
	{
		return this.graphics;
	}
	public void SetGraphics(System.Drawing.Graphics value)
	{
		this.graphics = value;
	}

	public System.Drawing.Font GetFont()
	{
		return this.font;
	}

	public void SetFont(System.Drawing.Font value)
	{
		this.font = value;
	}

	public float GetOriginY()
	{
		return this.originY;
	}

	/// <summary>
	/// This is the top edge of the first row; every Draw call starts here.
	/// </summary>
	public void SetOriginY(float value)
	{
		this.originY = value;
	}

	public float GetOriginX()
	{
		return this.originX;
	}

	/// <summary>
	/// Every row starts again at this x.
	/// </summary>
	public void SetOriginX(float value)
	{
		this.originX = value;
	}

	public System.Drawing.Color GetFillColor()
	{
		return this.fillColor;
	}

	/// <summary>
	/// Sets the bottom color of the first row's vertical gradient, which starts from white at the
	/// top.
	/// </summary>
	public void SetFillColor(System.Drawing.Color value)
	{
		this.fillColor = value;
	}

	public System.Drawing.Color GetBorderColor()
	{
		return this.borderColor;
	}

	public void SetBorderColor(System.Drawing.Color value)
	{
		this.borderColor = value;
	}

	public bool GetShowAllBorders()
	{
		return this.showAllBorders;
	}

	/// <summary>
	/// When false, horizontal lines are drawn only around the first row and under the last row.
	/// </summary>
	public void SetShowAllBorders(bool value)
	{
		this.showAllBorders = value;
	}

	/// <summary>
	/// 
	/// </summary>
	/// Pe[uƂȂe[u
	public void Draw(System.Data.DataSet dataSet)
	{
		// Uses the first table of the set with no padding.
		this.Draw(dataSet.Tables[0]);
	}

	/// <summary>
	/// f[^cur f[s
	/// </summary>
	/// Pe[uƂȂe[u
	/// 󔒗
	public void Draw(System.Data.DataSet dataSet, float padding)
	{
		this.Draw(dataSet.Tables[0], padding);
	}

	/// <summary>
	/// ĎgȒ`B
	/// </summary>
	/// f[^cur f[s
	/// Pe[uƂȂe[u
	public void Draw(System.Data.DataSet dataSet, string tableName)
	{
		// Looks the table up by name in the set.
		this.Draw(dataSet.Tables[tableName]);
	}

	/// <summary>
	/// ĎgȒ`B
	/// </summary>
	/// f[^cur f[s
	/// Pe[uƂȂe[u
	/// 󔒗
	public void Draw(System.Data.DataSet dataSet, string tableName, float padding)
	{
		this.Draw(dataSet.Tables[tableName], padding);
	}

	/// <summary>
	/// 
	/// </summary>
	/// f[^cur f[s
	public void Draw(System.Data.DataTable dataTable)
	{
		// With no padding, text touches the cell borders.
		this.Draw(dataTable, 0f);
	}

	/// <summary>
	/// f[^cur f[s
	/// </summary>
	/// f[^cur f[s
	/// 󔒗
	public void Draw(System.Data.DataTable dataTable, float padding)
	{
		// A fresh layout is measured on every call, so changes in the DataTable show up without
		// any caching.
		Table table = this.CreateLayout(dataTable, padding);
		this.Draw(table);
	}

	/// <summary>
	/// 
	/// </summary>
	/// f[^cur f[s
	/// my (*_*) mx+(n*F)
	/// my+F+my mx+(n*+l)
	public void Draw(Table table)
	{
		// Padding comes from the Table, so drawing insets the text by the same amount the layout
		// added.
		float padding = table.GetPadding();
		float y = this.originY;
		float x = this.originX;
		// The stock black pen is shared and is not disposed. A pen is created, and disposed at the
		// end, only when a border color is set.
		System.Drawing.Pen pen = System.Drawing.Pens.Black;
		if (System.Drawing.Color.Empty != this.borderColor)
		{
			pen = new System.Drawing.Pen(this.borderColor);
		}

		// sf[^
		for (int rowIndex = 0; rowIndex < table.GetRows().Count; rowIndex++)
		{
			TableRow row = table.GetRows().GetRow(rowIndex);
			x = this.originX;

			float rowHeight = row.GetHeight();
			// Vertical alignment is set per row and horizontal alignment per column. A value
			// matched by neither switch keeps StringFormat's default of Near.
			VerticalAlign verticalAlign = row.GetVerticalAlign();

			// f[^
			for (int columnIndex = 0; columnIndex < table.GetColumns().Count; columnIndex++)
			{
				TableColumn column = table.GetColumns().GetColumn(columnIndex);
				float columnWidth = column.GetWidth();

				TableCell cell = table.GetCell(rowIndex, columnIndex);
				string text = cell.GetText();
				System.Drawing.Brush backBrush = System.Drawing.Brushes.White;
				if (System.Drawing.Color.Empty != cell.GetBackColor())
				{
					backBrush = new System.Drawing.SolidBrush(cell.GetBackColor());
				}
				System.Drawing.Brush foreBrush = System.Drawing.Brushes.Black;
				if (System.Drawing.Color.Empty != cell.GetForeColor())
				{
					foreBrush = new System.Drawing.SolidBrush(cell.GetForeColor());
				}

				HorizontalAlign horizontalAlign = column.GetHorizontalAlign();

				System.Drawing.StringFormat format = new System.Drawing.StringFormat();

				// Drawing.StringFormat:񂹁B擪W
				switch (verticalAlign)
				{
					case VerticalAlign.Top:
						format.LineAlignment = System.Drawing.StringAlignment.Near;
						break;
					case VerticalAlign.Middle:
						format.LineAlignment = System.Drawing.StringAlignment.Center;
						break;
					case VerticalAlign.Bottom:
						format.LineAlignment = System.Drawing.StringAlignment.Far;
						break;
				}

				// Drawing.StringFormat:񂹁B
				switch (horizontalAlign)
				{
					case HorizontalAlign.Left:
						format.Alignment = System.Drawing.StringAlignment.Near;
						break;
					case HorizontalAlign.Center:
						format.Alignment = System.Drawing.StringAlignment.Center;
						break;
					case HorizontalAlign.Right:
						format.Alignment = System.Drawing.StringAlignment.Far;
						break;
				}

				// The first row gets a vertical gradient from white to fillColor. Other rows are
				// filled with the cell's back color, or white when none is set.
				if (0 == rowIndex)
				{
					// 擪
					System.Drawing.RectangleF headerRect = new System.Drawing.RectangleF(x, y, columnWidth, rowHeight);
					System.Drawing.Drawing2D.LinearGradientBrush headerBrush = new System.Drawing.Drawing2D.LinearGradientBrush(
						headerRect, System.Drawing.Color.White, this.fillColor, System.Drawing.Drawing2D.LinearGradientMode.Vertical);

					this.graphics.FillRectangle(headerBrush, headerRect);
					headerBrush.Dispose();
				}
				else
				{
					// ʂ擪
					this.graphics.FillRectangle(backBrush, x, y, columnWidth, rowHeight);
				}

				float right = x + columnWidth;
				float bottom = y + rowHeight;
				bool drawTop = true;
				bool drawBottom = true;
				bool drawLeft = true;
				bool drawRight = true;

				// The first row always draws its top and bottom lines, and the last row its
				// bottom. Middle rows draw a bottom line only when showAllBorders is true, so with
				// it false and 4 rows, the lines fall on top of row 0, under row 0 and under row
				// 3.
				if (!this.showAllBorders)
				{
					// Zȏꍇ
					if (0 == rowIndex)
					{
						drawTop = true;
						drawBottom = true;
					}
					else if ((table.GetRows().Count - 1) == rowIndex)
					{
						drawTop = false;
						drawBottom = true;
					}
					else
					{
						drawTop = false;
						drawBottom = false;
					}
				}
				else
				{
					// Zȏꍇ
					if (0 == rowIndex)
					{
						drawTop = true;
						drawBottom = true;
					}
					else if ((table.GetRows().Count - 1) == rowIndex)
					{
						drawTop = false;
						drawBottom = true;
					}
					else
					{
						drawTop = false;
						drawBottom = true;
					}
				}

				// Column 0 draws both vertical sides, and every other column draws only its right
				// side, since its left edge is the previous column's right edge.
				if (0 == columnIndex)
				{
					drawLeft = true;
					drawRight = true;
				}
				else if ((table.GetColumns().Count - 1) == columnIndex)
				{
					drawLeft = false;
					drawRight = true;
				}
				else
				{
					drawLeft = false;
					drawRight = true;
				}

				if (drawLeft)
				{
					this.graphics.DrawLine(pen, x, y, x, bottom);
				}
				if (drawTop)
				{
					this.graphics.DrawLine(pen, x, y, right, y);
				}
				if (drawRight)
				{
					this.graphics.DrawLine(pen, right, y, right, bottom);
				}
				if (drawBottom)
				{
					this.graphics.DrawLine(pen, x, bottom, right, bottom);
				}

				// Text is inset by the padding on each side. For example, a cell at x 10, y 0 that
				// is 59 wide and 18 high, with padding 2, draws into a 55 by 14 rectangle at 12,
				// 2.
				System.Drawing.RectangleF textRect = new System.Drawing.RectangleF(
					x + padding, y + padding, columnWidth - padding * 2, rowHeight - padding * 2);

				this.graphics.DrawString(text, this.font, foreBrush, textRect, format);
				format.Dispose();
				// Only the brushes made for this cell are freed; the stock ones are shared.
				if (System.Drawing.Color.Empty != cell.GetBackColor())
				{
					backBrush.Dispose();
				}
				if (System.Drawing.Color.Empty != cell.GetForeColor())
				{
					foreBrush.Dispose();
				}

				// Moves to the next column. After the row ends, x resets to originX and y moves
				// down by the row height.
				x += columnWidth;
			}

			y += rowHeight;
		}
		if (System.Drawing.Color.Empty != this.borderColor)
		{
			pen.Dispose();
		}
	}

	/// <summary>
	/// f[^cǡB
	/// </summary>
	/// f[^cur f[s
	public Table CreateLayout(System.Data.DataTable dataTable)
	{
		return this.CreateLayout(dataTable, 0f);
	}

	/// <summary>
	/// f[^cǡB
	/// </summary>
	/// f[^cur f[s
	/// 󔒗
	public Table CreateLayout(System.Data.DataTable dataTable, float padding)
	{
		// Works in two passes. The first measures every cell to find the widest text in each
		// column and the tallest text overall; the second writes those sizes and the cell values
		// into the Table.
		System.Data.DataTable source = dataTable;
		Table table = new Table(source.Rows.Count, source.Columns.Count);
		table.SetPadding(padding);

		// With no rows, the height stays 0 and every column width stays 0.
		float rowHeight = 0f;
		float[] columnWidths = new float[source.Columns.Count];

		// 񕝂߂B
		for (int i = 0; i < source.Rows.Count; i++)
		{
			System.Data.DataRow dataRow = source.Rows[i];
			for (int j = 0; j < source.Columns.Count; j++)
			{
				System.Data.DataColumn dataColumn = source.Columns[j];
				string text = dataRow[dataColumn].ToString();

				System.Drawing.SizeF size = this.graphics.MeasureString(text, this.font);

				// Padding counts twice, once per side. With padding 2, texts in column 0 measuring
				// 40 and 55 wide give that column a width of 59, and heights of 12 and 14 give
				// every row a height of 18.
				float height = size.Height + padding * 2f;
				if (rowHeight < height)
				{
					rowHeight = height;
				}
				float width = size.Width + padding * 2f;
				if (columnWidths[j] < width)
				{
					columnWidths[j] = width;
				}
			}
		}

		// s߂B
		for (int i = 0; i < source.Rows.Count; i++)
		{
			System.Data.DataRow dataRow = source.Rows[i];
			TableRow row = table.GetRows().GetRow(i);
			// All rows share one height: the tallest measured cell in the whole table.
			row.SetHeight(rowHeight);

			for (int j = 0; j < source.Columns.Count; j++)
			{
				System.Data.DataColumn dataColumn = source.Columns[j];
				TableColumn column = table.GetColumns().GetColumn(j);
				// The column width is set again for each row, but the value is the same every
				// time.
				column.SetWidth(columnWidths[j]);

				TableCell cell = table.GetCell(i, j);
				// Stores the raw cell object; Draw later reads the cell's text.
				cell.SetValue(dataRow[dataColumn]);
			}
		}

		return table;
	}
}
