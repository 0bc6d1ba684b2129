/// <summary>
/// Draws a two-pixel horizontal rule from two top-docked one-pixel panels, dark grey above white,
/// and takes no tab stop.
/// </summary>
public sealed class SeparatorControl : System.Windows.Forms.UserControl
{

	public SeparatorControl()
	{

		//この呼び出しは、Windows フォーム デザイナで必要です。
		InitializeComponent();

		// 初期化を InitializeComponent() 呼び出しの後に追加します。
		this.pLeft.Height = 1;
		// These replace the 8-pixel heights InitializeComponent sets, so the two strips exactly
		// fill the 2-pixel control.
		this.pRight.Height = 1;
		this.pLeft.BackColor = System.Drawing.Color.DarkGray;
		this.pRight.BackColor = System.Drawing.Color.White;
		this.Height = 2;
		this.TabStop = false;

	}

	private void Action_Resize(object sender, System.EventArgs e)
	{
		// Every resize snaps the height back to 2, so docking or anchoring can change only the
		// width.
		this.Height = 2;
		return;
	}

	//UserControl は Dispose をオーバーライドしてコンポーネント一覧をクリーンアップします。
	protected override void Dispose(bool disposing)
	{
		if (disposing && (components != null))
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	//メモ : 以下のプロシージャは、Windows フォーム デザイナで必要です。
	//Windows フォーム デザイナを使用して変更できます。
	//コード エディタを使って変更しないでください。
	private System.ComponentModel.IContainer components;
	// メモ : 以下のプロシージャは Windows フォーム デザイナで必要です。
	// Windows フォーム デザイナを使用して変更してください。 
	// コード エディタを使用して変更しないでください。
	private System.Windows.Forms.Panel pLeft;
	private System.Windows.Forms.Panel pRight;
	private void InitializeComponent()
	{
		this.pLeft = new System.Windows.Forms.Panel();
		this.pRight = new System.Windows.Forms.Panel();
		this.SuspendLayout();
		//
		//pLeft
		//
		this.pLeft.Dock = System.Windows.Forms.DockStyle.Top;
		this.pLeft.Location = new System.Drawing.Point(0, 0);
		this.pLeft.Name = ResourceStrings.cld(1387444550);
		this.pLeft.Size = new System.Drawing.Size(150, 8);
		this.pLeft.TabIndex = 0;
		//
		//pRight
		//
		this.pRight.Dock = System.Windows.Forms.DockStyle.Top;
		this.pRight.Location = new System.Drawing.Point(0, 8);
		this.pRight.Name = ResourceStrings.cld(1387444614);
		this.pRight.Size = new System.Drawing.Size(150, 8);
		this.pRight.TabIndex = 1;
		//
		//SeparatorControl
		//
		this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.Controls.Add(this.pRight);
		this.Controls.Add(this.pLeft);
		this.Name = ResourceStrings.cld(1387454074);
		this.Resize += new System.EventHandler(Action_Resize);
		this.ResumeLayout(false);

	}
}
