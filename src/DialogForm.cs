/*
 * Base dialog that adds OK and Cancel buttons. OK runs an overridable Validate check and closes
 * with DialogResult.OK only when it passes. Cancel closes through the DialogResult preset on its
 * button.
 */
using System;
using System.Windows.Forms;
using System.Drawing;


/// <summary>
/// [基底] 確定・キャンセル
/// </summary>
public class DialogForm : DataForm {

    // --------------------
    #region <インスタンス変数>
    // <インスタンス変数>

    private System.ComponentModel.IContainer components;

    protected Button CancelBtn;

    protected Button OkButton;

    protected SeparatorControl Divider;

    #endregion

    // --------------------
    #region <初期化/終了>
    // <初期化/終了>

    public DialogForm() {
        InitializeComponent();
    }

    #endregion

    // --------------------
    #region <コントロール・イベント>
    // <コントロール・イベント>

    private void buttonOkOnClick(object sender, EventArgs e) {
        try {
            this.Cursor = Cursors.WaitCursor;
            // A false result keeps the dialog open; an exception from Validate is reported and
            // also leaves it open.
            if (!Validate()) {
                // チェックエラー時は何もしない
                return;
            }
            // チェックエラーがなければ、ダイアログをOKで閉じる
            DialogResult = DialogResult.OK;
        } catch (Exception ex) {
            // 例外時はエラーメッセージを表示
            ErrorReporter.ShowError(this, ex);
        } finally {
            // Runs on every path, including the early return, so the wait cursor is always reset.
            this.Cursor = Cursors.Default;
        }
    }

    /// <summary>
    /// Declared new, so it hides Form.Validate; only calls made through a DialogForm or subclass
    /// reference reach this override chain.
    /// </summary>
    protected new virtual bool Validate() {
        return true;
    }

    protected void TriggerOk() {
        // Lets subclasses run the same validate-then-close path that a click on OK runs.
        buttonOkOnClick(OkButton, new EventArgs());
    }

    #endregion

    // --------------------
    #region <基本メソッド>
    // <基本メソッド>

    /// <summary>
    /// クリーンアップに使用するリソースをすべて破棄します。
    /// </summary>
    /// <param name="disposing">マネージ リソースを破棄する場合は true、破棄しない場合は false。</param>
    protected override void Dispose(bool disposing) {
        if (disposing && (components != null)) {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent() {
        this.OkButton = new Button();
        this.CancelBtn = new Button();
        this.Divider = new SeparatorControl();
        this.SuspendLayout();
        // 
        // OkButton
        // 
        this.OkButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        this.OkButton.Location = new Point(8, 230);
        this.OkButton.Name = ResourceStrings.cld(1387439550);
        this.OkButton.Size = new Size(80, 28);
        this.OkButton.TabIndex = 1;
        this.OkButton.Text = ResourceStrings.cld(1387432513);
        this.OkButton.Click += new EventHandler(buttonOkOnClick);
        // 
        // CancelBtn
        // 
        this.CancelBtn.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        this.CancelBtn.DialogResult = DialogResult.Cancel;
        this.CancelBtn.Location = new Point(204, 230);
        this.CancelBtn.Name = ResourceStrings.cld(1387439522);
        this.CancelBtn.Size = new Size(80, 28);
        this.CancelBtn.TabIndex = 2;
        this.CancelBtn.Text = ResourceStrings.cld(1387434323);
        // 
        // Divider
        // 
        this.Divider.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        this.Divider.Location = new Point(4, 222);
        this.Divider.Name = ResourceStrings.cld(1387439442);
        this.Divider.Size = new Size(284, 2);
        this.Divider.TabIndex = 0;
        this.Divider.TabStop = false;
        // 
        // DialogForm
        // 
        this.AcceptButton = this.OkButton;
        this.AutoScaleDimensions = new SizeF(6F, 12F);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.CancelButton = this.CancelBtn;
        this.ClientSize = new Size(292, 266);
        this.Controls.Add(this.Divider);
        this.Controls.Add(this.CancelBtn);
        this.Controls.Add(this.OkButton);
        this.FormBorderStyle = FormBorderStyle.FixedDialog;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = ResourceStrings.cld(1387439424);
        this.ShowIcon = false;
        this.ShowInTaskbar = false;
        this.StartPosition = FormStartPosition.CenterParent;
        this.Text = ResourceStrings.cld(1387439424);
        this.ResumeLayout(false);
    }

    #endregion
}
