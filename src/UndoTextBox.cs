using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;

/// <summary>
/// Text box with its own undo/redo history (from StartUndoRedoText on) and its own clipboard
/// shortcuts; a FormatToolStrip can drive it and carries its print-preview requests.
/// </summary>
internal sealed class UndoTextBox : TextBox
{
  private const int EM_SETTABSTOPS = 0xCB;

  private string startUndoRedoText;
  private List<string> history = new List<string>();
  private int position;
  private bool restoring;
  private bool allowAdditional, allowOriginal;
  private FormatToolStrip toolStrip;

  [DllImport("User32.dll", EntryPoint = "SendMessage")]
  private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, int[] lParam);

  public UndoTextBox()
  {
    this.ShortcutsEnabled = false;
    this.StartUndoRedoText = null;
  }

  /// <summary>Undo baseline: setting it starts a new history at this text; null counts as "".</summary>
  internal string StartUndoRedoText
  {
    get { return this.startUndoRedoText; }
    set
    {
      this.startUndoRedoText = value;
      this.history.Clear();
      this.history.Add(value ?? string.Empty);
      this.position = 0;
    }
  }

  /// <summary>Ctrl+Y (redo) and Ctrl+A (select all).</summary>
  internal void SetAllowAdditionalShortcutKey(bool value) { this.allowAdditional = value; }

  /// <summary>Ctrl+Z (undo), Ctrl+X, Ctrl+C and Ctrl+V.</summary>
  internal void SetAllowOriginalShortcutKey(bool value) { this.allowOriginal = value; }

  internal void SetFormatToolStrip(FormatToolStrip value)
  {
    this.toolStrip = value;
    value.SetTextBox(this);
  }

  /// <summary>Handler for the toolbar's print-preview button.</summary>
  internal void AddPrintPreview(EventHandler value) { this.toolStrip.AddPrintPreview(value); }

  /// <summary>Tab stops in dialog units (4 per average character); only Windows has the message.</summary>
  internal void SetTabWidth(int value)
  {
    if (Environment.OSVersion.Platform == PlatformID.Win32NT)
    {
      SendMessage(this.Handle, EM_SETTABSTOPS, new IntPtr(1), new int[] { value });
    }
  }

  internal void UndoText() { this.Restore(this.position - 1); }

  internal void RedoText() { this.Restore(this.position + 1); }

  private void Restore(int index)
  {
    if (index < 0 || index >= this.history.Count)
    {
      return;
    }
    this.position = index;
    this.restoring = true;
    try
    {
      this.Text = this.history[index];
      this.SelectionStart = this.TextLength;
    }
    finally
    {
      this.restoring = false;
    }
  }

  /// <summary>Each change past the current step drops the redo steps and becomes the new step.</summary>
  protected override void OnTextChanged(EventArgs e)
  {
    if (!this.restoring && this.Text != this.history[this.position])
    {
      this.history.RemoveRange(this.position + 1, this.history.Count - this.position - 1);
      this.history.Add(this.Text);
      this.position++;
    }
    base.OnTextChanged(e);
  }

  protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
  {
    switch (keyData)
    {
      case Keys.Control | Keys.Z: if (!this.allowOriginal) break; this.UndoText(); return true;
      case Keys.Control | Keys.X: if (!this.allowOriginal) break; this.Cut(); return true;
      case Keys.Control | Keys.C: if (!this.allowOriginal) break; this.Copy(); return true;
      case Keys.Control | Keys.V: if (!this.allowOriginal) break; this.Paste(); return true;
      case Keys.Control | Keys.Y: if (!this.allowAdditional) break; this.RedoText(); return true;
      case Keys.Control | Keys.A: if (!this.allowAdditional) break; this.SelectAll(); return true;
    }
    return base.ProcessCmdKey(ref msg, keyData);
  }
}
