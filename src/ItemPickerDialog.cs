/// <summary>
/// A dialog that shows a titled panel above the base form's OK and Cancel buttons. It holds an
/// image list and a data table that callers set and read back, and its title accessors work through
/// the title bar's text.
/// </summary>
public sealed class ItemPickerDialog : DialogForm {
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Panel contentPanel;
    private NotesPanel titleBar;
    private System.Windows.Forms.ImageList iconList;
    private System.Data.DataTable table;
    private string title;
    public ItemPickerDialog() {
        InitializeComponent();
    }
    protected override void Dispose(bool disposing) {
        if (disposing && components != null) {
            components.Dispose();
        }
        base.Dispose(disposing);
    }
    private void InitializeComponent() {
        contentPanel = new System.Windows.Forms.Panel();
        titleBar = new NotesPanel();
        contentPanel.SuspendLayout();
        this.SuspendLayout();
        CancelBtn.Location = new System.Drawing.Point(204, 68);
        CancelBtn.TabIndex = 3;
        OkButton.Location = new System.Drawing.Point(8, 68);
        OkButton.TabIndex = 2;
        Divider.Location = new System.Drawing.Point(4, 60);
        Divider.TabIndex = 1;
        contentPanel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        contentPanel.Controls.Add(titleBar);
        contentPanel.Location = new System.Drawing.Point(8, 8);
        contentPanel.Name = "panel1";
        contentPanel.Size = new System.Drawing.Size(276, 46);
        contentPanel.TabIndex = 0;
        titleBar.SetTitle("ListViewEx2");
        titleBar.Dock = System.Windows.Forms.DockStyle.Top;
        titleBar.Location = new System.Drawing.Point(0, 0);
        titleBar.Name = "listViewEx1";
        titleBar.Size = new System.Drawing.Size(276, 43);
        titleBar.TabIndex = 0;
        this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(292, 104);
        this.Controls.Add(contentPanel);
        this.Name = "ListBoxDialog";
        this.Text = "ListBoxDialog";
        this.Controls.SetChildIndex(contentPanel, 0);
        this.Controls.SetChildIndex(OkButton, 0);
        this.Controls.SetChildIndex(CancelBtn, 0);
        this.Controls.SetChildIndex(Divider, 0);
        contentPanel.ResumeLayout(false);
        this.ResumeLayout(false);
    }
    internal System.Windows.Forms.ImageList GetIconList() {
        return iconList;
    }
    internal void SetIconList(System.Windows.Forms.ImageList images) {
        iconList = images;
    }
    internal System.Data.DataTable GetTable() {
        return table;
    }
    internal void SetTable(System.Data.DataTable data) {
        table = data;
    }
    /// <summary>
    /// This reads the title bar's text rather than the field, so a change made directly on the bar
    /// is picked up and cached.
    /// </summary>
    public string GetTitle() {
        title = titleBar.Text;
        return title;
    }
    public void SetTitle(string text) {
        title = text;
        titleBar.Text = title;
    }
}
