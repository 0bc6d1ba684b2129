/// <summary>
/// A preferences dialog with three tabs that edits one settings row: heading font and four
/// color-style choices, bar width, color, type and visibility, and an output file path with an
/// auto-open switch. The constructor builds the controls and fills the four style combo boxes from
/// two parallel arrays. On Load it copies the settings table into settingsTable, then LoadSettings
/// reads the first row of GetDataTable into the controls. The Validate override calls SaveSettings,
/// which writes every control back through SetValue under the same setting names LoadSettings
/// reads, before the base check runs.
/// </summary>
internal sealed class PreferencesForm : DialogForm
{
	private System.ComponentModel.IContainer components;
	private System.Windows.Forms.CheckBox suppressOpenCheckBox;
	private System.Windows.Forms.GroupBox outputOptionsGroupBox;
	private System.Windows.Forms.GroupBox shadingGroupBox;
	private System.Windows.Forms.GroupBox headingGroupBox;
	private DelayedToolTip toolTip;
	private System.Windows.Forms.Label rowShadingStyleLabel;
	private System.Windows.Forms.GroupBox spaceBarVisibilityGroupBox;
	private System.Windows.Forms.CheckBox addSpaceBarCheckBox;
	private FontPicker headingFontPicker;
	private System.Windows.Forms.Label headingFontLabel;
	private ColorBarPanel headingPreviewPanel;
	private ColorStyleComboBox cellShadingPatternComboBox;
	private System.Windows.Forms.Label cellShadingPatternLabel;
	private ColorStyleComboBox cellShadingStyleComboBox;
	private System.Windows.Forms.Label cellShadingStyleLabel;
	private ColorStyleComboBox rowShadingPatternComboBox;
	private System.Windows.Forms.Label rowShadingPatternLabel;
	private ColorStyleComboBox rowShadingStyleComboBox;
	private System.Windows.Forms.ImageList styleImageList;
	private System.Windows.Forms.Label spaceBarWidthLabel;
	private System.Windows.Forms.RadioButton fullWidthRadioButton;
	private System.Windows.Forms.RadioButton halfWidthRadioButton;
	private System.Windows.Forms.Panel fullWidthPanel;
	private System.Windows.Forms.Panel halfWidthPanel;
	private ColorSelector spaceBarColorSelector;
	private System.Windows.Forms.Label spaceBarColorLabel;
	private System.Windows.Forms.GroupBox outputFileGroupBox;
	private System.Windows.Forms.TextBox outputFileTextBox;
	private System.Windows.Forms.Label outputFileLabel;
	private System.Windows.Forms.Button browseButton;
	private System.Windows.Forms.ImageList buttonImageList;
	private System.Windows.Forms.TabControl tabControl;
	private System.Windows.Forms.TabPage headingTabPage;
	private System.Windows.Forms.TabPage spaceBarTabPage;
	private System.Windows.Forms.GroupBox spaceBarGroupBox;
	private System.Windows.Forms.TabPage outputTabPage;
	private System.Windows.Forms.GroupBox spaceBarTypeGroupBox;
	private System.Windows.Forms.RadioButton spaceBarTypeOneRadioButton;
	private System.Windows.Forms.RadioButton spaceBarTypeZeroRadioButton;
	/// <summary>
	/// Holds the copy of the table from GetDataTable that Load makes before the controls are
	/// filled.
	/// </summary>
	private System.Data.DataTable settingsTable;
	/// <summary>
	/// Display texts for the style combo boxes; entry i pairs with styleKeys[i], so both arrays
	/// must keep the same length (nine) and the same order.
	/// </summary>
	private static readonly string[] styleDisplayNames = new string[] { ResourceStrings.GetString(1387439701), ResourceStrings.GetString(1387439708), ResourceStrings.GetString(1387439683), ResourceStrings.GetString(1387439743), ResourceStrings.GetString(1387439636), ResourceStrings.GetString(1387439643), ResourceStrings.GetString(1387439618), ResourceStrings.GetString(1387439625), ResourceStrings.GetString(1387437395) };
	/// <summary>
	/// Keys stored in each ComboItem and written to the settings; SelectStyle matches them against
	/// CategoryColorStyle names, and the same resource strings, in the same order, key the images
	/// of styleImageList.
	/// </summary>
	private static readonly string[] styleKeys = new string[] { ResourceStrings.GetString(1387437744), ResourceStrings.GetString(1387447350), ResourceStrings.GetString(1387437722), ResourceStrings.GetString(1387437821), ResourceStrings.GetString(1387437790), ResourceStrings.GetString(1387437876), ResourceStrings.GetString(1387447353), ResourceStrings.GetString(1387437738), ResourceStrings.GetString(1387447342) };
	
