using System;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// A RichTextBox in a panel whose padding shows a one-pixel border: the active colour, or the
/// special colour while the box has focus (when the customised focus colour is on).
/// </summary>
internal sealed class RtfEditor : UserControl
{
  private Panel textPanel;
  private PrintableRichTextBox textBox;
  private FormatToolStrip toolStrip;
  private Color activeBorderColor = Color.SlateGray, specialBorderColor = Color.SlateGray;
  private bool useFocusedBorderColor;

  public RtfEditor()
  {
    this.textBox = new PrintableRichTextBox();
    this.textBox.BorderStyle = BorderStyle.None;
    this.textBox.Dock = DockStyle.Fill;
    this.textPanel = new Panel();
    this.textPanel.Dock = DockStyle.Fill;
    this.textPanel.Padding = new Padding(1);
    this.textPanel.Controls.Add(this.textBox);
    this.textPanel.Paint += new PaintEventHandler(this.OnTextPanelPaint);
    this.textBox.Enter += delegate { this.textPanel.Invalidate(); };
    this.textBox.Leave += delegate { this.textPanel.Invalidate(); };
    this.Controls.Add(this.textPanel);
  }

  internal RichTextBox GetTextBox() { return this.textBox; }

  internal void SetToolStrip(FormatToolStrip value)
  {
    this.toolStrip = value;
    value.SetRtfEditor(this);
  }

  /// <summary>Handler for the toolbar's print-preview button.</summary>
  internal void SetPrintPreviewHandler(EventHandler value) { this.toolStrip.AddPrintPreview(value); }

  internal void SetActiveBorderColor(Color value) { this.activeBorderColor = value; this.textPanel.Invalidate(); }

  internal void SetSpecialBorderColor(Color value) { this.specialBorderColor = value; this.textPanel.Invalidate(); }

  internal void SetUseCustomizedFocusedBorderColor(bool value) { this.useFocusedBorderColor = value; this.textPanel.Invalidate(); }

  /// <summary>Colour of the ring between this control's padding and the text panel.</summary>
  internal void SetBackgroundColor(Color value) { this.BackColor = value; }

  internal void SetTextPanelBackgroundColor(Color value) { this.textPanel.BackColor = value; }

  internal void SetShowSelectionMargin(bool value) { this.textBox.ShowSelectionMargin = value; }

  /// <summary>Tab stop width in pixels for the text typed from now on.</summary>
  internal void SetTabStopWidth(int value)
  {
    this.textBox.SelectionTabs = new int[] { value, value * 2, value * 3, value * 4, value * 5, value * 6, value * 7, value * 8 };
  }

  private void OnTextPanelPaint(object sender, PaintEventArgs e)
  {
    Color color = this.useFocusedBorderColor && this.textBox.Focused ? this.specialBorderColor : this.activeBorderColor;
    using (Pen pen = new Pen(color))
    {
      e.Graphics.DrawRectangle(pen, 0, 0, this.textPanel.Width - 1, this.textPanel.Height - 1);
    }
  }
}
