/*
 * Holds a set of print parameters behind plain getters and setters, covering page text, font and
 * title as well as paper kind, orientation, margins, spacing, cell size and header and footer
 * text. ShowPrintPreview and Print each build a fresh PrintDialog and copy the stored values into
 * it. In text mode the text is passed; in other modes the pages-per-sheet count and title are
 * passed instead, while the font and the remaining settings go in both cases. ShowPrintPreview
 * opens the dialog modally and then disposes it, while Print calls the dialog's Print. Only
 * SetPagesPerSheet checks its input.
 */
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Windows.Forms;


/// <summary>
/// As a Component, it keeps a components container that InitializeComponent creates and Dispose
/// releases.
/// </summary>
internal sealed class PrintSettings : Component
{

    /// <summary>
    /// 摜f扔
    /// </summary>
    private string title = string.Empty;
	/// <summary>
	/// 摜TCY
	/// </summary>
	private Size pageSize = new Size(800, 600);
	/// <summary>
	/// e[u \ӂ
	/// </summary>
	private Font printFont = new Font("MS Pゴシック", 9f);
	/// <summary>
	/// ΏېڕWb
	/// </summary>
	private string printText = string.Empty;
	/// <summary>
	/// oCi[h e (*_*)
	/// </summary>
	private PrintAlignment printMode = PrintAlignment.Image;
	/// <summary>
	/// Ԋu swsw (*_*)
	/// </summary>
	private int pagesPerSheet = 4;
	/// <summary>
	/// s  ися (*_*) ѐsɕsavĂꍇɎgp (*_*)
	/// </summary>
	private LayoutMode layoutMode = LayoutMode.Normal;
	/// <summary>
	/// ʒuw b
	/// </summary>
	private string headerText = string.Empty;
	/// <summary>
	/// ײxܗ l
	/// </summary>
	private float headerSpacing = 30f;
	private string footerText = string.Empty;
	/// <summary>
	/// The spacing and cell-size values all start at 30 and are passed to the dialog without any
	/// checks.
	/// </summary>
	private float columnSpacing = 30f;
	private float rowSpacing = 30f;
	private string subtitle = string.Empty;
	private float cellWidth = 30f;
	private float cellHeight = 30f;
	/// <summary>
	/// Stays A4 unless SetPaperKind changes it.
	/// </summary>
	private PaperKind paperKind = PaperKind.A4;
	/// <summary>
	/// [Ăꍇ摜t@C폜邩ǂ (*_*)
	/// </summary>
	private bool printLandscape = false;
	/// <summary>
	/// A margin of 100 on each side. System.Drawing.Printing.Margins counts in hundredths of an
	/// inch, so this is one inch.
	/// </summary>
	private Margins margins = new Margins(100, 100, 100, 100);
	/// <summary>
	/// Keeps the enum's default value until SetPrintTarget is called.
	/// </summary>
	private PrintTarget printTarget;
	private string outputFile;

	/// <summary>
	/// Only creates the components container; every setting keeps its field default.
	/// </summary>
	internal PrintSettings()
	{
		this.InitializeComponent();
	}

	/// <summary>
	/// 摜f扔 (*_*)
	/// </summary>
	internal string GetTitle()
	{
		return this.title;
	}

	/// <summary>
	/// 摜f扔 (*_*)
	/// </summary>
	internal void SetTitle(string value)
	{
		this.title = value;
	}

	/// <summary>
	/// 摜TCY
	/// </summary>
	internal Size GetPageSize()
	{
		return this.pageSize;
	}

	/// <summary>
	/// 摜TCY
	/// </summary>
	internal void SetPageSize(Size value)
	{
		// ShowPrintPreview and Print both assign this value to the dialog's Size property.
		this.pageSize = value;
	}

	/// <summary>
	/// e[u \ӂ (*_*)
	/// </summary>
	internal Font GetPrintFont()
	{
		return this.printFont;
	}

	/// <summary>
	/// e[u \ӂ (*_*)
	/// </summary>
	internal void SetPrintFont(Font value)
	{
		// The font is passed to the dialog in every print mode.
		this.printFont = value;
	}

