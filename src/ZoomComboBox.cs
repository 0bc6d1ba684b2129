/*
 * A combo box for choosing a zoom percentage. PopulateZoomItems fills a fixed list whose first
 * entry is the automatic setting, and while that entry is selected GetPercent, and so ZoomPercent,
 * returns -1. Hand-typed text is checked on validation. Anything other than a plain number is
 * restored to the text the box held on entry, and numbers are clamped to 25–400 with a suffix
 * appended.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

internal sealed class ZoomComboBox : ComboBox {
  private System.ComponentModel.IContainer components;

  public ZoomComboBox() {
    InitializeComponent();
    this.ImeMode = ImeMode.Disable;
    this.MaxLength = 5;
    this.Text = ResourceStrings.GetString(1387397246);
  }

  internal static readonly string AutoZoomLabel = ResourceStrings.GetString(1387397218);
  internal static readonly int AutoZoomIndex = 0;

  protected override void Dispose(bool disposing) {
    if (disposing && (components != null)) {
      components.Dispose();
    }
    base.Dispose(disposing);
  }

  private void InitializeComponent() {
    this.SuspendLayout();
    this.Validating += new CancelEventHandler(ZoomComboBox_Validating);
    this.Enter += new EventHandler(ZoomComboBox_Enter);
    this.ResumeLayout(false);
  }

  public int ZoomPercent() {
    return this.GetPercent();
  }

  public void SetZoomPercent(int percent) {
    int value = percent;
    // Clamps to 25–400, so 10 becomes 25 and 1000 becomes 400.
    if (value < 25) {
      value = 25;
    }
    if (value > 400) {
      value = 400;
    }
    this.Text = value.ToString() + ResourceStrings.GetString(1387431184);
  }

  /// <summary>
  /// 150 gives 1.5; with the automatic entry selected, the -1 from GetPercent gives -0.01.
  /// </summary>
  internal double ZoomFactor() {
    int percent = this.GetPercent();
    double factor = Convert.ToDouble(percent) / 100.0;
    return factor;
  }

  internal void PopulateZoomItems() {
    if (this.DesignMode) {
      return;
    }
    this.Items.Clear();
    this.Items.Add(AutoZoomLabel);
    this.Items.Add(ResourceStrings.GetString(1387397143));
    this.Items.Add(ResourceStrings.GetString(1387397147));
    this.Items.Add(ResourceStrings.GetString(1387397135));
    this.Items.Add(ResourceStrings.GetString(1387397171));
    this.Items.Add(ResourceStrings.GetString(1387397246));
    this.Items.Add(ResourceStrings.GetString(1387397159));
    this.Items.Add(ResourceStrings.GetString(1387397164));
    this.Items.Add(ResourceStrings.GetString(1387399121));
    this.SelectedIndex = 0;
  }

  private int GetPercent() {
    if (ZoomComboBox.AutoZoomIndex == this.SelectedIndex) {
      return -1;
    }

    // Trims spaces and trailing percent signs, so " 75%" gives 75; text that is not a number makes
    // Convert.ToInt32 throw.
    string text = this.Text.Trim();
    text = text.TrimEnd(new[]{ '%' });
    int percent = Convert.ToInt32(text);

    return percent;
  }

  private void ZoomComboBox_Enter(object sender, EventArgs e) {
    // Saves the text on entry so validation can restore it after bad input.
    this.Tag = this.Text;
  }

  private void ZoomComboBox_Validating(object sender, CancelEventArgs e) {
    string value = this.Text.Trim();
    if (ZoomComboBox.AutoZoomLabel == value) {
      return;
    }

    // Turns a full-width percent sign into an ASCII one before trimming.
    value = value.Replace('％', '%');
    value = value.TrimEnd(new[]{ '%' });
    // An empty array makes TrimEnd strip trailing white space, so "50 ％" ends up as "50".
    value = value.TrimEnd(new char[]{ });

    bool isNumber = true;
    char[] chars = value.ToCharArray();
    foreach (char ch in chars) {
      // Only ASCII digits: Convert.ToInt32 below parses no other kind.
      if (ch < '0' || '9' < ch) {
        isNumber = false;
        break;
      }
    }

    if (isNumber == false) {
      this.Text = this.Tag.ToString();
      return;
    }

    // Empty text passes the digit loop unchanged, so it is caught here.
    if (value.Equals(String.Empty)) {
      this.Text = this.Tag.ToString();
      return;
    }

    // MaxLength 5 keeps the digit string within int range before clamping.
    int percent = Convert.ToInt32(value);
    if (percent < 25) {
      percent = 25;
    }
    if (percent > 400) {
      percent = 400;
    }
    this.Text = percent.ToString() + ResourceStrings.GetString(1387431184);
  }
}
