using System;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Undo, redo, cut, copy, paste and print-preview buttons for the text box of an RtfEditor or an
/// UndoTextBox. Print preview only raises the handlers added with AddPrintPreview.
/// </summary>
internal sealed class FormatToolStrip : ToolStrip
{
  private TextBoxBase textBox;
  private EventHandler printPreview;

  public FormatToolStrip()
  {
    this.Items.Add("Undo", null, delegate { this.Undo(); });
    this.Items.Add("Redo", null, delegate { this.Redo(); });
    this.Items.Add(new ToolStripSeparator());
    this.Items.Add("Cut", null, delegate { this.textBox.Cut(); });
    this.Items.Add("Copy", null, delegate { this.textBox.Copy(); });
    this.Items.Add("Paste", null, delegate { this.textBox.Paste(); });
    this.Items.Add(new ToolStripSeparator());
    this.Items.Add("Print Preview", null, delegate(object sender, EventArgs e) {
      if (this.printPreview != null)
      {
        this.printPreview(this, e);
      }
    });
  }

  internal void SetToolFont(Font value) { this.Font = value; }

  /// <summary>Targets the editor's text box; null leaves the buttons without a target.</summary>
  internal void SetRtfEditor(RtfEditor value) { this.SetTextBox(value == null ? null : value.GetTextBox()); }

  internal void SetTextBox(TextBoxBase value) { this.textBox = value; }

  internal void AddPrintPreview(EventHandler value) { this.printPreview += value; }

  private void Undo()
  {
    UndoTextBox box = this.textBox as UndoTextBox;
    if (box != null)
    {
      box.UndoText();
    }
    else
    {
      this.textBox.Undo();
    }
  }

  private void Redo()
  {
    UndoTextBox box = this.textBox as UndoTextBox;
    if (box != null)
    {
      box.RedoText();
    }
    else
    {
      ((RichTextBox)this.textBox).Redo();
    }
  }
}
