/*
 * Shows the rows of a caller-supplied DataTable as a two-column list of name and date, and adds,
 * edits and deletes those rows directly in that table. Each list item carries its DataRow in Tag,
 * so every edit or removal changes the item and the row together. The toolbar, the context menu
 * and the list's own activate and delete requests all lead to the same New_Set, Update_Set and
 * DeleteSelectedEntry paths. A timer started on Load recolours every item by comparing its stored
 * date text with today's. SetEntries rebuilds the whole list, so the table has to be assigned
 * before selection by code can find anything.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;


/// <summary>
/// Panel listing the rows of a caller-supplied DataTable. Each list item's Tag holds the DataRow it
/// shows. Update_Set, RemoveItem and Get_CurrentCode cast that Tag without a check, so every added
/// item must get its row.
/// </summary>
public sealed class DatedEntryListControl : System.Windows.Forms.UserControl
{

	/// <summary>
	/// Text colour for entries dated today or later, and for items just added or edited before the
	/// next timer tick repaints them.
	/// </summary>
	private static readonly System.Drawing.Color g_MiddleColor = System.Drawing.Color.Black;
	/// <summary>
	/// These three keys are the same resource strings that InitializeComponent gives to
	/// mainImageList's images, so an item's ImageKey finds its icon only while both places use the
	/// same ids.
	/// </summary>
	private static readonly string gImageKey_Red = ResourceStrings.cld(1387454312);
	private static readonly string gImageKey_Green = ResourceStrings.cld(1387454236);
	private static readonly string gImageKey_Normal = ResourceStrings.cld(1387454208);


	private Man.Windows.Tools.CategoryColorStyle gTheme;
	/// <summary>
	/// The caller's table itself, not a copy: New_Set, Update_Set and RemoveItem add, change and
	/// remove its rows in place.
	/// </summary>
	private DataTable gEntries;
	private string gCurrent;
	private System.Windows.Forms.ColumnHeader hNAME;
	private System.Windows.Forms.ColumnHeader hDATE;
	private System.Windows.Forms.Timer gTimer;
	private System.ComponentModel.IContainer components;
	private ColorBarPanel gCaptionBar;
	private System.Windows.Forms.ToolStrip mainToolbar;
	private System.Windows.Forms.ToolStripSeparator ToolStripSeparator1;
	private System.Windows.Forms.ToolStripButton sbNEW;
	private System.Windows.Forms.ToolStripButton sbUPDATE;
	private System.Windows.Forms.ToolStripSeparator ToolStripSeparator3;
	private System.Windows.Forms.ToolStripButton sbDELETE;
	private EntryListView lV;
	private System.Windows.Forms.ImageList mainImageList;
	private System.Windows.Forms.ContextMenuStrip ContextMenuStrip1;
	private System.Windows.Forms.ToolStripMenuItem tsmNEW;
	private System.Windows.Forms.ToolStripMenuItem tsmUPDATE;
	private System.Windows.Forms.ToolStripSeparator ToolStripSeparator2;
	private System.Windows.Forms.ToolStripMenuItem tsmDELETE;
	private System.Windows.Forms.ImageList mainToolbar_images;
	public DatedEntryListControl()
	{

		//この呼び出しは、Windows フォーム デザイナで必要です。
		InitializeComponent();

		// The list fills whatever space the caption bar and toolbar, both docked at the top, leave
		// over.
		lV.Dock = System.Windows.Forms.DockStyle.Fill;
		gCaptionBar.SetInnerColor(System.Drawing.Color.FromArgb(255, 255, 255));
		gCaptionBar.SetOuterColor(System.Drawing.Color.FromArgb(255, 255, 192));
		gCaptionBar.SetInnerColor(CategoryColors.HighlightColor);
		lV.ContextMenuStrip = this.ContextMenuStrip1;
		gCaptionBar.SetInnerColor(CategoryColors.DefaultColor);
		// Columns.Add(key, text) gives each header a key as well as its caption text.
		this.hNAME = lV.Columns.Add(ResourceStrings.cld(1387433017), ResourceStrings.cld(1387454334));
		this.hDATE = lV.Columns.Add(ResourceStrings.cld(1387442356), ResourceStrings.cld(1387454307));
		lV.SmallImageList = this.mainImageList;

		this.Load += new System.EventHandler(Action_Form_Load);
		// Activating an item edits it and a delete request from the list deletes it. These go
		// through the same paths as the Update and Delete buttons.
		lV.AddActivateHandler(new ItemHandler(Action_lV_ItemActivate));
		lV.AddDeleteHandler(new ItemHandler(Action_lV_DeleteRequested));
		lV.SelectedIndexChanged += new System.EventHandler(Action_lV_SelectedIndexChanged);
		this.sbNEW.Click += new System.EventHandler(Action_sbNEW_Click);
		this.sbUPDATE.Click += new System.EventHandler(Action_sbUPDATE_Click);
		this.sbDELETE.Click += new System.EventHandler(Action_sbDELETE_Click);
		this.tsmNEW.Click += new System.EventHandler(Action_sbNEW_Click);
		this.tsmUPDATE.Click += new System.EventHandler(Action_sbUPDATE_Click);
		this.tsmDELETE.Click += new System.EventHandler(Action_sbDELETE_Click);

		// Replaces the button and menu images loaded from resources with images from
		// mainToolbar_images, keyed the same for toolbar and menu.
		Set_ToolbarImages();

	}


	internal Man.Windows.Tools.CategoryColorStyle GetCategoryStyle()
	{
		return this.gTheme;
	}
	internal void SetCategoryStyle(Man.Windows.Tools.CategoryColorStyle value_)
	{
		this.gTheme = value_;
		// Applying the style right away recolours the caption bar's outer colour through
		// Set_Theme.
		Set_Theme(this.gTheme);
	}
	internal System.Data.DataTable GetEntries()
	{
		return this.gEntries;
	}
	internal void SetEntries(System.Data.DataTable value_)
	{
		this.gEntries = value_;
		// Assigning a table rebuilds the list at once, and a null table leaves it empty.
		RefreshView();
	}
	internal string GetSelectedKey()
	{
		// Reads the key from the current selection on every call, so the result is an empty string
		// whenever nothing is selected.
		this.gCurrent = Get_CurrentCode();
		return this.gCurrent;
	}
	internal void SetSelectedKey(string value_)
	{
		this.gCurrent = value_;
		// If no row has this code the selection is left as it was.
		Set_CurrentCode(this.gCurrent);
	}


	private void New_Set()
	{
		string tName_ = string.Empty;
		int? tYear = null;
		int? tMonth = null;
		int? tDay = null;

		EntryDateDialog tForm = new EntryDateDialog();
		try
		{
			// The dialog starts on today's date, and the name starts empty.
			System.DateTime dayTime = System.DateTime.Now;
			tForm.SetDate(dayTime.Year, dayTime.Month, dayTime.Day);
			// Cancel leaves the table and the list untouched. The finally still disposes the
			// dialog.
			if (System.Windows.Forms.DialogResult.Cancel == tForm.ShowDialog(this))
			{
				return;
			}
			tName_ = tForm.GetName();
			tYear = tForm.GetYear();
			tMonth = tForm.GetMonth();
			tDay = tForm.GetDay();
		}
		finally
		{
			tForm.Dispose();
		}

		string stdYear;
		string stdMonth;
		string stdDay;

		string tDateText;

		// A part the dialog leaves empty becomes an empty string in the row, so each date part is
		// stored as formatted text or as empty text.
		if (tYear.HasValue)
		{
			int asintYear = tYear.Value;
			stdYear = asintYear.ToString(ResourceStrings.cld(1387435523));
		}
		else
		{
			stdYear = string.Empty;
		}
		if (tMonth.HasValue)
		{
			int asintMonth = tMonth.Value;
			stdMonth = asintMonth.ToString(ResourceStrings.cld(1387435528));
		}
		else
		{
			stdMonth = string.Empty;
		}
		if (tDay.HasValue)
		{
			int asintDay = tDay.Value;
			stdDay = asintDay.ToString(ResourceStrings.cld(1387435528));
		}
		else
		{
			stdDay = string.Empty;
		}


		tDateText = stdYear + ResourceStrings.cld(1387435621) + stdMonth + ResourceStrings.cld(1387435621) + stdDay;
		// Removes trailing '/' characters from the joined display text. The row keeps the three
		// parts unjoined.
		tDateText = tDateText.TrimEnd('/');

		// The new code comes from ErrorReporter.NextSerial over the Code column of this same
		// table.
		string tCode = ErrorReporter.NextSerial(this.gEntries, ColumnNames.Code);
		DataRow tRow = this.gEntries.NewRow();
		tRow[ColumnNames.Code] = tCode;
		tRow[ColumnNames.Name] = tName_;
		tRow[ResourceStrings.cld(1387454261)] = stdYear;
		tRow[ResourceStrings.cld(1387454266)] = stdMonth;
		tRow[ResourceStrings.cld(1387440516)] = stdDay;
		// The row joins the table before its list item exists, so the Tag never points at a
		// detached row.
		this.gEntries.Rows.Add(tRow);

		System.Windows.Forms.ListViewItem tItem = this.lV.AddItem(true, new string[] { tName_, tDateText });
		tItem.ForeColor = g_MiddleColor;
		tItem.ImageKey = gImageKey_Normal;
		// Sets the Tag that RemoveItem, Update_Set and the code lookups later cast back to a
		// DataRow.
		tItem.Tag = tRow;

		lV.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
	}

	private void Update_Set()
	{
		if (this.lV.SelectedItems.Count == 0)
		{
			return;
		}

		System.Windows.Forms.ListViewItem tItem = this.lV.SelectedItems[0];
		// Reads the row back through Tag, so the dialog is filled from the table and not from the
		// item's displayed text.
		System.Data.DataRow tRow = (System.Data.DataRow)tItem.Tag;
		string tName_ = tRow[ColumnNames.Name].ToString();
		string stdYear = tRow[ResourceStrings.cld(1387454261)].ToString();
		string stdMonth = tRow[ResourceStrings.cld(1387454266)].ToString();
		string stdDay = tRow[ResourceStrings.cld(1387440516)].ToString();

		int? tYear = null;
		int? tMonth = null;
		int? tDay = null;

		// Non-numeric stored text makes Convert.ToInt32 throw. The empty catch turns that into a
		// missing part, so the dialog opens with that part blank and no error is shown.
		if (0 < stdYear.Length)
		{
			try
			{
				tYear = System.Convert.ToInt32(stdYear);
			}
			catch
			{
;
			}
		}
		if (0 < stdMonth.Length)
		{
			try
			{
				tMonth = System.Convert.ToInt32(stdMonth);
			}
			catch
			{
;
			}
		}
		if (0 < stdDay.Length)
		{
			try
			{
				tDay = System.Convert.ToInt32(stdDay);
			}
			catch
			{
;
			}
		}

		using (EntryDateDialog tForm = new EntryDateDialog())
		{
			tForm.SetName(tName_);
			tForm.SetDate(tYear, tMonth, tDay);
			// On Cancel the method returns before any write, so the row and the item stay as they
			// were.
			if (System.Windows.Forms.DialogResult.Cancel == tForm.ShowDialog(this))
			{
				return;
			}
			tName_ = tForm.GetName();
			tYear = tForm.GetYear();
			tMonth = tForm.GetMonth();
			tDay = tForm.GetDay();
		}

		// Each part is reset first, so a part cleared in the dialog is saved as empty text and not
		// as its old value.
		stdYear = string.Empty;
		stdMonth = string.Empty;
		stdDay = string.Empty;

		if (tYear.HasValue)
		{
			int asintYear = tYear.Value;
			stdYear = asintYear.ToString(ResourceStrings.cld(1387435523));
		}
		if (tMonth.HasValue)
		{
			int asintMonth = tMonth.Value;
			stdMonth = asintMonth.ToString(ResourceStrings.cld(1387435528));
		}
		if (tDay.HasValue)
		{
			int asintDay = tDay.Value;
			stdDay = asintDay.ToString(ResourceStrings.cld(1387435528));
		}


		string tDateText = stdYear + ResourceStrings.cld(1387435621) + stdMonth + ResourceStrings.cld(1387435621) + stdDay;
		tDateText = tDateText.TrimEnd('/');

		// The same DataRow object is edited in place, so the table sees the change without a row
		// being added or removed.
		tRow[ColumnNames.Name] = tName_;
		tRow[ResourceStrings.cld(1387454261)] = stdYear;
		tRow[ResourceStrings.cld(1387454266)] = stdMonth;
		tRow[ResourceStrings.cld(1387440516)] = stdDay;
		this.lV.SetItemTexts(tItem, new string[] { tName_, tDateText });
		tItem.ForeColor = g_MiddleColor;
		tItem.ImageKey = gImageKey_Normal;
		tItem.Tag = tRow;

		lV.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);

	}

	/// <summary>
	/// Returns false when nothing is selected or the user cancels the confirmation, and otherwise
	/// returns RemoveItem's result.
	/// </summary>
	internal bool DeleteSelectedEntry()
	{
		if (0 == this.lV.SelectedItems.Count)
		{
			return false;
		}

		System.Windows.Forms.ListViewItem tItem = this.lV.SelectedItems[0];
		if (null == tItem)
		{
			return false;
		}

		// The prompt quotes the item's first-column text, which is the entry name.
		string tEntryName = tItem.Text;
		string message = string.Empty;
		message += ResourceStrings.cld(1387433224) + tEntryName + ResourceStrings.cld(1387433264);
		message += ResourceStrings.cld(1387433169);
		if (System.Windows.Forms.DialogResult.Cancel == ErrorReporter.ConfirmDelete(this, message))
		{
			return false;
		}

		bool result = RemoveItem(tItem);
		if (result)
		{
			lV.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
		}
		return result;
	}

	/// <summary>
	/// Walks from the last checked item back to the first. Each removal drops that item from the
	/// checked collection, and going backwards keeps the lower indexes still to be visited valid.
	/// It stops at the first item RemoveItem reports as failed.
	/// </summary>
	internal bool RemoveCheckedItems(System.Windows.Forms.ListView.CheckedListViewItemCollection itemCollection)
	{

		for (int i = itemCollection.Count - 1; 0 <= i; i--)
		{
			System.Windows.Forms.ListViewItem aItem = itemCollection[i];
			if (false == RemoveItem(aItem))
			{
				return false;
			}
		}

		return true;

	}

	/// <summary>
	/// Works like RemoveCheckedItems but over a plain array. The backward order only changes which
	/// neighbour ends up selected along the way.
	/// </summary>
	internal bool RemoveItems(System.Windows.Forms.ListViewItem[] itemCollection)
	{

		for (int i = itemCollection.Length - 1; 0 <= i; i--)
		{
			System.Windows.Forms.ListViewItem aItem = itemCollection[i];
			if (false == RemoveItem(aItem))
			{
				return false;
			}
		}

		return true;
	}

	internal bool RemoveItem(System.Windows.Forms.ListViewItem pItem)
	{

		// The index is read before removal because a removed item no longer has a list position.
		System.Data.DataRow tRow = (System.Data.DataRow)pItem.Tag;
		int intIndex = pItem.Index;
		this.lV.Items.Remove(pItem);
		this.gEntries.Rows.Remove(tRow);

		int intCount = this.lV.Items.Count;
		// Moves the selection to the item that took the removed one's place, or to the new last
		// item. With 5 items, removing index 1 selects the new index 1, and removing index 4
		// leaves 4 items, so 4 is not below 4 and index 3 is selected.
		if (0 < intCount)
		{
			if (intIndex < intCount)
			{
				SelectListViewItem(this.lV.Items[intIndex]);
			}
			else
			{
				SelectListViewItem(this.lV.Items[intIndex - 1]);
			}
		}

		return true;

	}

	private void Action_Form_Load(object sender, System.EventArgs e)
	{

		// In the designer no timer is started, so design time does no recolouring.
		if (this.DesignMode)
		{
			return;
		}

		// The timer is created with components, so Dispose frees it. Its Interval is left at the
		// WinForms default of 100 ms.
		gTimer = new System.Windows.Forms.Timer(this.components);
		gTimer.Tick += new System.EventHandler(On_TimerTick);
		gTimer.Start();

	}

	private void On_TimerTick(object sender, System.EventArgs e)
	{

		System.DateTime tNow = System.DateTime.Now;
		// Today is formatted as one string, and each entry's parts are formatted with the same
		// patterns so the two texts can be compared.
		string strToday = tNow.ToString(ResourceStrings.cld(1387435971));

		for (int i = 0; i < lV.Items.Count; i++)
		{
			System.Windows.Forms.ListViewItem aItem = lV.Items[i];
			if (null != aItem.Tag)
			{
				System.Data.DataRow row = (System.Data.DataRow)aItem.Tag;
				string tName_ = row[ResourceStrings.cld(1387433017)].ToString();
				string stdYear = row[ResourceStrings.cld(1387454261)].ToString();
				string stdMonth = row[ResourceStrings.cld(1387454266)].ToString();
				string stdDay = row[ResourceStrings.cld(1387440516)].ToString();

				int intYear = 0;
				int intMonth = 0;
				int intDay = 0;

				// Parts that do not parse keep their stored text as it is and take part in the
				// comparison that way.
				if (0 < stdYear.Length && int.TryParse(stdYear, out intYear))
				{
					stdYear = intYear.ToString(ResourceStrings.cld(1387435523));
				}
				if (0 < stdMonth.Length && int.TryParse(stdMonth, out intMonth))
				{
					stdMonth = intMonth.ToString(ResourceStrings.cld(1387435528));
				}
				if (0 < stdDay.Length && int.TryParse(stdDay, out intDay))
				{
					stdDay = intDay.ToString(ResourceStrings.cld(1387435528));
				}

				// The comparison is textual. It follows date order only while each part is padded
				// the same way as strToday and joined with the same separator.
				string strEntryDate = stdYear + ResourceStrings.cld(1387435621) + stdMonth + ResourceStrings.cld(1387435621) + stdDay;
				int intCompare = string.Compare(strEntryDate, strToday);
				// Past dates turn red with the red icon, today's date gets the green icon and the
				// normal colour, and later dates get the normal icon.
				if (0 > intCompare)
				{
					aItem.ForeColor = System.Drawing.Color.Red;
					aItem.ImageKey = gImageKey_Red;
				}
				else if (0 == intCompare)
				{
					aItem.ForeColor = g_MiddleColor;
					aItem.ImageKey = gImageKey_Green;
				}
				else
				{
					aItem.ForeColor = g_MiddleColor;
					aItem.ImageKey = gImageKey_Normal;
				}
			}
		}

	}

	/// <summary>
	/// The toolbar and context menu share these handlers, so both paths behave alike. Errors go to
	/// ErrorReporter, as on the list-view path.
	/// </summary>
	private void Action_sbNEW_Click(object sender, System.EventArgs e)
	{
		try
		{
			this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
			New_Set();
		}
		catch (System.Exception ex)
		{
			ErrorReporter.ShowError(this, ex);
		}
		finally
		{
			this.Cursor = System.Windows.Forms.Cursors.Default;
		}
	}

	private void Action_sbUPDATE_Click(object sender, System.EventArgs e)
	{
		try
		{
			this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
			Update_Set();
		}
		catch (System.Exception ex)
		{
			ErrorReporter.ShowError(this, ex);
		}
		finally
		{
			this.Cursor = System.Windows.Forms.Cursors.Default;
		}
	}

	private void Action_sbDELETE_Click(object sender, System.EventArgs e)
	{
		try
		{
			this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
			DeleteSelectedEntry();
		}
		catch (System.Exception ex)
		{
			ErrorReporter.ShowError(this, ex);
		}
		finally
		{
			this.Cursor = System.Windows.Forms.Cursors.Default;
		}
	}

	private void Action_lV_ItemActivate(object sender, SelectedItemEventArgs e)
	{
		try
		{
			this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
			Update_Set();
		}
		catch (System.Exception ex)
		{
			ErrorReporter.ShowError(this, ex);
		}
		finally
		{
			this.Cursor = System.Windows.Forms.Cursors.Default;
		}
	}

	private void Action_lV_DeleteRequested(object sender, SelectedItemEventArgs e)
	{
		try
		{
			this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
			DeleteSelectedEntry();
		}
		catch (System.Exception ex)
		{
			ErrorReporter.ShowError(this, ex);
		}
		finally
		{
			this.Cursor = System.Windows.Forms.Cursors.Default;
		}
	}

	private void Action_lV_SelectedIndexChanged(object sender, System.EventArgs e)
	{
		try
		{
			this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
			// Keeps the Update and Delete commands in step with whether any item is selected.
			Enable_Changed();
		}
		catch (System.Exception ex)
		{
			ErrorReporter.ShowError(this, ex);
		}
		finally
		{
			this.Cursor = System.Windows.Forms.Cursors.Default;
		}
	}

	private void Set_ToolbarImages()
	{
		this.sbNEW.Image = this.mainToolbar_images.Images[ResourceStrings.cld(1387430763)];
		this.sbUPDATE.Image = this.mainToolbar_images.Images[ResourceStrings.cld(1387430673)];
		this.sbDELETE.Image = this.mainToolbar_images.Images[ResourceStrings.cld(1387432019)];
		this.tsmNEW.Image = this.mainToolbar_images.Images[ResourceStrings.cld(1387430763)];
		this.tsmUPDATE.Image = this.mainToolbar_images.Images[ResourceStrings.cld(1387430673)];
		this.tsmDELETE.Image = this.mainToolbar_images.Images[ResourceStrings.cld(1387432019)];
	}

	private void Set_Theme(Man.Windows.Tools.CategoryColorStyle pStyle)
	{
		// Only the caption bar's outer colour follows the category style.
		System.Drawing.Color tBackColor = CategoryColors.GetCategoryColor(pStyle);
		gCaptionBar.SetOuterColor(tBackColor);
		return;
	}

	private void RefreshView()
	{
		try
		{
			// BeginUpdate is paired with EndUpdate in the finally, so the early return for a null
			// table still ends the update batch.
			lV.BeginUpdate();
			lV.Items.Clear();
			if (null == this.gEntries)
			{
				return;
			}
			// An empty filter string selects every row. The second argument sets the order in
			// which items are added.
			foreach (System.Data.DataRow row in this.gEntries.Select(string.Empty, ResourceStrings.cld(1387454254)))
			{
				string tName_ = row[ResourceStrings.cld(1387433017)].ToString();
				string stdYear = row[ResourceStrings.cld(1387454261)].ToString();
				string stdMonth = row[ResourceStrings.cld(1387454266)].ToString();
				string stdDay = row[ResourceStrings.cld(1387440516)].ToString();

				int intYear = 0;
				int intMonth = 0;
				int intDay = 0;

				if (0 < stdYear.Length && int.TryParse(stdYear, out intYear))
				{
					stdYear = intYear.ToString(ResourceStrings.cld(1387435523));
				}
				if (0 < stdMonth.Length && int.TryParse(stdMonth, out intMonth))
				{
					stdMonth = intMonth.ToString(ResourceStrings.cld(1387435528));
				}
				if (0 < stdDay.Length && int.TryParse(stdDay, out intDay))
				{
					stdDay = intDay.ToString(ResourceStrings.cld(1387435528));
				}

				string tDateText = stdYear + ResourceStrings.cld(1387435621) + stdMonth + ResourceStrings.cld(1387435621) + stdDay;
				tDateText = tDateText.TrimEnd('/');

				System.Windows.Forms.ListViewItem aItem = this.lV.AddItem(false, new string[] { tName_, tDateText });
				aItem.ForeColor = g_MiddleColor;
				aItem.ImageKey = gImageKey_Normal;
				// Every rebuilt item gets its row here, which the Tag casts elsewhere rely on.
				aItem.Tag = row;

			}
			lV.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
			// A rebuild clears the selection, so this disables Update and Delete until an item is
			// picked.
			Enable_Changed();
		}
		finally
		{
			lV.EndUpdate();
		}
	}

	private string Get_CurrentCode()
	{
		if (0 == this.lV.SelectedItems.Count)
		{
			return string.Empty;
		}

		System.Windows.Forms.ListViewItem sListViewItem = this.lV.SelectedItems[0];
		System.Data.DataRow tRow = (System.Data.DataRow)sListViewItem.Tag;
		string tCode = tRow[ColumnNames.Code].ToString();

		return tCode;
	}

	private void Set_CurrentCode(string pstrCode)
	{
		// Scans the items in list order and selects the first one whose row code equals the given
		// code.
		for (int i = 0; i < this.lV.Items.Count; i++)
		{
			System.Windows.Forms.ListViewItem aItem = this.lV.Items[i];
			System.Data.DataRow tRow = (System.Data.DataRow)aItem.Tag;
			string tCode = tRow[ColumnNames.Code].ToString();
			if (pstrCode == tCode)
			{
				this.SelectListViewItem(aItem);
				return;
			}
		}
	}

	private void SelectListViewItem(System.Windows.Forms.ListViewItem aItem)
	{
		aItem.Selected = true;
		aItem.Focused = true;
		// Scrolls the list so the item just selected is on screen.
		this.lV.EnsureVisible(aItem.Index);
	}

	private void Enable_Changed()
	{
		// Only Update and Delete depend on the selection. New stays enabled at all times.
		bool pblnEnabled = false;
		if (0 < this.lV.SelectedItems.Count)
		{
			pblnEnabled = true;
		}
		this.sbUPDATE.Enabled = pblnEnabled;
		this.sbDELETE.Enabled = pblnEnabled;
		this.tsmUPDATE.Enabled = pblnEnabled;
		this.tsmDELETE.Enabled = pblnEnabled;
	}

	/// <summary>
	/// components owns both image lists, the context menu and the timer, so they are freed here.
	/// </summary>
	protected override void Dispose(bool disposing)
	{
		if (disposing && (components != null))
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}


	/// <summary>
	/// Controls are added as list, toolbar, caption bar. WinForms docks from the last added
	/// control, so the caption bar takes the top edge, the toolbar sits below it, and the list, set
	/// to Fill in the constructor, takes the rest.
	/// </summary>
	private void InitializeComponent()
	{

		components = new System.ComponentModel.Container();
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DatedEntryListControl));
		this.mainToolbar = new System.Windows.Forms.ToolStrip();
		this.ToolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
		this.sbNEW = new System.Windows.Forms.ToolStripButton();
		this.sbUPDATE = new System.Windows.Forms.ToolStripButton();
		this.ToolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
		this.sbDELETE = new System.Windows.Forms.ToolStripButton();
		this.mainImageList = new System.Windows.Forms.ImageList(this.components);
		this.ContextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
		this.tsmNEW = new System.Windows.Forms.ToolStripMenuItem();
		this.tsmUPDATE = new System.Windows.Forms.ToolStripMenuItem();
		this.ToolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
		this.tsmDELETE = new System.Windows.Forms.ToolStripMenuItem();
		this.lV = new EntryListView();
		this.gCaptionBar = new ColorBarPanel();
		this.mainToolbar_images = new System.Windows.Forms.ImageList(this.components);
		this.mainToolbar.SuspendLayout();
		this.ContextMenuStrip1.SuspendLayout();
		this.SuspendLayout();
		//
		//mainToolbar
		//
		this.mainToolbar.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
		this.mainToolbar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.ToolStripSeparator1,
			this.sbNEW,
			this.sbUPDATE,
			this.ToolStripSeparator3,
			this.sbDELETE });
		this.mainToolbar.Location = new System.Drawing.Point(0, 24);
		this.mainToolbar.Name = ResourceStrings.cld(1387454151);
		this.mainToolbar.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
		this.mainToolbar.Size = new System.Drawing.Size(150, 25);
		this.mainToolbar.TabIndex = 1;
		this.mainToolbar.Text = ResourceStrings.cld(1387431049);
		//
		//ToolStripSeparator1
		//
		this.ToolStripSeparator1.Name = ResourceStrings.cld(1387442728);
		this.ToolStripSeparator1.Size = new System.Drawing.Size(6, 25);
		//
		//sbNEW
		//
		this.sbNEW.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
		this.sbNEW.Image = ((System.Drawing.Image)(resources.GetObject(ResourceStrings.cld(1387430540))));
		this.sbNEW.ImageTransparentColor = System.Drawing.Color.Magenta;
		this.sbNEW.Name = ResourceStrings.cld(1387430584);
		this.sbNEW.Size = new System.Drawing.Size(23, 22);
		this.sbNEW.Text = ResourceStrings.cld(1387433236);
		//
		//sbUPDATE
		//
		this.sbUPDATE.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
		this.sbUPDATE.Image = ((System.Drawing.Image)(resources.GetObject(ResourceStrings.cld(1387430570))));
		this.sbUPDATE.ImageTransparentColor = System.Drawing.Color.Magenta;
		this.sbUPDATE.Name = ResourceStrings.cld(1387430465);
		this.sbUPDATE.Size = new System.Drawing.Size(23, 22);
		this.sbUPDATE.Text = ResourceStrings.cld(1387430526);
		//
		//ToolStripSeparator3
		//
		this.ToolStripSeparator3.Name = ResourceStrings.cld(1387442936);
		this.ToolStripSeparator3.Size = new System.Drawing.Size(6, 25);
		//
		//sbDELETE
		//
		this.sbDELETE.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
		this.sbDELETE.Image = ((System.Drawing.Image)(resources.GetObject(ResourceStrings.cld(1387430499))));
		this.sbDELETE.ImageTransparentColor = System.Drawing.Color.Magenta;
		this.sbDELETE.Name = ResourceStrings.cld(1387430428);
		this.sbDELETE.Size = new System.Drawing.Size(23, 22);
		this.sbDELETE.Text = ResourceStrings.cld(1387432145);
		//
		//mainImageList
		//
		this.mainImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject(ResourceStrings.cld(1387432091))));
		this.mainImageList.TransparentColor = System.Drawing.Color.Transparent;
		this.mainImageList.Images.SetKeyName(0, ResourceStrings.cld(1387454312));
		this.mainImageList.Images.SetKeyName(1, ResourceStrings.cld(1387454208));
		this.mainImageList.Images.SetKeyName(2, ResourceStrings.cld(1387454236));
		//
		//ContextMenuStrip1
		//
		this.ContextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.tsmNEW,
			this.tsmUPDATE,
			this.ToolStripSeparator2,
			this.tsmDELETE });
		this.ContextMenuStrip1.Name = ResourceStrings.cld(1387454207);
		this.ContextMenuStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
		this.ContextMenuStrip1.Size = new System.Drawing.Size(153, 98);
		//
		//tsmNEW
		//
		this.tsmNEW.Name = ResourceStrings.cld(1387430134);
		this.tsmNEW.Size = new System.Drawing.Size(152, 22);
		this.tsmNEW.Text = ResourceStrings.cld(1387430136);
		//
		//tsmUPDATE
		//
		this.tsmUPDATE.Name = ResourceStrings.cld(1387430037);
		this.tsmUPDATE.Size = new System.Drawing.Size(152, 22);
		this.tsmUPDATE.Text = ResourceStrings.cld(1387454096);
		//
		//ToolStripSeparator2
		//
		this.ToolStripSeparator2.Name = ResourceStrings.cld(1387454093);
		this.ToolStripSeparator2.Size = new System.Drawing.Size(149, 6);
		//
		//tsmDELETE
		//
		this.tsmDELETE.Name = ResourceStrings.cld(1387433877);
		this.tsmDELETE.ShortcutKeyDisplayString = ResourceStrings.cld(1387430073);
		this.tsmDELETE.Size = new System.Drawing.Size(152, 22);
		this.tsmDELETE.Text = ResourceStrings.cld(1387430063);
		//
		//lV
		//
		this.lV.FullRowSelect = true;
		this.lV.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
		this.lV.HideSelection = false;
		this.lV.Location = new System.Drawing.Point(4, 56);
		this.lV.SetMinColumnWidth(70);
		this.lV.MultiSelect = false;
		this.lV.Name = ResourceStrings.cld(1387454115);
		this.lV.Size = new System.Drawing.Size(121, 88);
		this.lV.TabIndex = 2;
		this.lV.UseCompatibleStateImageBehavior = false;
		this.lV.View = System.Windows.Forms.View.Details;
		//
		//gCaptionBar
		//
		this.gCaptionBar.Dock = System.Windows.Forms.DockStyle.Top;
		this.gCaptionBar.Location = new System.Drawing.Point(0, 0);
		this.gCaptionBar.Name = ResourceStrings.cld(1387454046);
		this.gCaptionBar.Size = new System.Drawing.Size(150, 24);
		this.gCaptionBar.TabIndex = 0;
		this.gCaptionBar.SetCaption(ResourceStrings.cld(1387446040));
		//
		//mainToolbar_images
		//
		this.mainToolbar_images.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject(ResourceStrings.cld(1387446071))));
		this.mainToolbar_images.TransparentColor = System.Drawing.Color.Transparent;
		this.mainToolbar_images.Images.SetKeyName(0, ResourceStrings.cld(1387430763));
		this.mainToolbar_images.Images.SetKeyName(1, ResourceStrings.cld(1387430673));
		this.mainToolbar_images.Images.SetKeyName(2, ResourceStrings.cld(1387432019));
		//
		//DatedEntryListControl
		//
		this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.Controls.Add(this.lV);
		this.Controls.Add(this.mainToolbar);
		this.Controls.Add(this.gCaptionBar);
		this.Name = ResourceStrings.cld(1387454031);
		this.mainToolbar.ResumeLayout(false);
		this.mainToolbar.PerformLayout();
		this.ContextMenuStrip1.ResumeLayout(false);
		this.ResumeLayout(false);
		this.PerformLayout();

	}

}
