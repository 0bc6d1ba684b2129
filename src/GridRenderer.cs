/*
 * Lays text out on fixed 20-by-20 character grids and writes table rows out as HTML pages.
 * SplitTextIntoBatches and SplitTextIntoBatchesByLine wrap text into lines of at most charsPerLine
 * characters and group those lines into StringBuffer pages of linesPerPage slots inside a
 * BufferHolder. Each Compute method returns the inner rectangle of every cell. The matching Draw
 * method repeats the same arithmetic to paint the ruled grid, then places one page's characters
 * into the rectangles it is given, so a Draw call needs the cells array from the Compute method
 * called with the same bounds, margins and gap. The mirrored variants index cells so that each
 * line runs down one column, starting at the rightmost. WriteReportFiles turns DataTable rows into
 * pages with BuildHtmlPage and, in its default mode, also writes index, listing and frame pages
 * that link to them.
 */
using System;
using System.Collections.Specialized;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;

/// <summary>
/// Has no fields and keeps no state between calls; every method besides the empty constructor is
/// static.
/// </summary>
internal sealed class GridRenderer {
    public GridRenderer() {
    }

    internal static BufferHolder SplitTextIntoBatches(string text, int linesPerPage, int charsPerLine) {
        BufferHolder result = new BufferHolder();
        // Three character sets, read once per call. notAtLineStart holds characters that may not
        // begin a line. notAtLineEnd holds characters that may not end a line. hangable is
        // consulted only for a following character already found in notAtLineStart, and decides
        // whether that character may stay on the current line past its last column.
        string notAtLineStart = ResourceStrings.cld(1387443609);
        string notAtLineEnd = ResourceStrings.cld(1387443562);
        string hangable = ResourceStrings.cld(1387443509);
        // Zero-based index of the last column; the break rules are checked only when the current
        // character falls here. With charsPerLine 20 this is column 19.
        int lastColumn = charsPerLine - 1;
        if (text.Length == 0) {
            return result;
        }
        char newLine = '\n';
        string newLineText = newLine.ToString();
        string substitute = ResourceStrings.cld(1387431264);
        string normalized = text;
        // Two sequences are folded into the single newline character and a third is replaced by
        // substitute, so the loop below only has to split on one character.
        normalized = normalized.Replace(ResourceStrings.cld(1387433575), newLineText);
        normalized = normalized.Replace(ResourceStrings.cld(1387430820), newLineText);
        normalized = normalized.Replace(ResourceStrings.cld(1387430844), substitute);
        // Trailing newlines are trimmed first, then TrimEnd with an empty array trims trailing
        // white space, so the last page does not end in blank lines.
        normalized = normalized.TrimEnd(new char[] { newLine });
        normalized = normalized.TrimEnd(new char[0]);
        char[] chars = normalized.ToCharArray();
        StringCollection lines = new StringCollection();
        int column = 0;
        StringBuilder line = new StringBuilder();
        for (int i = 0; i < chars.Length; i++) {
            string current = chars[i].ToString();
            // A newline closes the current line even when it is empty and resets the column.
            // Consecutive newlines therefore produce empty strings in lines.
            if (newLineText == current) {
                lines.Add(line.ToString());
                line.Clear();
                column = 0;
            } else {
                string next = string.Empty;
                // Break modes: 0 appends the character normally; 1 moves the current character to
                // the next line; 2 keeps the following character on this line as well; 3 closes
                // this line early so the following character does not begin the next one.
                int breakMode = 0;
                if (lastColumn == column) {
                    int endIndex = notAtLineEnd.IndexOf(current, StringComparison.Ordinal);
                    if (0 <= endIndex) {
                        breakMode = 1;
                    } else if (i < chars.Length - 1) {
                        next = chars[i + 1].ToString();
                        int startIndex = notAtLineStart.IndexOf(next, StringComparison.Ordinal);
                        if (0 <= startIndex) {
                            // A following character that may not start a line is checked again
                            // against hangable: if found, it stays on this line (mode 2);
                            // otherwise the break moves back by one character (mode 3).
                            startIndex = hangable.IndexOf(next, StringComparison.Ordinal);
                            if (0 <= startIndex) {
                                breakMode = 2;
                            } else {
                                breakMode = 3;
                            }
                        }
                    }
                }
                switch (breakMode) {
                case 0:
                    line.Append(current);
                    break;
                case 1:
                    lines.Add(line.ToString());
                    line.Clear();
                    column = 0;
                    // Steps back so the same character is read again as the first character of the
                    // new line. The character in notAtLineEnd is moved to the next line rather
                    // than left at the end of this one. The column count skips it until then.
                    i--;
                    continue;
                // The current and the following character both go onto this line, and i skips past
                // the following one. The column then advances only once, reaches charsPerLine and
                // closes the line, so with charsPerLine 20 this line holds 21 characters.
                case 2:
                    line.Append(current);
                    line.Append(next);
                    i++;
                    break;
                case 3:
                    lines.Add(line.ToString());
                    line.Clear();
                    column = 0;
                    // Steps back so the current character starts the next line, followed by the
                    // character from notAtLineStart that may not begin a line. This line is closed
                    // one character short; the column count skips the character until it is read
                    // again.
                    i--;
                    continue;
                }
                // Counts the character just appended. With charsPerLine 20, the character at
                // column 19 brings the count to 20 and closes the line.
                column++;
                if (charsPerLine <= column) {
                    lines.Add(line.ToString());
                    line.Clear();
                    column = 0;
                }
            }
        }
        // A final partial line is kept only if it has characters. A line already closed at full
        // width is not added a second time.
        if (0 < column) {
            lines.Add(line.ToString());
            line.Clear();
            column = 0;
        }
        int lineCount = lines.Count;
        if (0 < lineCount) {
            // Number of full pages is the floor of lineCount / linesPerPage, and the modulo gives
            // the lines left over. For 23 lines at 10 per page that is 2 full pages and a
            // remainder of 3. linesPerPage must be above zero, because both expressions divide by
            // it.
            int fullPages = Convert.ToInt32(decimal.Floor(Convert.ToDecimal(lineCount) / Convert.ToDecimal(linesPerPage)));
            int remainder = lineCount % linesPerPage;
            for (int page = 0; page < fullPages; page++) {
                StringBuffer buffer = new StringBuffer();
                // Every page, including the last partial one, is sized to linesPerPage slots.
                buffer.SetSize(linesPerPage);
                int first = linesPerPage * page;
                int last = (page + 1) * linesPerPage - 1;
                int slot = 0;
                for (int n = first; n <= last; n++) {
                    buffer.GetItems()[slot] = lines[n];
                    slot++;
                }
                result.GetList().Add(buffer);
            }
            if (0 < remainder) {
                StringBuffer rest = new StringBuffer();
                rest.SetSize(linesPerPage);
                // The leftover lines are the last remainder entries of lines. With 23 lines and a
                // remainder of 3, first is 20 and last is 22. They fill slots 0–2, and the
                // remaining slots keep whatever SetSize put there.
                int last = lineCount - 1;
                int first = last - (remainder - 1);
                if (first < 0) {
                    first = 0;
                }
                int slot = 0;
                for (int n = first; n <= last; n++) {
                    rest.GetItems()[slot] = lines[n];
                    slot++;
                }
                result.GetList().Add(rest);
            }
        }
        return result;
    }