	public PreferencesForm()
	{
		InitializeComponent();
		this.Text = ResourceStrings.GetString(1387452389);
		spaceBarColorSelector.SetMode(ColorSelectorMode.Palette);
		// Thirteen whole-point sizes, 8 through 20, offered by the heading font picker.
		float[] fontSizes = new float[] { 8F, 9F, 10F, 11F, 12F, 13F, 14F, 15F, 16F, 17F, 18F, 19F, 20F };
		headingFontPicker.SetFontSizes(fontSizes);
		// Replaces the sample text that InitializeComponent gave the preview panel.
		headingPreviewPanel.SetSampleText(ResourceStrings.GetString(1387452308));
		rowShadingStyleComboBox.BackColor = System.Drawing.Color.White;
		rowShadingPatternComboBox.BackColor = System.Drawing.Color.White;
		cellShadingStyleComboBox.BackColor = System.Drawing.Color.White;
		cellShadingPatternComboBox.BackColor = System.Drawing.Color.White;
		rowShadingStyleComboBox.SetImageList(styleImageList);
		rowShadingPatternComboBox.SetImageList(styleImageList);
		cellShadingStyleComboBox.SetImageList(styleImageList);
		cellShadingPatternComboBox.SetImageList(styleImageList);
		rowShadingStyleComboBox.MaxDropDownItems = 10;
		rowShadingPatternComboBox.MaxDropDownItems = 10;
		cellShadingStyleComboBox.MaxDropDownItems = 10;
		cellShadingPatternComboBox.MaxDropDownItems = 10;
		// Gives each box a default selection of the last entry, which LoadSettings later overrides
		// with the saved style.
		FillStyleComboBoxes();
		outputFileTextBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
		outputFileTextBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.FileSystem;
		browseButton.Image = buttonImageList.Images[ResourceStrings.GetString(1387432127)];
		toolTip.SetToolTip(browseButton, ResourceStrings.GetString(1387451374));
		// Settings are read in the Load handler rather than here, so the controls are only filled
		// when the form is first shown.
		this.Load += PreferencesForm_Load;
		headingFontPicker.AddFontChangedHandler(headingFontPicker_FontChanged);
		browseButton.Click += browseButton_Click;
	}
	