	internal string GetPrintText()
	{
		return this.printText;
	}

	internal void SetPrintText(string value)
	{
		// Sent to the dialog only when the print mode is PrintAlignment.Text.
		this.printText = value;
	}

	/// <summary>
	/// oCi[h e (*_*)
	/// </summary>
	internal PrintAlignment GetPrintMode()
	{
		return this.printMode;
	}

	/// <summary>
	/// oCi[h e (*_*)
	/// </summary>
	internal void SetPrintMode(PrintAlignment value)
	{
		// In ShowPrintPreview and Print, this decides whether the text or the pages-per-sheet
		// count and title are passed.
		this.printMode = value;
	}

	/// <summary>
	/// Ԋu swsw (*_*)
	/// </summary>
	internal int GetPagesPerSheet()
	{
		return this.pagesPerSheet;
	}

	/// <summary>
	/// Ԋu swsw (*_*)
	/// </summary>
	internal void SetPagesPerSheet(int value)
	{
		// Accepts 2 through 16 inclusive: 2 and 16 are stored, while 1 or 17 throws
		// ArgumentException and the old value stays. The stored value is only read outside Text
		// mode.
		if (value < 2 || 16 < value)
		{
			string message = string.Format("{0} 2`16Ŏwĉ܂B sݒ蕶CFUYB", value);
			throw new ArgumentException(message);
		}
		this.pagesPerSheet = value;
	}

	/// <summary>
	/// s  ися (*_*) ѐsɕsavĂꍇɎgp (*_*)
	/// </summary>
	internal LayoutMode GetLayoutMode()
	{
		return this.layoutMode;
	}

	/// <summary>
	/// s  ися (*_*) ѐsɕsavĂꍇɎgp (*_*)
	/// </summary>
	internal void SetLayoutMode(LayoutMode value)
	{
		this.layoutMode = value;
	}

	/// <summary>
	/// ʒuw b
	/// </summary>
	internal string GetHeaderText()
	{
		return this.headerText;
	}

	/// <summary>
	/// ʒuw b
	/// </summary>
	internal void SetHeaderText(string value)
	{
		this.headerText = value;
	}

	/// <summary>
	/// ײxܗ l
	/// </summary>
	internal float GetHeaderSpacing()
	{
		return this.headerSpacing;
	}

	/// <summary>
	/// ײxܗ l
	/// </summary>
	internal void SetHeaderSpacing(float value)
	{
		this.headerSpacing = value;
	}

	internal string GetFooterText()
	{
		return this.footerText;
	}

	internal void SetFooterText(string value)
	{
		this.footerText = value;
	}

	internal float GetColumnSpacing()
	{
		return this.columnSpacing;
	}

	internal void SetColumnSpacing(float value)
	{
		this.columnSpacing = value;
	}

	internal float GetRowSpacing()
	{
		return this.rowSpacing;
	}

	internal void SetRowSpacing(float value)
	{
		this.rowSpacing = value;
	}

	internal string GetSubtitle()
	{
		return this.subtitle;
	}

	internal void SetSubtitle(string value)
	{
		this.subtitle = value;
	}

	internal float GetCellWidth()
	{
		return this.cellWidth;
	}

	internal void SetCellWidth(float value)
	{
		this.cellWidth = value;
	}

	internal float GetCellHeight()
	{
		return this.cellHeight;
	}

	internal void SetCellHeight(float value)
	{
		this.cellHeight = value;
	}

	internal PaperKind GetPaperKind()
	{
		return this.paperKind;
	}

	internal void SetPaperKind(PaperKind value)
	{
		this.paperKind = value;
	}

	internal bool IsPrintLandscape()
	{
		return this.printLandscape;
	}

	internal void SetPrintLandscape(bool value)
	{
		this.printLandscape = value;
	}

	internal Margins GetMargins()
	{
		return this.margins;
	}

	internal void SetMargins(Margins value)
	{
		this.margins = value;
	}

	internal PrintTarget GetPrintTarget()
	{
		return this.printTarget;
	}

	internal void SetPrintTarget(PrintTarget value)
	{
		this.printTarget = value;
	}