    /// <summary>
    /// Builds the same pages as SplitTextIntoBatches but wraps purely by count: every charsPerLine
    /// characters close a line, with no break rules. Empty text returns an empty holder.
    /// </summary>
    internal static BufferHolder SplitTextIntoBatchesByLine(string text, int linesPerPage, int charsPerLine) {
        BufferHolder result = new BufferHolder();
        if (text.Length == 0) {
            return result;
        }
        char newLine = '\n';
        string newLineText = newLine.ToString();
        string substitute = ResourceStrings.cld(1387431264);
        string normalized = text;
        // Same line-ending folding, substitution and trailing trim as in SplitTextIntoBatches, so
        // both methods split identical input into the same newline-separated lines.
        normalized = normalized.Replace(ResourceStrings.cld(1387433575), newLineText);
        normalized = normalized.Replace(ResourceStrings.cld(1387430820), newLineText);
        normalized = normalized.Replace(ResourceStrings.cld(1387430844), substitute);
        normalized = normalized.TrimEnd(new char[] { newLine });
        normalized = normalized.TrimEnd(new char[0]);
        char[] chars = normalized.ToCharArray();
        StringCollection lines = new StringCollection();
        int column = 0;
        StringBuilder line = new StringBuilder();
        for (int i = 0; i < chars.Length; i++) {
            string current = chars[i].ToString();
            if (newLineText == current) {
                lines.Add(line.ToString());
                line.Clear();
                column = 0;
            } else {
                line.Append(current);
                column++;
                // Example: 45 characters with no newline and charsPerLine 20 give lines of 20 and
                // 20 characters here. The last 5 characters are added by the check after the loop.
                if (charsPerLine <= column) {
                    lines.Add(line.ToString());
                    line.Clear();
                    column = 0;
                }
            }
        }
        if (0 < column) {
            lines.Add(line.ToString());
            line.Clear();
            column = 0;
        }
        int lineCount = lines.Count;
        if (0 < lineCount) {
            // Paging is the same as in SplitTextIntoBatches: floor(lineCount / linesPerPage) full
            // pages, then one partial page for any remainder. linesPerPage must be above zero.
            int fullPages = Convert.ToInt32(decimal.Floor(Convert.ToDecimal(lineCount) / Convert.ToDecimal(linesPerPage)));
            int remainder = lineCount % linesPerPage;
            for (int page = 0; page < fullPages; page++) {
                StringBuffer buffer = new StringBuffer();
                buffer.SetSize(linesPerPage);
                int first = linesPerPage * page;
                int last = (page + 1) * linesPerPage - 1;
                int slot = 0;
                for (int n = first; n <= last; n++) {
                    buffer.GetItems()[slot] = lines[n];
                    slot++;
                }
                result.GetList().Add(buffer);
            }
            if (0 < remainder) {
                StringBuffer rest = new StringBuffer();
                rest.SetSize(linesPerPage);
                int last = lineCount - 1;
                int first = last - (remainder - 1);
                if (first < 0) {
                    first = 0;
                }
                int slot = 0;
                for (int n = first; n <= last; n++) {
                    rest.GetItems()[slot] = lines[n];
                    slot++;
                }
                result.GetList().Add(rest);
            }
        }
        return result;
    }

    /// <summary>
    /// Computes cell rectangles for a grid whose vertical rules are doubled with a gap between
    /// them. The grid is centred in bounds. usableWidth subtracts both margins, one pixel for the
    /// closing rule and one gap for the closing double rule. Example: width 423, margin 10, gap 4
    /// give usableWidth 398, cellWidth 19, gridWidth 385 and left 19.
    /// </summary>
    internal static Rectangle[,] ComputeMirroredCellGrid(Rectangle bounds, int margin, int gap) {
        Rectangle[,] result = new Rectangle[20, 20];
        Rectangle[,] cells = new Rectangle[20, 20];
        int width = bounds.Width;
        int height = bounds.Height;
        int usableWidth = width - (margin * 2 + 1 + gap);
        int usableHeight = height - (margin * 2 + 1);
        int cellWidth = Convert.ToInt32(decimal.Floor(Convert.ToDecimal(usableWidth) / 20m));
        int cellHeight = Convert.ToInt32(decimal.Floor(Convert.ToDecimal(usableHeight) / 20m));
        int gridWidth = cellWidth * 20 + 1 + gap;
        int gridHeight = cellHeight * 20 + 1;
        int spareWidth = width - gridWidth;
        int spareHeight = height - gridHeight;
        // Centring uses the floor of half the spare space, so any odd pixel ends up on the right
        // or bottom side.
        int left = Convert.ToInt32(decimal.Floor(Convert.ToDecimal(spareWidth) / 2m));
        int top = Convert.ToInt32(decimal.Floor(Convert.ToDecimal(spareHeight) / 2m));
        // innerWidth leaves out the rule pixel and the gap. In the example above it is 19-5=14.
        // Column 0 begins after the first double rule at left+1+gap=24, and its rectangle starts
        // at x 25 with width innerWidth-2=12.
        int innerWidth = cellWidth - (1 + gap);
        int innerHeight = cellHeight - 1;
        // Rows start one pixel below the top rule and are innerHeight = cellHeight-1 tall, because
        // the horizontal rules here are single lines.
        int y = top + 1;
        for (int row = 0; row < 20; row++) {
            int x = left + 1 + gap;
            for (int col = 0; col < 20; col++) {
                cells[row, col] = new Rectangle(x + 1, y, innerWidth - 2, innerHeight);
                x += cellWidth;
            }
            y += cellHeight;
        }
        for (int row = 0; row < 20; row++) {
            for (int col = 0; col < 20; col++) {
                result[19 - col, row] = cells[row, col];
            }
        }
        return result;
    }

    /// <summary>
    /// Computes cells for a grid whose horizontal rules are doubled, indexed directly as
    /// cells[line,charIndex]. Example: height 423, margin 10, gap 4 give usableHeight 398,
    /// cellHeight 19, gridHeight 385 and top 19. The first row starts at top+1+gap=24, and its
    /// rectangle sits at y 25 with height innerHeight-1=13. A width of 423 gives cellWidth 20, left
    /// 11 and rectangles 19 wide starting at x 12.
    /// </summary>
    internal static Rectangle[,] ComputeCellGrid(Rectangle bounds, int margin, int gap) {
        Rectangle[,] cells = new Rectangle[20, 20];
        int width = bounds.Width;
        int height = bounds.Height;
        int usableWidth = width - (margin * 2 + 1);
        int usableHeight = height - (margin * 2 + 1 + gap);
        int cellWidth = Convert.ToInt32(decimal.Floor(Convert.ToDecimal(usableWidth) / 20m));
        int cellHeight = Convert.ToInt32(decimal.Floor(Convert.ToDecimal(usableHeight) / 20m));
        int gridWidth = cellWidth * 20 + 1;
        int gridHeight = cellHeight * 20 + 1 + gap;
        int spareWidth = width - gridWidth;
        int spareHeight = height - gridHeight;
        int left = Convert.ToInt32(decimal.Floor(Convert.ToDecimal(spareWidth) / 2m));
        int top = Convert.ToInt32(decimal.Floor(Convert.ToDecimal(spareHeight) / 2m));
        int innerWidth = cellWidth - 1;
        int innerHeight = cellHeight - (1 + gap);
        int y = top + 1 + gap;
        for (int row = 0; row < 20; row++) {
            int x = left + 1;
            for (int col = 0; col < 20; col++) {
                cells[row, col] = new Rectangle(x, y + 1, innerWidth, innerHeight - 1);
                x += cellWidth;
            }
            y += cellHeight;
        }
        return cells;
    }