	/// <summary>
	/// The components container owns the two image lists created with it, so disposing it releases
	/// them.
	/// </summary>
	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null) {
			components.Dispose();
		}
		base.Dispose(disposing);
	}
	
	/// <summary>
	/// Builds, places and names every control, with layout suspended until all children are added;
	/// texts and names come from ResourceStrings.
	/// </summary>
	private void InitializeComponent()
	{
		components = new System.ComponentModel.Container();
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PreferencesForm));
		outputOptionsGroupBox = new System.Windows.Forms.GroupBox();
		suppressOpenCheckBox = new System.Windows.Forms.CheckBox();
		shadingGroupBox = new System.Windows.Forms.GroupBox();
		cellShadingPatternComboBox = new ColorStyleComboBox();
		cellShadingPatternLabel = new System.Windows.Forms.Label();
		cellShadingStyleComboBox = new ColorStyleComboBox();
		cellShadingStyleLabel = new System.Windows.Forms.Label();
		rowShadingPatternComboBox = new ColorStyleComboBox();
		rowShadingPatternLabel = new System.Windows.Forms.Label();
		rowShadingStyleComboBox = new ColorStyleComboBox();
		rowShadingStyleLabel = new System.Windows.Forms.Label();
		headingGroupBox = new System.Windows.Forms.GroupBox();
		headingPreviewPanel = new ColorBarPanel();
		headingFontPicker = new FontPicker();
		headingFontLabel = new System.Windows.Forms.Label();
		toolTip = new DelayedToolTip();
		spaceBarVisibilityGroupBox = new System.Windows.Forms.GroupBox();
		addSpaceBarCheckBox = new System.Windows.Forms.CheckBox();
		spaceBarTypeGroupBox = new System.Windows.Forms.GroupBox();
		spaceBarTypeOneRadioButton = new System.Windows.Forms.RadioButton();
		spaceBarTypeZeroRadioButton = new System.Windows.Forms.RadioButton();
		spaceBarColorSelector = new ColorSelector();
		spaceBarColorLabel = new System.Windows.Forms.Label();
		fullWidthPanel = new System.Windows.Forms.Panel();
		halfWidthPanel = new System.Windows.Forms.Panel();
		fullWidthRadioButton = new System.Windows.Forms.RadioButton();
		halfWidthRadioButton = new System.Windows.Forms.RadioButton();
		spaceBarWidthLabel = new System.Windows.Forms.Label();
		styleImageList = new System.Windows.Forms.ImageList(components);
		outputFileGroupBox = new System.Windows.Forms.GroupBox();
		browseButton = new System.Windows.Forms.Button();
		outputFileTextBox = new System.Windows.Forms.TextBox();
		outputFileLabel = new System.Windows.Forms.Label();
		buttonImageList = new System.Windows.Forms.ImageList(components);
		tabControl = new System.Windows.Forms.TabControl();
		headingTabPage = new System.Windows.Forms.TabPage();
		spaceBarTabPage = new System.Windows.Forms.TabPage();
		spaceBarGroupBox = new System.Windows.Forms.GroupBox();
		outputTabPage = new System.Windows.Forms.TabPage();
		outputOptionsGroupBox.SuspendLayout();
		shadingGroupBox.SuspendLayout();
		headingGroupBox.SuspendLayout();
		spaceBarVisibilityGroupBox.SuspendLayout();
		spaceBarTypeGroupBox.SuspendLayout();
		outputFileGroupBox.SuspendLayout();
		tabControl.SuspendLayout();
		headingTabPage.SuspendLayout();
		spaceBarTabPage.SuspendLayout();
		spaceBarGroupBox.SuspendLayout();
		outputTabPage.SuspendLayout();
		this.SuspendLayout();
		CancelBtn.Location = new System.Drawing.Point(313, 325);
		CancelBtn.TabIndex = 3;
		OkButton.Location = new System.Drawing.Point(8, 325);
		OkButton.TabIndex = 2;
		Divider.Location = new System.Drawing.Point(4, 317);
		Divider.Size = new System.Drawing.Size(393, 2);
		Divider.TabIndex = 1;
		outputOptionsGroupBox.Controls.Add(suppressOpenCheckBox);
		outputOptionsGroupBox.Location = new System.Drawing.Point(4, 80);
		outputOptionsGroupBox.Name = ResourceStrings.GetString(1387452301);
		outputOptionsGroupBox.Size = new System.Drawing.Size(372, 44);
		outputOptionsGroupBox.TabIndex = 1;
		outputOptionsGroupBox.TabStop = false;
		outputOptionsGroupBox.Text = ResourceStrings.GetString(1387452349);
		suppressOpenCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
					| System.Windows.Forms.AnchorStyles.Right)));
		suppressOpenCheckBox.Location = new System.Drawing.Point(8, 16);
		suppressOpenCheckBox.Name = ResourceStrings.GetString(1387452254);
		suppressOpenCheckBox.Size = new System.Drawing.Size(356, 21);
		suppressOpenCheckBox.TabIndex = 0;
		suppressOpenCheckBox.Text = ResourceStrings.GetString(1387452232);
		suppressOpenCheckBox.UseVisualStyleBackColor = true;
		shadingGroupBox.Controls.Add(cellShadingPatternComboBox);
		shadingGroupBox.Controls.Add(cellShadingPatternLabel);
		shadingGroupBox.Controls.Add(cellShadingStyleComboBox);
		shadingGroupBox.Controls.Add(cellShadingStyleLabel);
		shadingGroupBox.Controls.Add(rowShadingPatternComboBox);
		shadingGroupBox.Controls.Add(rowShadingPatternLabel);
		shadingGroupBox.Controls.Add(rowShadingStyleComboBox);
		shadingGroupBox.Controls.Add(rowShadingStyleLabel);
		shadingGroupBox.Location = new System.Drawing.Point(4, 148);
		shadingGroupBox.Name = ResourceStrings.GetString(1387452185);
		shadingGroupBox.Size = new System.Drawing.Size(372, 120);
		shadingGroupBox.TabIndex = 1;
		shadingGroupBox.TabStop = false;
		shadingGroupBox.Text = ResourceStrings.GetString(1387452169);
		cellShadingPatternComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
		cellShadingPatternComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		cellShadingPatternComboBox.FormattingEnabled = true;
		cellShadingPatternComboBox.ItemHeight = 20;
		cellShadingPatternComboBox.Location = new System.Drawing.Point(168, 84);
		cellShadingPatternComboBox.Name = ResourceStrings.GetString(1387452208);
		cellShadingPatternComboBox.Size = new System.Drawing.Size(148, 26);
		cellShadingPatternComboBox.TabIndex = 7;
		cellShadingPatternLabel.Location = new System.Drawing.Point(168, 64);
		cellShadingPatternLabel.Name = ResourceStrings.GetString(1387444925);
		cellShadingPatternLabel.Size = new System.Drawing.Size(112, 20);
		cellShadingPatternLabel.TabIndex = 6;
		cellShadingPatternLabel.Text = ResourceStrings.GetString(1387452206);
		cellShadingPatternLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		cellShadingStyleComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
		cellShadingStyleComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		cellShadingStyleComboBox.FormattingEnabled = true;
		cellShadingStyleComboBox.ItemHeight = 20;
		cellShadingStyleComboBox.Location = new System.Drawing.Point(168, 36);
		cellShadingStyleComboBox.Name = ResourceStrings.GetString(1387452099);
		cellShadingStyleComboBox.Size = new System.Drawing.Size(148, 26);
		cellShadingStyleComboBox.TabIndex = 5;
		cellShadingStyleLabel.Location = new System.Drawing.Point(168, 16);
		cellShadingStyleLabel.Name = ResourceStrings.GetString(1387450439);
		cellShadingStyleLabel.Size = new System.Drawing.Size(112, 20);
		cellShadingStyleLabel.TabIndex = 4;
		cellShadingStyleLabel.Text = ResourceStrings.GetString(1387452146);
		cellShadingStyleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		rowShadingPatternComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
		rowShadingPatternComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		rowShadingPatternComboBox.FormattingEnabled = true;
		rowShadingPatternComboBox.ItemHeight = 20;
		rowShadingPatternComboBox.Location = new System.Drawing.Point(8, 84);
		rowShadingPatternComboBox.Name = ResourceStrings.GetString(1387452053);
		rowShadingPatternComboBox.Size = new System.Drawing.Size(148, 26);
		rowShadingPatternComboBox.TabIndex = 3;
		rowShadingPatternLabel.Location = new System.Drawing.Point(8, 64);
		rowShadingPatternLabel.Name = ResourceStrings.GetString(1387435771);
		rowShadingPatternLabel.Size = new System.Drawing.Size(112, 20);
		rowShadingPatternLabel.TabIndex = 2;
		rowShadingPatternLabel.Text = ResourceStrings.GetString(1387452036);
		rowShadingPatternLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		rowShadingStyleComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
		rowShadingStyleComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		rowShadingStyleComboBox.FormattingEnabled = true;
		rowShadingStyleComboBox.ItemHeight = 20;
		rowShadingStyleComboBox.Location = new System.Drawing.Point(8, 36);
		rowShadingStyleComboBox.Name = ResourceStrings.GetString(1387452069);
		rowShadingStyleComboBox.Size = new System.Drawing.Size(148, 26);
		rowShadingStyleComboBox.TabIndex = 1;
		rowShadingStyleLabel.Location = new System.Drawing.Point(8, 16);
		rowShadingStyleLabel.Name = ResourceStrings.GetString(1387435669);
		rowShadingStyleLabel.Size = new System.Drawing.Size(112, 20);
		rowShadingStyleLabel.TabIndex = 0;
		rowShadingStyleLabel.Text = ResourceStrings.GetString(1387451987);
		rowShadingStyleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		headingGroupBox.Controls.Add(headingPreviewPanel);
		headingGroupBox.Controls.Add(headingFontPicker);
		headingGroupBox.Controls.Add(headingFontLabel);
		headingGroupBox.Location = new System.Drawing.Point(4, 8);
		headingGroupBox.Name = ResourceStrings.GetString(1387451982);
		headingGroupBox.Size = new System.Drawing.Size(372, 132);
		headingGroupBox.TabIndex = 0;
		headingGroupBox.TabStop = false;
		headingGroupBox.Text = ResourceStrings.GetString(1387452029);
		headingPreviewPanel.SetBorderColor(System.Drawing.Color.Silver);
		headingPreviewPanel.SetBarColor(System.Drawing.SystemColors.Window);
		headingPreviewPanel.SetGridColor(System.Drawing.Color.Silver);
		headingPreviewPanel.Location = new System.Drawing.Point(8, 64);
		headingPreviewPanel.Name = ResourceStrings.GetString(1387440640);
		headingPreviewPanel.SetLineColor(System.Drawing.Color.Silver);
		headingPreviewPanel.SetShowGrid(true);
		headingPreviewPanel.Size = new System.Drawing.Size(308, 60);
		headingPreviewPanel.SetBackgroundColor(System.Drawing.SystemColors.Window);
		headingPreviewPanel.TabIndex = 2;
		headingPreviewPanel.SetSampleText(ResourceStrings.GetString(1387440751));
		headingPreviewPanel.SetShadowColor(System.Drawing.Color.Silver);
		headingFontPicker.ForeColor = System.Drawing.SystemColors.WindowText;
		headingFontPicker.Location = new System.Drawing.Point(8, 36);
		headingFontPicker.Name = ResourceStrings.GetString(1387452014);
		headingFontPicker.SetFontName(ResourceStrings.GetString(1387432482));
		headingFontPicker.SetFontSize(9F);
		headingFontPicker.Size = new System.Drawing.Size(308, 24);
		headingFontPicker.TabIndex = 1;
		headingFontLabel.Location = new System.Drawing.Point(8, 16);
		headingFontLabel.Name = ResourceStrings.GetString(1387432183);
		headingFontLabel.Size = new System.Drawing.Size(112, 20);
		headingFontLabel.TabIndex = 0;
		headingFontLabel.Text = ResourceStrings.GetString(1387451908);
		headingFontLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		toolTip.AutoPopDelay = 5000;
		toolTip.InitialDelay = 500;
		toolTip.ReshowDelay = 100;
		spaceBarVisibilityGroupBox.Controls.Add(addSpaceBarCheckBox);
		spaceBarVisibilityGroupBox.Controls.Add(spaceBarTypeGroupBox);
		spaceBarVisibilityGroupBox.Location = new System.Drawing.Point(4, 140);
		spaceBarVisibilityGroupBox.Name = ResourceStrings.GetString(1387451941);
		spaceBarVisibilityGroupBox.Size = new System.Drawing.Size(372, 116);
		spaceBarVisibilityGroupBox.TabIndex = 1;
		spaceBarVisibilityGroupBox.TabStop = false;
		spaceBarVisibilityGroupBox.Text = ResourceStrings.GetString(1387451861);
		addSpaceBarCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
					| System.Windows.Forms.AnchorStyles.Right)));
		addSpaceBarCheckBox.Location = new System.Drawing.Point(8, 16);
		addSpaceBarCheckBox.Name = ResourceStrings.GetString(1387451866);
		addSpaceBarCheckBox.Size = new System.Drawing.Size(356, 21);
		addSpaceBarCheckBox.TabIndex = 0;
		addSpaceBarCheckBox.Text = ResourceStrings.GetString(1387451891);
		addSpaceBarCheckBox.UseVisualStyleBackColor = true;
		spaceBarTypeGroupBox.Controls.Add(spaceBarTypeOneRadioButton);
		spaceBarTypeGroupBox.Controls.Add(spaceBarTypeZeroRadioButton);
		spaceBarTypeGroupBox.Location = new System.Drawing.Point(8, 40);
		spaceBarTypeGroupBox.Name = ResourceStrings.GetString(1387451778);
		spaceBarTypeGroupBox.Size = new System.Drawing.Size(356, 68);
		spaceBarTypeGroupBox.TabIndex = 1;
		spaceBarTypeGroupBox.TabStop = false;
		spaceBarTypeGroupBox.Text = ResourceStrings.GetString(1387451826);
		spaceBarTypeOneRadioButton.AutoSize = true;
		spaceBarTypeOneRadioButton.Location = new System.Drawing.Point(12, 44);
		spaceBarTypeOneRadioButton.Name = ResourceStrings.GetString(1387451821);
		spaceBarTypeOneRadioButton.Size = new System.Drawing.Size(129, 16);
		spaceBarTypeOneRadioButton.TabIndex = 1;
		spaceBarTypeOneRadioButton.TabStop = true;
		spaceBarTypeOneRadioButton.Text = ResourceStrings.GetString(1387451739);
		spaceBarTypeOneRadioButton.UseVisualStyleBackColor = true;
		spaceBarTypeZeroRadioButton.AutoSize = true;
		spaceBarTypeZeroRadioButton.Location = new System.Drawing.Point(12, 20);
		spaceBarTypeZeroRadioButton.Name = ResourceStrings.GetString(1387451760);
		spaceBarTypeZeroRadioButton.Size = new System.Drawing.Size(200, 16);
		spaceBarTypeZeroRadioButton.TabIndex = 0;
		spaceBarTypeZeroRadioButton.TabStop = true;
		spaceBarTypeZeroRadioButton.Text = ResourceStrings.GetString(1387451755);
		spaceBarTypeZeroRadioButton.UseVisualStyleBackColor = true;
		spaceBarColorSelector.BackColor = System.Drawing.SystemColors.Window;
		spaceBarColorSelector.ForeColor = System.Drawing.SystemColors.WindowText;
		spaceBarColorSelector.Location = new System.Drawing.Point(8, 92);
		spaceBarColorSelector.Name = ResourceStrings.GetString(1387451698);
		spaceBarColorSelector.SetColor(System.Drawing.Color.Empty);
		spaceBarColorSelector.Size = new System.Drawing.Size(220, 24);
		spaceBarColorSelector.TabIndex = 9;
		spaceBarColorLabel.Location = new System.Drawing.Point(8, 72);
		spaceBarColorLabel.Name = ResourceStrings.GetString(1387444553);
		spaceBarColorLabel.Size = new System.Drawing.Size(112, 20);
		spaceBarColorLabel.TabIndex = 8;
		spaceBarColorLabel.Text = ResourceStrings.GetString(1387451680);
		spaceBarColorLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		fullWidthPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject(ResourceStrings.GetString(1387451609))));
		fullWidthPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
		fullWidthPanel.Location = new System.Drawing.Point(120, 36);
		fullWidthPanel.Name = ResourceStrings.GetString(1387451641);
		fullWidthPanel.Size = new System.Drawing.Size(32, 32);
		fullWidthPanel.TabIndex = 5;
		halfWidthPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject(ResourceStrings.GetString(1387451625))));
		halfWidthPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
		halfWidthPanel.Location = new System.Drawing.Point(8, 36);
		halfWidthPanel.Name = ResourceStrings.GetString(1387451529);
		halfWidthPanel.Size = new System.Drawing.Size(32, 32);
		halfWidthPanel.TabIndex = 2;
		fullWidthRadioButton.AutoSize = true;
		fullWidthRadioButton.Location = new System.Drawing.Point(156, 40);
		fullWidthRadioButton.Name = ResourceStrings.GetString(1387451577);
		fullWidthRadioButton.Size = new System.Drawing.Size(72, 16);
		fullWidthRadioButton.TabIndex = 6;
		fullWidthRadioButton.TabStop = true;
		fullWidthRadioButton.Text = ResourceStrings.GetString(1387451563);
		fullWidthRadioButton.UseVisualStyleBackColor = true;
		halfWidthRadioButton.AutoSize = true;
		halfWidthRadioButton.Location = new System.Drawing.Point(44, 40);
		halfWidthRadioButton.Name = ResourceStrings.GetString(1387451462);
		halfWidthRadioButton.Size = new System.Drawing.Size(72, 16);
		halfWidthRadioButton.TabIndex = 3;
		halfWidthRadioButton.TabStop = true;
		halfWidthRadioButton.Text = ResourceStrings.GetString(1387451464);
		halfWidthRadioButton.UseVisualStyleBackColor = true;
		spaceBarWidthLabel.Location = new System.Drawing.Point(8, 16);
		spaceBarWidthLabel.Name = ResourceStrings.GetString(1387444694);
		spaceBarWidthLabel.Size = new System.Drawing.Size(112, 20);
		spaceBarWidthLabel.TabIndex = 1;
		spaceBarWidthLabel.Text = ResourceStrings.GetString(1387451491);
		spaceBarWidthLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		styleImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject(ResourceStrings.GetString(1387432091))));
		styleImageList.TransparentColor = System.Drawing.Color.Transparent;
		styleImageList.Images.SetKeyName(0, ResourceStrings.GetString(1387437744));
		styleImageList.Images.SetKeyName(1, ResourceStrings.GetString(1387447350));
		styleImageList.Images.SetKeyName(2, ResourceStrings.GetString(1387437722));
		styleImageList.Images.SetKeyName(3, ResourceStrings.GetString(1387437821));
		styleImageList.Images.SetKeyName(4, ResourceStrings.GetString(1387437790));
		styleImageList.Images.SetKeyName(5, ResourceStrings.GetString(1387437876));
		styleImageList.Images.SetKeyName(6, ResourceStrings.GetString(1387447353));
		styleImageList.Images.SetKeyName(7, ResourceStrings.GetString(1387437738));
		styleImageList.Images.SetKeyName(8, ResourceStrings.GetString(1387447342));
		outputFileGroupBox.Controls.Add(browseButton);
		outputFileGroupBox.Controls.Add(outputFileTextBox);
		outputFileGroupBox.Controls.Add(outputFileLabel);
		outputFileGroupBox.Location = new System.Drawing.Point(4, 8);
		outputFileGroupBox.Name = ResourceStrings.GetString(1387451416);
		outputFileGroupBox.Size = new System.Drawing.Size(372, 64);
		outputFileGroupBox.TabIndex = 0;
		outputFileGroupBox.TabStop = false;
		outputFileGroupBox.Text = ResourceStrings.GetString(1387451400);
		browseButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
		browseButton.Location = new System.Drawing.Point(336, 28);
		browseButton.Name = ResourceStrings.GetString(1387457507);
		browseButton.Size = new System.Drawing.Size(28, 28);
		browseButton.TabIndex = 2;
		browseButton.UseVisualStyleBackColor = true;
		outputFileTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
					| System.Windows.Forms.AnchorStyles.Right)));
		outputFileTextBox.Location = new System.Drawing.Point(8, 36);
		outputFileTextBox.Name = ResourceStrings.GetString(1387447201);
		outputFileTextBox.Size = new System.Drawing.Size(328, 19);
		outputFileTextBox.TabIndex = 1;
		outputFileLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
					| System.Windows.Forms.AnchorStyles.Right)));
		outputFileLabel.Location = new System.Drawing.Point(8, 16);
		outputFileLabel.Name = ResourceStrings.GetString(1387457425);
		outputFileLabel.Size = new System.Drawing.Size(324, 20);
		outputFileLabel.TabIndex = 0;
		outputFileLabel.Text = ResourceStrings.GetString(1387457411);
		outputFileLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		buttonImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject(ResourceStrings.GetString(1387457466))));
		buttonImageList.TransparentColor = System.Drawing.Color.Transparent;
		buttonImageList.Images.SetKeyName(0, ResourceStrings.GetString(1387432127));
		tabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
					| System.Windows.Forms.AnchorStyles.Left)
					| System.Windows.Forms.AnchorStyles.Right)));
		tabControl.Controls.Add(headingTabPage);
		tabControl.Controls.Add(spaceBarTabPage);
		tabControl.Controls.Add(outputTabPage);
		tabControl.ItemSize = new System.Drawing.Size(42, 24);
		tabControl.Location = new System.Drawing.Point(4, 4);
		tabControl.Name = ResourceStrings.GetString(1387457370);
		tabControl.SelectedIndex = 0;
		tabControl.Size = new System.Drawing.Size(392, 309);
		tabControl.TabIndex = 0;
		headingTabPage.Controls.Add(headingGroupBox);
		headingTabPage.Controls.Add(shadingGroupBox);
		headingTabPage.Location = new System.Drawing.Point(4, 28);
		headingTabPage.Name = ResourceStrings.GetString(1387457352);
		headingTabPage.Size = new System.Drawing.Size(384, 277);
		headingTabPage.TabIndex = 0;
		headingTabPage.Text = ResourceStrings.GetString(1387457382);
		headingTabPage.UseVisualStyleBackColor = true;
		spaceBarTabPage.Controls.Add(spaceBarGroupBox);
		spaceBarTabPage.Controls.Add(spaceBarVisibilityGroupBox);
		spaceBarTabPage.Location = new System.Drawing.Point(4, 28);
		spaceBarTabPage.Name = ResourceStrings.GetString(1387457303);
		spaceBarTabPage.Size = new System.Drawing.Size(384, 277);
		spaceBarTabPage.TabIndex = 1;
		spaceBarTabPage.Text = ResourceStrings.GetString(1387457280);
		spaceBarTabPage.UseVisualStyleBackColor = true;
		spaceBarGroupBox.Controls.Add(spaceBarWidthLabel);
		spaceBarGroupBox.Controls.Add(halfWidthRadioButton);
		spaceBarGroupBox.Controls.Add(spaceBarColorSelector);
		spaceBarGroupBox.Controls.Add(fullWidthRadioButton);
		spaceBarGroupBox.Controls.Add(spaceBarColorLabel);
		spaceBarGroupBox.Controls.Add(halfWidthPanel);
		spaceBarGroupBox.Controls.Add(fullWidthPanel);
		spaceBarGroupBox.Location = new System.Drawing.Point(4, 8);
		spaceBarGroupBox.Name = ResourceStrings.GetString(1387457341);
		spaceBarGroupBox.Size = new System.Drawing.Size(372, 124);
		spaceBarGroupBox.TabIndex = 0;
		spaceBarGroupBox.TabStop = false;
		spaceBarGroupBox.Text = ResourceStrings.GetString(1387457325);
		outputTabPage.Controls.Add(outputFileGroupBox);
		outputTabPage.Controls.Add(outputOptionsGroupBox);
		outputTabPage.Location = new System.Drawing.Point(4, 28);
		outputTabPage.Name = ResourceStrings.GetString(1387457234);
		outputTabPage.Size = new System.Drawing.Size(384, 277);
		outputTabPage.TabIndex = 2;
		outputTabPage.Text = ResourceStrings.GetString(1387457216);
		outputTabPage.UseVisualStyleBackColor = true;
		this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.ClientSize = new System.Drawing.Size(401, 361);
		this.Controls.Add(tabControl);
		HelpManager.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.TableOfContents);
		this.Name = ResourceStrings.GetString(1387457277);
		HelpManager.SetShowHelp(this, true);
		this.Text = ResourceStrings.GetString(1387457277);
		this.Controls.SetChildIndex(OkButton, 0);
		this.Controls.SetChildIndex(CancelBtn, 0);
		this.Controls.SetChildIndex(Divider, 0);
		this.Controls.SetChildIndex(tabControl, 0);
		outputOptionsGroupBox.ResumeLayout(false);
		shadingGroupBox.ResumeLayout(false);
		headingGroupBox.ResumeLayout(false);
		spaceBarVisibilityGroupBox.ResumeLayout(false);
		spaceBarTypeGroupBox.ResumeLayout(false);
		spaceBarTypeGroupBox.PerformLayout();
		outputFileGroupBox.ResumeLayout(false);
		outputFileGroupBox.PerformLayout();
		tabControl.ResumeLayout(false);
		headingTabPage.ResumeLayout(false);
		spaceBarTabPage.ResumeLayout(false);
		spaceBarGroupBox.ResumeLayout(false);
		spaceBarGroupBox.PerformLayout();
		outputTabPage.ResumeLayout(false);
		this.ResumeLayout(false);
	}
	
	private void PreferencesForm_Load(object sender, System.EventArgs e)
	{
		// In the designer no settings are read.
		if (this.DesignMode) {
			return;
		}
		try {
			// DataTable.Copy copies both structure and rows, so settingsTable is a separate table
			// from the one GetDataTable returns.
			settingsTable = GetDataTable().Copy();
			LoadSettings();
		}
		catch (System.Exception exception) {
			// Any failure here, such as a missing row or a value that fails to convert in
			// LoadSettings, is reported and the dialog still opens, with the controls set before
			// the failure keeping their values.
			ErrorReporter.ShowError(this, exception);
		}
	}
	
	/// <summary>
	/// Shows the newly picked font in the preview panel; the finally block restores the cursor even
	/// when applying the font throws.
	/// </summary>
	private void headingFontPicker_FontChanged(object sender, FontEventArgs e)
	{
		try {
			try {
				this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
				headingPreviewPanel.Font = e.GetFont();
			}
			catch (System.Exception exception) {
				ErrorReporter.ShowError(this, exception);
			}
			
		}
		finally {
			this.Cursor = System.Windows.Forms.Cursors.Default;
		}
	}
	
	/// <summary>
	/// Lets the user pick the output file with a save dialog; the result replaces the text box only
	/// when the dialog is not cancelled.
	/// </summary>
	private void browseButton_Click(object sender, System.EventArgs e)
	{
		try {
			try {
				this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
				System.Windows.Forms.SaveFileDialog saveDialog = new System.Windows.Forms.SaveFileDialog();
				try {
					saveDialog.Title = AppInfo.AppTitle;
					string fileName = outputFileTextBox.Text;
					try {
						// FileInfo throws on an empty or malformed path; the empty catch then
						// leaves InitialDirectory unset so the dialog opens in its default folder.
						System.IO.FileInfo fileInfo = new System.IO.FileInfo(fileName);
						string directoryName = fileInfo.DirectoryName;
						saveDialog.InitialDirectory = directoryName;
					}
					catch {
					}
					
					if (System.Windows.Forms.DialogResult.Cancel == saveDialog.ShowDialog(this)) {
						// Returning here still runs both finally blocks, so the dialog is disposed
						// and the cursor reset.
						return;
					}
					
					outputFileTextBox.Text = saveDialog.FileName;
				}
				finally {
					saveDialog.Dispose();
				}
				
			}
			catch (System.Exception exception) {
				ErrorReporter.ShowError(this, exception);
			}
			
		}
		finally {
			this.Cursor = System.Windows.Forms.Cursors.Default;
		}
	}
	
	private void LoadSettings()
	{
		// Only the first row is read; a table with no rows throws, which the Load handler reports.
		System.Data.DataRow row = GetDataTable().Rows[0];
		// Boolean conversions and Enum.Parse throw on values they cannot read, stopping the method
		// part way.
		bool addSpaceBarVisBoolean = System.Convert.ToBoolean(row[SettingNames.ShowPreview]);
		bool halfWidthBoolean = System.Convert.ToBoolean(row[SettingNames.Landscape]);
		string headingTextColorString = System.Convert.ToString(row[SettingNames.TextColor]);
		string spaceBarString = System.Convert.ToString(row[SettingNames.ShowMode]);
		string headingFontString = System.Convert.ToString(row[SettingNames.TextFont]);
		string rowShadingStyleString = System.Convert.ToString(row[SettingNames.NodeColorStyle]);
		string rowShadingPatternStyleString = System.Convert.ToString(row[SettingNames.ItemColorStyle]);
		string cellShadingStyleString = System.Convert.ToString(row[SettingNames.LinkColorStyle]);
		string cellShadingPatternStyleString = System.Convert.ToString(row[SettingNames.TagColorStyle]);
		string outputFileString = System.Convert.ToString(row[SettingNames.ColumnDataPath]);
		bool autoOpenBoolean = System.Convert.ToBoolean(row[SettingNames.AutoOpen]);
		System.Drawing.ColorConverter colorConverter = new System.Drawing.ColorConverter();
		// ColorConverter and FontConverter parse the same string forms that SaveSettings writes
		// with ConvertToString, so values round-trip.
		System.Drawing.Color headingTextColor = (System.Drawing.Color)colorConverter.ConvertFromString(headingTextColorString);
		System.Drawing.FontConverter fontConverter = new System.Drawing.FontConverter();
		System.Drawing.Font headingFont = (System.Drawing.Font)fontConverter.ConvertFromString(headingFontString);
		Man.Windows.Tools.CategoryColorStyle rowShadingStyle = (Man.Windows.Tools.CategoryColorStyle)System.Enum.Parse(typeof(Man.Windows.Tools.CategoryColorStyle), rowShadingStyleString);
		Man.Windows.Tools.CategoryColorStyle rowShadingPatternStyle = (Man.Windows.Tools.CategoryColorStyle)System.Enum.Parse(typeof(Man.Windows.Tools.CategoryColorStyle), rowShadingPatternStyleString);
		Man.Windows.Tools.CategoryColorStyle cellShadingStyle = (Man.Windows.Tools.CategoryColorStyle)System.Enum.Parse(typeof(Man.Windows.Tools.CategoryColorStyle), cellShadingStyleString);
		Man.Windows.Tools.CategoryColorStyle cellShadingPatternStyle = (Man.Windows.Tools.CategoryColorStyle)System.Enum.Parse(typeof(Man.Windows.Tools.CategoryColorStyle), cellShadingPatternStyleString);
		addSpaceBarCheckBox.Checked = addSpaceBarVisBoolean;
		// The Landscape setting sets the width buttons: true means half width, false means full width.
		if (halfWidthBoolean) {
			halfWidthRadioButton.Checked = true;
		}
		else {
			fullWidthRadioButton.Checked = true;
		}
		
		spaceBarColorSelector.SetColor(headingTextColor);
		// Only an exact match with this resource string selects type one; any other stored value,
		// including an empty one, selects type zero.
		if (ResourceStrings.GetString(1387431147) == spaceBarString) {
			spaceBarTypeOneRadioButton.Checked = true;
		}
		else {
			spaceBarTypeZeroRadioButton.Checked = true;
		}
		
		// The picker takes name and size separately, while the preview receives the parsed font
		// itself.
		headingFontPicker.SetFontName(headingFont.Name);
		headingFontPicker.SetFontSize(headingFont.Size);
		headingPreviewPanel.Font = headingFont;
		SelectStyle(rowShadingStyle, rowShadingStyleComboBox);
		SelectStyle(rowShadingPatternStyle, rowShadingPatternComboBox);
		SelectStyle(cellShadingStyle, cellShadingStyleComboBox);
		SelectStyle(cellShadingPatternStyle, cellShadingPatternComboBox);
		outputFileTextBox.Text = outputFileString;
		// The check box is the inverse of AutoOpen: a stored true leaves it unchecked.
		suppressOpenCheckBox.Checked = !autoOpenBoolean;
	}
	
	/// <summary>
	/// Mirror of LoadSettings that writes the same eleven settings, under the same names, from the
	/// current control states.
	/// </summary>
	private void SaveSettings()
	{
		bool addSpaceBarVisBoolean = addSpaceBarCheckBox.Checked;
		// Starts at true, so Landscape is saved as false only when the full-width button is
		// checked; with neither button checked it stays true.
		bool halfWidthBoolean = true;
		if (fullWidthRadioButton.Checked) {
			halfWidthBoolean = false;
		}
		
		System.Drawing.Color headingTextColor = spaceBarColorSelector.GetColor();
		System.Drawing.ColorConverter colorConverter = new System.Drawing.ColorConverter();
		string headingTextColorString = colorConverter.ConvertToString(headingTextColor);
		// The value saved for type zero; LoadSettings accepts it because anything other than the
		// type-one string selects type zero.
		string spaceBarString = ResourceStrings.GetString(1387431272);
		if (spaceBarTypeOneRadioButton.Checked) {
			spaceBarString = ResourceStrings.GetString(1387431147);
		}
		
		System.Drawing.Font headingFont = headingFontPicker.GetSelectedFont();
		System.Drawing.FontConverter fontConverter = new System.Drawing.FontConverter();
		string headingFontString = fontConverter.ConvertToString(headingFont);
		string rowShadingStyleString = GetSelectedStyle(rowShadingStyleComboBox);
		string rowShadingPatternStyleString = GetSelectedStyle(rowShadingPatternComboBox);
		string cellShadingStyleString = GetSelectedStyle(cellShadingStyleComboBox);
		string cellShadingPatternStyleString = GetSelectedStyle(cellShadingPatternComboBox);
		string outputFileString = outputFileTextBox.Text;
		// Inverted back, so an unchecked box saves AutoOpen as true.
		bool autoOpenBoolean = !suppressOpenCheckBox.Checked;
		SetValue(SettingNames.ShowPreview, addSpaceBarVisBoolean);
		SetValue(SettingNames.Landscape, halfWidthBoolean);
		SetValue(SettingNames.TextColor, headingTextColorString);
		SetValue(SettingNames.ShowMode, spaceBarString);
		SetValue(SettingNames.TextFont, headingFontString);
		SetValue(SettingNames.NodeColorStyle, rowShadingStyleString);
		SetValue(SettingNames.ItemColorStyle, rowShadingPatternStyleString);
		SetValue(SettingNames.LinkColorStyle, cellShadingStyleString);
		SetValue(SettingNames.TagColorStyle, cellShadingPatternStyleString);
		SetValue(SettingNames.ColumnDataPath, outputFileString);
		SetValue(SettingNames.AutoOpen, autoOpenBoolean);
	}
	
	/// <summary>
	/// Each combo box gets its own ComboItem instances rather than shared ones.
	/// </summary>
	private void FillStyleComboBoxes()
	{
		rowShadingStyleComboBox.Items.Clear();
		rowShadingPatternComboBox.Items.Clear();
		cellShadingStyleComboBox.Items.Clear();
		cellShadingPatternComboBox.Items.Clear();
		for (int index = 0; index < styleDisplayNames.Length; index = index + 1) {
			string name = styleDisplayNames[index];
			string key = styleKeys[index];
			rowShadingStyleComboBox.Items.Add(new ComboItem(name, key));
			rowShadingPatternComboBox.Items.Add(new ComboItem(name, key));
			cellShadingStyleComboBox.Items.Add(new ComboItem(name, key));
			cellShadingPatternComboBox.Items.Add(new ComboItem(name, key));
		}
		
		// With nine entries lastIndex is 8, the default selection in all four boxes.
		int lastIndex = styleDisplayNames.Length - 1;
		rowShadingStyleComboBox.SelectedIndex = lastIndex;
		rowShadingPatternComboBox.SelectedIndex = lastIndex;
		cellShadingStyleComboBox.SelectedIndex = lastIndex;
		cellShadingPatternComboBox.SelectedIndex = lastIndex;
	}
	
	/// <summary>
	/// Finds the position of the enum value's name in styleKeys with a case-sensitive comparison;
	/// the combo items were added in that same order, so the position is also the item index.
	/// </summary>
	private void SelectStyle(Man.Windows.Tools.CategoryColorStyle value, ColorStyleComboBox comboBox)
	{
		string styleName = value.ToString();
		int pos = 0;
		for (int index = 0; index < styleKeys.Length; index = index + 1) {
			string key = styleKeys[index];
			if (styleName == key) {
				pos = index;
				break;
			}
			
		}
		
		// When no key matches, pos stays 0 and the first entry is selected, not the last one that
		// FillStyleComboBoxes chose as default.
		comboBox.SelectedIndex = pos;
	}
	
	private string GetSelectedStyle(ColorStyleComboBox comboBox)
	{
		// The cast assumes a selection exists; FillStyleComboBoxes always sets one and the
		// drop-down-list style gives no way to clear it.
		ComboItem item = (ComboItem)comboBox.SelectedItem;
		string kind = item.GetKey();
		return kind;
	}
	
	/// <summary>
	/// Saves the control states into the settings before the base check, so SaveSettings runs even
	/// when base.Validate returns false.
	/// </summary>
	protected override bool Validate()
	{
		SaveSettings();
		return base.Validate();
	}
}