	internal string GetOutputFile()
	{
		return this.outputFile;
	}

	internal void SetOutputFile(string value)
	{
		this.outputFile = value;
	}
	/// <summary>
	/// Same as ShowPrintPreview with no owner window.
	/// </summary>
	internal void ShowPreview()
	{
		this.ShowPrintPreview(null);
	}
	internal void ShowPrintPreview(IWin32Window owner)
	{
		// A new dialog is built on each call, so settings changed after one preview are picked up
		// by the next call.
		PrintDialog dialog = new PrintDialog();
		dialog.SetPrintMode(this.printMode);
		// Text mode sends the text; any other mode sends the pages-per-sheet count and title
		// instead. The font goes in either branch.
		if (this.printMode == PrintAlignment.Text)
		{
			dialog.SetPrintText(this.printText);
			dialog.SetPrintFont(this.printFont);
		}
		else
		{
			dialog.SetPrintFont(this.printFont);
			dialog.SetPagesPerSheet(this.pagesPerSheet);
			dialog.SetTitle(this.title);
		}
		// The settings from here on are copied the same way in every mode.
		dialog.SetPaperKind(this.paperKind);
		dialog.SetPrintLandscape(this.printLandscape);
		dialog.SetMargins(this.margins);
		dialog.Size = this.pageSize;
		dialog.SetLayoutMode(this.layoutMode);
		dialog.SetHeaderText(this.headerText);
		dialog.SetHeaderSpacing(this.headerSpacing);
		dialog.SetFooterText(this.footerText);
		dialog.SetColumnSpacing(this.columnSpacing);
		dialog.SetRowSpacing(this.rowSpacing);
		dialog.SetSubtitle(this.subtitle);
		dialog.SetCellWidth(this.cellWidth);
		dialog.SetCellHeight(this.cellHeight);
		dialog.SetPrintTarget(this.printTarget);
		dialog.StartPosition = FormStartPosition.CenterScreen;
		// With an owner, the modal dialog is tied to that window; otherwise it is shown without
		// one.
		if (owner != null)
		{
			dialog.ShowDialog(owner);
		}
		else
		{
			dialog.ShowDialog();
		}
		// Runs after the modal dialog closes and releases it.
		dialog.Dispose();
	}

	/// <summary>
	/// Copies the same settings as ShowPrintPreview, in the same order, then calls the dialog's
	/// Print instead of showing the dialog.
	/// </summary>
	internal void Print()
	{
		PrintDialog dialog = new PrintDialog();
		dialog.SetPrintMode(this.printMode);
		if (this.printMode == PrintAlignment.Text)
		{
			dialog.SetPrintText(this.printText);
			dialog.SetPrintFont(this.printFont);
		}
		else
		{
			dialog.SetPrintFont(this.printFont);
			dialog.SetPagesPerSheet(this.pagesPerSheet);
			dialog.SetTitle(this.title);
		}
		dialog.SetPaperKind(this.paperKind);
		dialog.SetPrintLandscape(this.printLandscape);
		dialog.SetMargins(this.margins);
		dialog.Size = this.pageSize;
		dialog.SetLayoutMode(this.layoutMode);
		dialog.SetHeaderText(this.headerText);
		dialog.SetHeaderSpacing(this.headerSpacing);
		dialog.SetFooterText(this.footerText);
		dialog.SetColumnSpacing(this.columnSpacing);
		dialog.SetRowSpacing(this.rowSpacing);
		dialog.SetSubtitle(this.subtitle);
		dialog.SetCellWidth(this.cellWidth);
		dialog.SetCellHeight(this.cellHeight);
		dialog.SetPrintTarget(this.printTarget);
		dialog.Print();
	}


	/// <summary>
	/// Releases the components container when called with disposing true, then defers to Component.
	/// </summary>
	protected override void Dispose(bool disposing)
	{
		if (disposing && this.components != null)
		{
			this.components.Dispose();
		}
		base.Dispose(disposing);
	}

	private IContainer components = null;
	private void InitializeComponent()
	{
		this.components = new Container();
	}
}