    /// <summary>
    /// Paints the mirrored grid and one page of text. The layout arithmetic here must match
    /// ComputeMirroredCellGrid, or the characters will not line up with the rules. The whole bounds
    /// area is filled with backColor first. Horizontal rules are single lines; each vertical rule
    /// is a pair of lines with a gap-wide background band between them.
    /// </summary>
    internal static void DrawMirroredCellGrid(Rectangle bounds, Graphics graphics, StringBuffer lines, int margin, int gap, Color backColor, Color lineColor, Font font, Rectangle[,] cells) {
        int width = bounds.Width;
        int height = bounds.Height;
        int usableWidth = width - (margin * 2 + 1 + gap);
        int usableHeight = height - (margin * 2 + 1);
        int cellWidth = Convert.ToInt32(decimal.Floor(Convert.ToDecimal(usableWidth) / 20m));
        int cellHeight = Convert.ToInt32(decimal.Floor(Convert.ToDecimal(usableHeight) / 20m));
        int gridWidth = cellWidth * 20 + 1 + gap;
        int gridHeight = cellHeight * 20 + 1;
        int spareWidth = width - gridWidth;
        int spareHeight = height - gridHeight;
        int left = Convert.ToInt32(decimal.Floor(Convert.ToDecimal(spareWidth) / 2m));
        int top = Convert.ToInt32(decimal.Floor(Convert.ToDecimal(spareHeight) / 2m));
        int right = left + gridWidth;
        using (Brush backBrush = new SolidBrush(backColor)) {
            graphics.FillRectangle(backBrush, bounds);
            using (Pen pen = new Pen(lineColor)) {
                int y = top;
                for (int row = 0; row < 20; row++) {
                    // 20 horizontal rules cellHeight apart, plus the closing one after the loop.
                    // Afterwards y equals top+20*cellHeight, which is also the lower end of every
                    // vertical rule.
                    graphics.DrawLine(pen, left, y, right, y);
                    y += cellHeight;
                }
                graphics.DrawLine(pen, left, y, right, y);
                int x = left;
                for (int col = 0; col < 20; col++) {
                    // Each column starts with a rule at x, then a gap-wide band refilled with
                    // background (inset one pixel at top and bottom), then a second rule at
                    // x+1+gap. Stepping by cellWidth-(1+gap) reaches the next column's first rule,
                    // so the pitch stays cellWidth.
                    graphics.DrawLine(pen, x, top, x, y);
                    x++;
                    graphics.FillRectangle(backBrush, x, top + 1, gap, gridHeight - 2);
                    x += gap;
                    graphics.DrawLine(pen, x, top, x, y);
                    x += cellWidth - (1 + gap);
                }
                // The closing double rule starts at left+20*cellWidth; its second line lands on
                // right, which is left+gridWidth.
                graphics.DrawLine(pen, x, top, x, y);
                x++;
                graphics.FillRectangle(backBrush, x, top + 1, gap, gridHeight - 2);
                x += gap;
                graphics.DrawLine(pen, x, top, x, y);
            }
        }
        // Characters are drawn with a black brush; when lines is null only the empty grid is
        // painted.
        using (Brush textBrush = new SolidBrush(Color.Black)) {
            if (lines != null) {
                StringFormat format = new StringFormat();
                format.Alignment = StringAlignment.Center;
                format.LineAlignment = StringAlignment.Center;
                // DirectionVertical makes each character be laid out vertically within its cell.
                format.FormatFlags = StringFormatFlags.DirectionVertical;
                Font cellFont = font;
                bool fontFitted = false;
                string[] items = lines.GetItems();
                // The slot index in the page is the line and the character index is the position
                // along that line. Null slots are skipped.
                for (int row = 0; row < items.Length; row++) {
                    string lineText = items[row];
                    if (lineText != null) {
                        char[] chars = lineText.ToCharArray();
                        for (int col = 0; col < chars.Length; col++) {
                            string character = chars[col].ToString();
                            bool overflow = false;
                            Rectangle cell = new Rectangle(0, 0, 0, 0);
                            // A character at index 20 or beyond gets a rectangle of the same size
                            // directly below the previous cell. It is flagged as overflow and
                            // drawn with Near alignment.
                            if (col < 20) {
                                cell = cells[row, col];
                            } else {
                                Rectangle previous = cells[row, col - 1];
                                cell = new Rectangle(previous.X, previous.Y + previous.Height, previous.Width, previous.Height);
                                overflow = true;
                            }
                            // The font is fitted once per call, against the rectangle of the first
                            // character drawn, and is then used for every later character. finally
                            // sets fontFitted even when measuring or creating a font throws; in
                            // that case the font reached so far is kept.
                            if (!fontFitted) {
                                try {
                                    Rectangle target = new Rectangle(cell.X, cell.Y, cell.Width, cell.Height);
                                    SizeF size = graphics.MeasureString(ResourceStrings.cld(1387443494), cellFont);
                                    // When the reference string measures larger than the cell in
                                    // either direction, the size drops by 0.5 point at a time. It
                                    // stops as soon as the width or the height measures strictly
                                    // smaller than the cell. Example: 12pt measuring 18x16 in a
                                    // 14x13 cell tries 11.5, 11 and so on, and stops at the first
                                    // size with width below 14 or height below 13.
                                    if (target.Width < size.Width || target.Height < size.Height) {
                                        do {
                                            float smallerSize = cellFont.Size - 0.5f;
                                            cellFont = new Font(cellFont.Name, smallerSize);
                                            size = graphics.MeasureString(ResourceStrings.cld(1387443494), cellFont);
                                            if (size.Width < target.Width) {
                                                break;
                                            }
                                        } while (!(size.Height < target.Height));
                                    } else {
                                        // Otherwise the font grows by 0.5 point at a time while
                                        // the larger size still fits in both directions. The last
                                        // size that fit is kept, so the font ends up as large as
                                        // the cell allows.
                                        while (true) {
                                            float largerSize = cellFont.Size + 0.5f;
                                            Font larger = new Font(cellFont.Name, largerSize);
                                            size = graphics.MeasureString(ResourceStrings.cld(1387443494), larger);
                                            if (target.Width < size.Width || target.Height < size.Height) {
                                                break;
                                            }
                                            cellFont = larger;
                                        }
                                    }
                                } catch {
                                } finally {
                                    fontFitted = true;
                                }
                            }
                            // An overflow rectangle lies outside the grid, so its character is
                            // aligned to the rectangle's leading edge instead of being centred.
                            if (overflow) {
                                StringFormat overflowFormat = new StringFormat();
                                overflowFormat.Alignment = StringAlignment.Near;
                                overflowFormat.LineAlignment = StringAlignment.Center;
                                overflowFormat.FormatFlags = StringFormatFlags.DirectionVertical;
                                graphics.DrawString(character, cellFont, textBrush, cell, overflowFormat);
                            } else {
                                graphics.DrawString(character, cellFont, textBrush, cell, format);
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Paints the horizontal grid and one page of text. The layout arithmetic here must match
    /// ComputeCellGrid. Vertical rules are single lines; each horizontal rule is a pair of lines
    /// with a gap-wide background band between them.
    /// </summary>
    internal static void DrawCellGrid(Rectangle bounds, Graphics graphics, StringBuffer lines, int margin, int gap, Color backColor, Color lineColor, Font font, Rectangle[,] cells) {
        int width = bounds.Width;
        int height = bounds.Height;
        int usableWidth = width - (margin * 2 + 1);
        int usableHeight = height - (margin * 2 + 1 + gap);
        int cellWidth = Convert.ToInt32(decimal.Floor(Convert.ToDecimal(usableWidth) / 20m));
        int cellHeight = Convert.ToInt32(decimal.Floor(Convert.ToDecimal(usableHeight) / 20m));
        int gridWidth = cellWidth * 20 + 1;
        int gridHeight = cellHeight * 20 + 1 + gap;
        int spareWidth = width - gridWidth;
        int spareHeight = height - gridHeight;
        int left = Convert.ToInt32(decimal.Floor(Convert.ToDecimal(spareWidth) / 2m));
        int top = Convert.ToInt32(decimal.Floor(Convert.ToDecimal(spareHeight) / 2m));
        int bottom = top + gridHeight;
        using (Brush backBrush = new SolidBrush(backColor)) {
            graphics.FillRectangle(backBrush, bounds);
            using (Pen pen = new Pen(lineColor)) {
                int x = left;
                for (int col = 0; col < 20; col++) {
                    // 20 vertical rules cellWidth apart, plus the closing one after the loop. The
                    // final x is the right end used by every horizontal rule.
                    graphics.DrawLine(pen, x, top, x, bottom);
                    x += cellWidth;
                }
                graphics.DrawLine(pen, x, top, x, bottom);
                int y = top;
                for (int row = 0; row < 20; row++) {
                    // Each row begins with a double rule: a line at y, a gap-tall background band,
                    // and a line at y+1+gap. Stepping by cellHeight-(1+gap) keeps the row pitch at
                    // cellHeight.
                    graphics.DrawLine(pen, left, y, x, y);
                    y++;
                    graphics.FillRectangle(backBrush, left + 1, y, gridWidth - 2, gap);
                    y += gap;
                    graphics.DrawLine(pen, left, y, x, y);
                    y += cellHeight - (1 + gap);
                }
                // The closing double rule's second line lands on top+gridHeight, which is bottom.
                graphics.DrawLine(pen, left, y, x, y);
                y++;
                graphics.FillRectangle(backBrush, left + 1, y, gridWidth - 2, gap);
                y += gap;
                graphics.DrawLine(pen, left, y, x, y);
            }
        }
        using (Brush textBrush = new SolidBrush(Color.Black)) {
            if (lines != null) {
                StringFormat format = new StringFormat();
                format.Alignment = StringAlignment.Center;
                format.LineAlignment = StringAlignment.Center;
                Font cellFont = font;
                bool fontFitted = false;
                string[] items = lines.GetItems();
                for (int row = 0; row < items.Length; row++) {
                    string lineText = items[row];
                    if (lineText != null) {
                        char[] chars = lineText.ToCharArray();
                        for (int col = 0; col < chars.Length; col++) {
                            string character = chars[col].ToString();
                            // Characters at index 21 and beyond are not drawn. Index 20, the one
                            // extra character that a mode-2 break can add, is drawn in a rectangle
                            // to the right of cell 19.
                            if (20 < col) {
                                break;
                            }
                            bool overflow = false;
                            Rectangle cell = new Rectangle(0, 0, 0, 0);
                            if (col < 20) {
                                cell = cells[row, col];
                            } else {
                                Rectangle previous = cells[row, col - 1];
                                cell = new Rectangle(previous.X + previous.Width, previous.Y, previous.Width, previous.Height);
                                overflow = true;
                            }
                            if (!fontFitted) {
                                try {
                                    Rectangle target = new Rectangle(cell.X, cell.Y, cell.Width, cell.Height);
                                    SizeF size = graphics.MeasureString(ResourceStrings.cld(1387443494), cellFont);
                                    if (target.Width < size.Width || target.Height < size.Height) {
                                        do {
                                            float smallerSize = cellFont.Size - 0.5f;
                                            cellFont = new Font(cellFont.Name, smallerSize);
                                            size = graphics.MeasureString(ResourceStrings.cld(1387443494), cellFont);
                                            if (size.Width < target.Width) {
                                                break;
                                            }
                                        } while (!(size.Height < target.Height));
                                    } else {
                                        while (true) {
                                            float largerSize = cellFont.Size + 0.5f;
                                            Font larger = new Font(cellFont.Name, largerSize);
                                            size = graphics.MeasureString(ResourceStrings.cld(1387443494), larger);
                                            if (target.Width < size.Width || target.Height < size.Height) {
                                                break;
                                            }
                                            cellFont = larger;
                                        }
                                    }
                                } catch {
                                } finally {
                                    fontFitted = true;
                                }
                            }
                            if (overflow) {
                                StringFormat overflowFormat = new StringFormat();
                                overflowFormat.Alignment = StringAlignment.Near;
                                overflowFormat.LineAlignment = StringAlignment.Center;
                                graphics.DrawString(character, cellFont, textBrush, cell, overflowFormat);
                            } else {
                                graphics.DrawString(character, cellFont, textBrush, cell, format);
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Same layout as ComputeMirroredCellGrid, but with four separate margins. Only the sums
    /// marginLeft+marginRight and marginTop+marginBottom affect the cell size. The grid is still
    /// centred in bounds, so unequal margins do not shift it to one side.
    /// </summary>
    internal static Rectangle[,] ComputeMirroredCellGridWithMargins(Rectangle bounds, int marginLeft, int marginTop, int marginRight, int marginBottom, int gap) {
        Rectangle[,] result = new Rectangle[20, 20];
        Rectangle[,] cells = new Rectangle[20, 20];
        int width = bounds.Width;
        int height = bounds.Height;
        int usableWidth = width - (marginLeft + marginRight + 1 + gap);
        int usableHeight = height - (marginTop + marginBottom + 1);
        int cellWidth = Convert.ToInt32(decimal.Floor(Convert.ToDecimal(usableWidth) / 20m));
        int cellHeight = Convert.ToInt32(decimal.Floor(Convert.ToDecimal(usableHeight) / 20m));
        int gridWidth = cellWidth * 20 + 1 + gap;
        int gridHeight = cellHeight * 20 + 1;
        int spareWidth = width - gridWidth;
        int spareHeight = height - gridHeight;
        int left = Convert.ToInt32(decimal.Floor(Convert.ToDecimal(spareWidth) / 2m));
        int top = Convert.ToInt32(decimal.Floor(Convert.ToDecimal(spareHeight) / 2m));
        int innerWidth = cellWidth - (1 + gap);
        int innerHeight = cellHeight - 1;
        int y = top + 1;
        for (int row = 0; row < 20; row++) {
            int x = left + 1 + gap;
            for (int col = 0; col < 20; col++) {
                cells[row, col] = new Rectangle(x + 1, y, innerWidth - 2, innerHeight);
                x += cellWidth;
            }
            y += cellHeight;
        }
        // Same transpose and mirror as in ComputeMirroredCellGrid: result[line,charIndex] is
        // geometric column 19-line, row charIndex.
        for (int row = 0; row < 20; row++) {
            for (int col = 0; col < 20; col++) {
                result[19 - col, row] = cells[row, col];
            }
        }
        return result;
    }

    /// <summary>
    /// Same layout as ComputeCellGrid, but with four separate margins. Only their horizontal and
    /// vertical sums count, and the grid stays centred in bounds.
    /// </summary>
    internal static Rectangle[,] ComputeCellGridWithMargins(Rectangle bounds, int marginLeft, int marginTop, int marginRight, int marginBottom, int gap) {
        Rectangle[,] cells = new Rectangle[20, 20];
        int width = bounds.Width;
        int height = bounds.Height;
        int usableWidth = width - (marginLeft + marginRight + 1);
        int usableHeight = height - (marginTop + marginBottom + 1 + gap);
        int cellWidth = Convert.ToInt32(decimal.Floor(Convert.ToDecimal(usableWidth) / 20m));
        int cellHeight = Convert.ToInt32(decimal.Floor(Convert.ToDecimal(usableHeight) / 20m));
        int gridWidth = cellWidth * 20 + 1;
        int gridHeight = cellHeight * 20 + 1 + gap;
        int spareWidth = width - gridWidth;
        int spareHeight = height - gridHeight;
        int left = Convert.ToInt32(decimal.Floor(Convert.ToDecimal(spareWidth) / 2m));
        int top = Convert.ToInt32(decimal.Floor(Convert.ToDecimal(spareHeight) / 2m));
        int innerWidth = cellWidth - 1;
        int innerHeight = cellHeight - (1 + gap);
        int y = top + 1 + gap;
        for (int row = 0; row < 20; row++) {
            int x = left + 1;
            for (int col = 0; col < 20; col++) {
                cells[row, col] = new Rectangle(x, y + 1, innerWidth, innerHeight - 1);
                x += cellWidth;
            }
            y += cellHeight;
        }
        return cells;
    }

    /// <summary>
    /// Paints like DrawMirroredCellGrid, with margins summed the same way as
    /// ComputeMirroredCellGridWithMargins, an explicit 1-pixel pen, shortened interior rules and a
    /// half-pixel-shifted gap band.
    /// </summary>
    internal static void DrawMirroredCellGridWithMargins(Rectangle bounds, Graphics graphics, StringBuffer lines, int marginLeft, int marginTop, int marginRight, int marginBottom, int gap, Color backColor, Color lineColor, Font font, Rectangle[,] cells) {
        int width = bounds.Width;
        int height = bounds.Height;
        int usableWidth = width - (marginLeft + marginRight + 1 + gap);
        int usableHeight = height - (marginTop + marginBottom + 1);
        int cellWidth = Convert.ToInt32(decimal.Floor(Convert.ToDecimal(usableWidth) / 20m));
        int cellHeight = Convert.ToInt32(decimal.Floor(Convert.ToDecimal(usableHeight) / 20m));
        int gridWidth = cellWidth * 20 + 1 + gap;
        int gridHeight = cellHeight * 20 + 1;
        int spareWidth = width - gridWidth;
        int spareHeight = height - gridHeight;
        int left = Convert.ToInt32(decimal.Floor(Convert.ToDecimal(spareWidth) / 2m));
        int top = Convert.ToInt32(decimal.Floor(Convert.ToDecimal(spareHeight) / 2m));
        int right = left + gridWidth;
        using (Brush backBrush = new SolidBrush(backColor)) {
            graphics.FillRectangle(backBrush, bounds);
            using (Pen pen = new Pen(lineColor, 1f)) {
                int y = top;
                for (int row = 0; row < 20; row++) {
                    int startX = left;
                    int endX = right;
                    // Horizontal rules after the first run from left+1 to right-1. The first rule
                    // and the closing rule after the loop span the full width.
                    if (row != 0) {
                        startX++;
                        endX--;
                    }
                    graphics.DrawLine(pen, startX, y, endX, y);
                    y += cellHeight;
                }
                graphics.DrawLine(pen, left, y, right, y);
                int x = left;
                for (int col = 0; col < 20; col++) {
                    graphics.DrawLine(pen, x, top, x, y);
                    x++;
                    // The gap band starts half a pixel left of x and is half a pixel wider than
                    // gap. Its height is gridHeight-3, one pixel less than in
                    // DrawMirroredCellGrid.
                    graphics.FillRectangle(backBrush, x - 0.5f, top + 1, gap + 0.5f, gridHeight - 3);
                    x += gap;
                    graphics.DrawLine(pen, x, top, x, y);
                    x += cellWidth - (1 + gap);
                }
                graphics.DrawLine(pen, x, top, x, y);
                x++;
                graphics.FillRectangle(backBrush, x - 0.5f, top + 1, gap + 0.5f, gridHeight - 3);
                x += gap;
                graphics.DrawLine(pen, x, top, x, y);
            }
        }
        using (Brush textBrush = new SolidBrush(Color.Black)) {
            if (lines != null) {
                StringFormat format = new StringFormat();
                format.Alignment = StringAlignment.Center;
                format.LineAlignment = StringAlignment.Center;
                format.FormatFlags = StringFormatFlags.DirectionVertical;
                Font cellFont = font;
                bool fontFitted = false;
                string[] items = lines.GetItems();
                for (int row = 0; row < items.Length; row++) {
                    string lineText = items[row];
                    if (lineText != null) {
                        char[] chars = lineText.ToCharArray();
                        for (int col = 0; col < chars.Length; col++) {
                            string character = chars[col].ToString();
                            bool overflow = false;
                            Rectangle cell = new Rectangle(0, 0, 0, 0);
                            // Characters past index 19 are placed below the previous cell, as in
                            // DrawMirroredCellGrid.
                            if (col < 20) {
                                cell = cells[row, col];
                            } else {
                                Rectangle previous = cells[row, col - 1];
                                cell = new Rectangle(previous.X, previous.Y + previous.Height, previous.Width, previous.Height);
                                overflow = true;
                            }
                            if (!fontFitted) {
                                try {
                                    Rectangle target = new Rectangle(cell.X, cell.Y, cell.Width, cell.Height);
                                    SizeF size = graphics.MeasureString(ResourceStrings.cld(1387443494), cellFont);
                                    if (target.Width < size.Width || target.Height < size.Height) {
                                        do {
                                            float smallerSize = cellFont.Size - 0.5f;
                                            cellFont = new Font(cellFont.Name, smallerSize);
                                            size = graphics.MeasureString(ResourceStrings.cld(1387443494), cellFont);
                                            if (size.Width < target.Width) {
                                                break;
                                            }
                                        } while (!(size.Height < target.Height));
                                    } else {
                                        while (true) {
                                            float largerSize = cellFont.Size + 0.5f;
                                            Font larger = new Font(cellFont.Name, largerSize);
                                            size = graphics.MeasureString(ResourceStrings.cld(1387443494), larger);
                                            if (target.Width < size.Width || target.Height < size.Height) {
                                                break;
                                            }
                                            cellFont = larger;
                                        }
                                    }
                                } catch {
                                } finally {
                                    fontFitted = true;
                                }
                            }
                            if (overflow) {
                                StringFormat overflowFormat = new StringFormat();
                                overflowFormat.Alignment = StringAlignment.Near;
                                overflowFormat.LineAlignment = StringAlignment.Center;
                                overflowFormat.FormatFlags = StringFormatFlags.DirectionVertical;
                                graphics.DrawString(character, cellFont, textBrush, cell, overflowFormat);
                            } else {
                                graphics.DrawString(character, cellFont, textBrush, cell, format);
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Paints like DrawCellGrid, with margins summed the same way as ComputeCellGridWithMargins, an
    /// explicit 1-pixel pen, shortened interior rules and a half-pixel-shifted gap band.
    /// </summary>
    internal static void DrawCellGridWithMargins(Rectangle bounds, Graphics graphics, StringBuffer lines, int marginLeft, int marginTop, int marginRight, int marginBottom, int gap, Color backColor, Color lineColor, Font font, Rectangle[,] cells) {
        int width = bounds.Width;
        int height = bounds.Height;
        int usableWidth = width - (marginLeft + marginRight + 1);
        int usableHeight = height - (marginTop + marginBottom + 1 + gap);
        int cellWidth = Convert.ToInt32(decimal.Floor(Convert.ToDecimal(usableWidth) / 20m));
        int cellHeight = Convert.ToInt32(decimal.Floor(Convert.ToDecimal(usableHeight) / 20m));
        int gridWidth = cellWidth * 20 + 1;
        int gridHeight = cellHeight * 20 + 1 + gap;
        int spareWidth = width - gridWidth;
        int spareHeight = height - gridHeight;
        int left = Convert.ToInt32(decimal.Floor(Convert.ToDecimal(spareWidth) / 2m));
        int top = Convert.ToInt32(decimal.Floor(Convert.ToDecimal(spareHeight) / 2m));
        int bottom = top + gridHeight;
        using (Brush backBrush = new SolidBrush(backColor)) {
            graphics.FillRectangle(backBrush, bounds);
            using (Pen pen = new Pen(lineColor, 1f)) {
                int x = left;
                for (int col = 0; col < 20; col++) {
                    int startY = top;
                    int endY = bottom;
                    // Vertical rules after the first run from top+1 to bottom-1. The first rule
                    // and the closing rule after the loop span the full height.
                    if (col != 0) {
                        startY++;
                        endY--;
                    }
                    graphics.DrawLine(pen, x, startY, x, endY);
                    x += cellWidth;
                }
                graphics.DrawLine(pen, x, top, x, bottom);
                int y = top;
                for (int row = 0; row < 20; row++) {
                    graphics.DrawLine(pen, left, y, x, y);
                    y++;
                    // The gap band starts half a pixel above y and is half a pixel taller than
                    // gap. Its width is gridWidth-3.
                    graphics.FillRectangle(backBrush, left + 1, y - 0.5f, gridWidth - 3, gap + 0.5f);
                    y += gap;
                    graphics.DrawLine(pen, left, y, x, y);
                    y += cellHeight - (1 + gap);
                }
                graphics.DrawLine(pen, left, y, x, y);
                y++;
                graphics.FillRectangle(backBrush, left + 1, y - 0.5f, gridWidth - 3, gap + 0.5f);
                y += gap;
                graphics.DrawLine(pen, left, y, x, y);
            }
        }
        using (Brush textBrush = new SolidBrush(Color.Black)) {
            if (lines != null) {
                StringFormat format = new StringFormat();
                format.Alignment = StringAlignment.Center;
                format.LineAlignment = StringAlignment.Center;
                Font cellFont = font;
                bool fontFitted = false;
                string[] items = lines.GetItems();
                for (int row = 0; row < items.Length; row++) {
                    string lineText = items[row];
                    if (lineText != null) {
                        char[] chars = lineText.ToCharArray();
                        for (int col = 0; col < chars.Length; col++) {
                            string character = chars[col].ToString();
                            bool overflow = false;
                            Rectangle cell = new Rectangle(0, 0, 0, 0);
                            // Index 20 is placed to the right of cell 19, as in DrawCellGrid.
                            if (col < 20) {
                                cell = cells[row, col];
                            } else {
                                Rectangle previous = cells[row, col - 1];
                                cell = new Rectangle(previous.X + previous.Width, previous.Y, previous.Width, previous.Height);
                                overflow = true;
                            }
                            if (!fontFitted) {
                                try {
                                    Rectangle target = new Rectangle(cell.X, cell.Y, cell.Width, cell.Height);
                                    SizeF size = graphics.MeasureString(ResourceStrings.cld(1387443494), cellFont);
                                    if (target.Width < size.Width || target.Height < size.Height) {
                                        do {
                                            float smallerSize = cellFont.Size - 0.5f;
                                            cellFont = new Font(cellFont.Name, smallerSize);
                                            size = graphics.MeasureString(ResourceStrings.cld(1387443494), cellFont);
                                            if (size.Width < target.Width) {
                                                break;
                                            }
                                        } while (!(size.Height < target.Height));
                                    } else {
                                        while (true) {
                                            float largerSize = cellFont.Size + 0.5f;
                                            Font larger = new Font(cellFont.Name, largerSize);
                                            size = graphics.MeasureString(ResourceStrings.cld(1387443494), larger);
                                            if (target.Width < size.Width || target.Height < size.Height) {
                                                break;
                                            }
                                            cellFont = larger;
                                        }
                                    }
                                } catch {
                                } finally {
                                    fontFitted = true;
                                }
                            }
                            if (overflow) {
                                StringFormat overflowFormat = new StringFormat();
                                overflowFormat.Alignment = StringAlignment.Near;
                                overflowFormat.LineAlignment = StringAlignment.Center;
                                graphics.DrawString(character, cellFont, textBrush, cell, overflowFormat);
                            } else {
                                graphics.DrawString(character, cellFont, textBrush, cell, format);
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Folds the body's line endings the same way as SplitTextIntoBatches (without the third
    /// substitution), trims trailing newlines and white space, and wraps title and text in fixed
    /// fragments.
    /// </summary>
    internal static string BuildHtmlPage(string title, string body) {
        char newLine = '\n';
        string newLineText = newLine.ToString();
        string text = body;
        text = text.Replace(ResourceStrings.cld(1387433575), newLineText);
        text = text.Replace(ResourceStrings.cld(1387430820), newLineText);
        text = text.TrimEnd(new char[] { newLine });
        text = text.TrimEnd(new char[0]);
        // The page is assembled from fixed fragments in a fixed order. Title is inserted twice and
        // text once, each followed by the same fragment used in the first line-ending replacement.
        StringBuilder html = new StringBuilder(ResourceStrings.cld(1387443501));
        html.Append(ResourceStrings.cld(1387443422));
        html.Append(ResourceStrings.cld(1387443407));
        html.Append(title + ResourceStrings.cld(1387433575));
        html.Append(ResourceStrings.cld(1387443455));
        html.Append(ResourceStrings.cld(1387443438));
        html.Append(ResourceStrings.cld(1387443342));
        html.Append(ResourceStrings.cld(1387443377));
        html.Append(ResourceStrings.cld(1387443364));
        html.Append(ResourceStrings.cld(1387443370));
        html.Append(ResourceStrings.cld(1387443265));
        html.Append(ResourceStrings.cld(1387443319));
        html.Append(ResourceStrings.cld(1387443323));
        html.Append(ResourceStrings.cld(1387443306));
        html.Append(ResourceStrings.cld(1387443226));
        html.Append(ResourceStrings.cld(1387443211));
        html.Append(title + ResourceStrings.cld(1387433575));
        html.Append(ResourceStrings.cld(1387443262));
        html.Append(ResourceStrings.cld(1387443232));
        html.Append(ResourceStrings.cld(1387449299));
        html.Append(text + ResourceStrings.cld(1387433575));
        html.Append(ResourceStrings.cld(1387449285));
        html.Append(ResourceStrings.cld(1387449334));
        html.Append(ResourceStrings.cld(1387449318));
        return html.ToString();
    }

    /// <summary>
    /// Builds a page with one entry per row of pages. Each link is folderName, a separator fragment
    /// and the file name from the column that WriteReportFiles fills; the row's title is the label.
    /// </summary>
    internal static string BuildHtmlTable(string title, DataTable pages, string folderName) {
        StringBuilder items = new StringBuilder();
        for (int i = 0; i < pages.Rows.Count; i++) {
            DataRow row = pages.Rows[i];
            // The DataRow indexer returns DBNull for an empty cell, and its ToString gives an
            // empty string, so such a row produces an empty file name or title instead of an
            // error.
            string fileName = row[ResourceStrings.cld(1387433778)].ToString();
            string pageTitle = row[ResourceStrings.cld(1387449320)].ToString();
            string link = folderName + ResourceStrings.cld(1387435621) + fileName;
            items.Append(ResourceStrings.cld(1387449244) + link + ResourceStrings.cld(1387449224) + pageTitle + ResourceStrings.cld(1387449250));
        }
        string itemsHtml = items.ToString();
        // The opening fragments match those of BuildHtmlPage. A few extra fragments follow before
        // the shared header closes and the entries are inserted.
        StringBuilder html = new StringBuilder(ResourceStrings.cld(1387443501));
        html.Append(ResourceStrings.cld(1387443422));
        html.Append(ResourceStrings.cld(1387443407));
        html.Append(ResourceStrings.cld(1387449168));
        html.Append(ResourceStrings.cld(1387443455));
        html.Append(ResourceStrings.cld(1387443438));
        html.Append(ResourceStrings.cld(1387443342));
        html.Append(ResourceStrings.cld(1387443377));
        html.Append(ResourceStrings.cld(1387443364));
        html.Append(ResourceStrings.cld(1387443370));
        html.Append(ResourceStrings.cld(1387443265));
        html.Append(ResourceStrings.cld(1387449167));
        html.Append(ResourceStrings.cld(1387443364));
        html.Append(ResourceStrings.cld(1387449201));
        html.Append(ResourceStrings.cld(1387443265));
        html.Append(ResourceStrings.cld(1387443319));
        html.Append(ResourceStrings.cld(1387443323));
        html.Append(ResourceStrings.cld(1387443306));
        html.Append(ResourceStrings.cld(1387443226));
        html.Append(ResourceStrings.cld(1387443211));
        html.Append(title + ResourceStrings.cld(1387433575));
        html.Append(ResourceStrings.cld(1387443262));
        html.Append(ResourceStrings.cld(1387443232));
        html.Append(ResourceStrings.cld(1387449107));
        html.Append(itemsHtml);
        html.Append(ResourceStrings.cld(1387449094));
        html.Append(ResourceStrings.cld(1387449334));
        html.Append(ResourceStrings.cld(1387449096));
        return html.ToString();
    }

    /// <summary>
    /// Lists every row of allRows, indented by its level. Only rows of kind PageTree.PageImageKey link
    /// to a page, since only those had a page written; the rest appear as plain titles.
    /// </summary>
    internal static string BuildHtmlGallery(string title, DataTable allRows, DataTable pages, string folderName, string indexFileName) {
        StringBuilder items = new StringBuilder();
        // The indent fragment is repeated once per level to pad each entry.
        string indent = ResourceStrings.cld(1387449144);
        for (int i = 0; i < allRows.Rows.Count; i++) {
            DataRow row = allRows.Rows[i];
            string fileName = row[ResourceStrings.cld(1387433778)].ToString();
            string pageTitle = row[ResourceStrings.cld(1387449320)].ToString();
            int level = 0;
            // A missing or non-numeric level leaves level at 0, so the row is listed without
            // indent instead of failing the whole page.
            try {
                level = Convert.ToInt32(row[ResourceStrings.cld(1387449135)]);
            } catch {
            }
            string padding = RepeatString(level, indent);
            string kind = row[ResourceStrings.cld(1387430804)].ToString();
            // The link target is built the same way as in BuildHtmlTable, from the subfolder name
            // and the file name recorded by WriteReportFiles.
            string link = folderName + ResourceStrings.cld(1387435621) + fileName;
            if (PageTree.PageImageKey == kind) {
                items.Append(ResourceStrings.cld(1387449042) + padding + ResourceStrings.cld(1387449032) + link + ResourceStrings.cld(1387449080) + pageTitle + ResourceStrings.cld(1387448978));
            } else {
                items.Append(ResourceStrings.cld(1387449042) + padding + pageTitle + ResourceStrings.cld(1387448970));
            }
        }
        string itemsHtml = items.ToString();
        StringBuilder html = new StringBuilder(ResourceStrings.cld(1387443501));
        html.Append(ResourceStrings.cld(1387443422));
        html.Append(ResourceStrings.cld(1387443407));
        html.Append(ResourceStrings.cld(1387448998));
        html.Append(ResourceStrings.cld(1387443455));
        html.Append(ResourceStrings.cld(1387443438));
        html.Append(ResourceStrings.cld(1387443342));
        html.Append(ResourceStrings.cld(1387443377));
        html.Append(ResourceStrings.cld(1387443364));
        html.Append(ResourceStrings.cld(1387443370));
        html.Append(ResourceStrings.cld(1387448899));
        html.Append(ResourceStrings.cld(1387443265));
        html.Append(ResourceStrings.cld(1387448928));
        html.Append(ResourceStrings.cld(1387443364));
        html.Append(ResourceStrings.cld(1387448849));
        html.Append(ResourceStrings.cld(1387448886));
        html.Append(ResourceStrings.cld(1387443265));
        html.Append(ResourceStrings.cld(1387449167));
        html.Append(ResourceStrings.cld(1387443364));
        html.Append(ResourceStrings.cld(1387448886));
        html.Append(ResourceStrings.cld(1387443265));
        html.Append(ResourceStrings.cld(1387443319));
        html.Append(ResourceStrings.cld(1387443323));
        html.Append(ResourceStrings.cld(1387443306));
        html.Append(ResourceStrings.cld(1387443226));
        // The heading links to indexFileName with title as its text, so this page leads back to
        // the table page that WriteReportFiles writes just before it.
        html.Append(ResourceStrings.cld(1387448873) + indexFileName + ResourceStrings.cld(1387449080) + title + ResourceStrings.cld(1387448823));
        html.Append(itemsHtml);
        html.Append(ResourceStrings.cld(1387449334));
        html.Append(ResourceStrings.cld(1387449096));
        return html.ToString();
    }

    /// <summary>
    /// Builds a page from fixed fragments with firstPage and secondPage each inserted after the
    /// same prefix fragment. WriteReportFiles passes the table page and the gallery page file
    /// names.
    /// </summary>
    internal static string BuildHtmlFramePage(string title, string firstPage, string secondPage) {
        StringBuilder html = new StringBuilder(ResourceStrings.cld(1387443501));
        html.Append(ResourceStrings.cld(1387443422));
        html.Append(ResourceStrings.cld(1387443407));
        html.Append(title + ResourceStrings.cld(1387433575));
        html.Append(ResourceStrings.cld(1387443455));
        html.Append(ResourceStrings.cld(1387443438));
        html.Append(ResourceStrings.cld(1387443342));
        html.Append(ResourceStrings.cld(1387443377));
        html.Append(ResourceStrings.cld(1387443364));
        html.Append(ResourceStrings.cld(1387448801));
        html.Append(ResourceStrings.cld(1387448733));
        html.Append(ResourceStrings.cld(1387443265));
        html.Append(ResourceStrings.cld(1387448714));
        html.Append(ResourceStrings.cld(1387443364));
        html.Append(ResourceStrings.cld(1387448765));
        html.Append(ResourceStrings.cld(1387448745));
        html.Append(ResourceStrings.cld(1387448643));
        html.Append(ResourceStrings.cld(1387448679));
        html.Append(ResourceStrings.cld(1387448605));
        html.Append(ResourceStrings.cld(1387443265));
        html.Append(ResourceStrings.cld(1387448631));
        html.Append(ResourceStrings.cld(1387443364));
        html.Append(ResourceStrings.cld(1387448633));
        html.Append(ResourceStrings.cld(1387448534));
        html.Append(ResourceStrings.cld(1387448513));
        html.Append(ResourceStrings.cld(1387448550));
        html.Append(ResourceStrings.cld(1387448466));
        html.Append(ResourceStrings.cld(1387443265));
        html.Append(ResourceStrings.cld(1387443319));
        html.Append(ResourceStrings.cld(1387443323));
        html.Append(ResourceStrings.cld(1387443306));
        html.Append(ResourceStrings.cld(1387443226));
        html.Append(ResourceStrings.cld(1387448461));
        html.Append(ResourceStrings.cld(1387448483) + firstPage + ResourceStrings.cld(1387448415));
        html.Append(ResourceStrings.cld(1387448363));
        html.Append(ResourceStrings.cld(1387450332));
        html.Append(ResourceStrings.cld(1387448483) + secondPage + ResourceStrings.cld(1387450353));
        html.Append(ResourceStrings.cld(1387448363));
        html.Append(ResourceStrings.cld(1387449334));
        html.Append(ResourceStrings.cld(1387449096));
        return html.ToString();
    }

    internal static bool WriteReportFiles(string folder, string title, ChildConfig mode, DataTable table) {
        // In the default mode, pages go into a newly created subfolder and three summary pages go
        // into folder itself. In any other mode, one page per row is written straight into folder.
        if (mode == default(ChildConfig)) {
            string baseFolder = folder;
            // Makes sure folder ends with the separator fragment before the subfolder name is
            // appended.
            if (!baseFolder.EndsWith(ResourceStrings.cld(1387433484))) {
                baseFolder += ResourceStrings.cld(1387433484);
            }
            string pagePrefix = baseFolder;
            pagePrefix += ResourceStrings.cld(1387450188);
            string pageFolder = pagePrefix;
            int suffix = 0;
            // Probes for a free subfolder name: first the bare prefix, then prefix + substitute +
            // 1, + 2, and so on. The first name that does not exist is created, so an existing
            // folder is not reused.
            while (true) {
                if (!Directory.Exists(pageFolder)) {
                    Directory.CreateDirectory(pageFolder);
                    break;
                }
                suffix++;
                pageFolder = pagePrefix + ResourceStrings.cld(1387431264) + suffix.ToString();
            }
            DirectoryInfo pageFolderInfo = new DirectoryInfo(pageFolder);
            string pageFolderName = pageFolderInfo.Name;
            // Adds the file-name column to the caller's table, and the column stays there after
            // the call. The table must not already have a column with this name, because
            // DataColumnCollection.Add throws on duplicates.
            table.Columns.Add(ResourceStrings.cld(1387433778), typeof(string));
            // Clone copies the schema, including the column just added, but no rows.
            DataTable pages = table.Clone();
            for (int i = 0; i < table.Rows.Count; i++) {
                DataRow row = table.Rows[i];
                string kind = row[ResourceStrings.cld(1387430804)].ToString();
                // Only rows whose kind equals PageTree.PageImageKey get a page file. The written
                // file name is stored both on the original row, which BuildHtmlGallery reads, and
                // on a new row in pages, which BuildHtmlTable reads.
                if (PageTree.PageImageKey == kind) {
                    string pageTitle = row[ResourceStrings.cld(1387449320)].ToString();
                    string body = row[ResourceStrings.cld(1387431575)].ToString();
                    string pageHtml = BuildHtmlPage(pageTitle, body);
                    string pagePath = ErrorReporter.GetUnusedFilePath(pageFolder, pageTitle, AppInfo.PageExtension);
                    // Every file is written with code page 932, and File.WriteAllText replaces any
                    // file already at the path.
                    File.WriteAllText(pagePath, pageHtml, Encoding.GetEncoding(932));
                    FileInfo pageFile = new FileInfo(pagePath);
                    string pageFileName = pageFile.Name;
                    row[ResourceStrings.cld(1387433778)] = pageFileName;
                    DataRow pageRow = pages.NewRow();
                    pageRow[ResourceStrings.cld(1387430866)] = row[ResourceStrings.cld(1387430866)];
                    pageRow[ResourceStrings.cld(1387449320)] = pageTitle;
                    pageRow[ResourceStrings.cld(1387433778)] = pageFileName;
                    pageRow[ResourceStrings.cld(1387449135)] = row[ResourceStrings.cld(1387449135)];
                    pageRow[ResourceStrings.cld(1387430804)] = kind;
                    pages.Rows.Add(pageRow);
                }
            }
            // The write order matters. The table page comes first because the gallery links to its
            // file name. The frame page is last because it needs both the table and gallery file
            // names.
            string tableHtml = BuildHtmlTable(title, pages, pageFolderName);
            string tablePath = ErrorReporter.GetUnusedFilePath(folder, ResourceStrings.cld(1387450226), AppInfo.PageExtension);
            File.WriteAllText(tablePath, tableHtml, Encoding.GetEncoding(932));
            FileInfo tableFile = new FileInfo(tablePath);
            string tableFileName = tableFile.Name;
            string galleryHtml = BuildHtmlGallery(title, table, pages, pageFolderName, tableFileName);
            string galleryPath = ErrorReporter.GetUnusedFilePath(folder, ResourceStrings.cld(1387450232), AppInfo.PageExtension);
            File.WriteAllText(galleryPath, galleryHtml, Encoding.GetEncoding(932));
            FileInfo galleryFile = new FileInfo(galleryPath);
            string galleryFileName = galleryFile.Name;
            string frameHtml = BuildHtmlFramePage(title, tableFileName, galleryFileName);
            string framePath = ErrorReporter.GetUnusedFilePath(folder, ResourceStrings.cld(1387450221), AppInfo.PageExtension);
            File.WriteAllText(framePath, frameHtml, Encoding.GetEncoding(932));
        } else {
            // Every row gets a page here, whatever its kind. No index pages are written and no
            // file names are recorded on the table.
            for (int i = 0; i < table.Rows.Count; i++) {
                DataRow row = table.Rows[i];
                string pageTitle = row[ResourceStrings.cld(1387449320)].ToString();
                string body = row[ResourceStrings.cld(1387431575)].ToString();
                string pageHtml = BuildHtmlPage(pageTitle, body);
                string pagePath = ErrorReporter.GetUnusedFilePath(folder, pageTitle, AppInfo.PageExtension);
                File.WriteAllText(pagePath, pageHtml, Encoding.GetEncoding(932));
            }
        }
        // Returns true whenever it runs to the end; a failed directory or file operation surfaces
        // as an exception instead.
        return true;
    }

    /// <summary>
    /// Concatenates text count times. Zero or a negative count gives an empty string; level 2 gives
    /// the indent fragment twice.
    /// </summary>
    private static string RepeatString(int count, string text) {
        StringBuilder builder = new StringBuilder();
        for (int i = 0; i < count; i++) {
            builder.Append(text);
        }
        return builder.ToString();
    }
}
