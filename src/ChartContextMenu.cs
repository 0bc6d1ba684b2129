/*
 * A chart control with a right-click menu that holds one properties item, also bound to Ctrl+P,
 * which opens a modal properties dialog for this chart. The constructor builds the menu and image
 * list, attaches the menu and wires the click handler. The handler shows a wait cursor, opens the
 * dialog and reports any exception instead of letting it escape.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Windows.Forms.DataVisualization.Charting;

sealed class ChartContextMenu : Chart
{
    private IContainer components;
    private ContextMenuStrip contextMenu;
    private ToolStripMenuItem propertiesMenuItem;
    private ImageList imageList;

    public ChartContextMenu()
    {
        InitializeComponent();
        contextMenu.RenderMode = ToolStripRenderMode.System;
        ContextMenuStrip = contextMenu;
        propertiesMenuItem.Click += PropertiesMenuItem_Click;
        // The icon is looked up by key with the same argument used for image 11 in
        // InitializeComponent.
        propertiesMenuItem.Image = imageList.Images[ResourceStrings.cld(1387445975)];
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            if (components != null)
            {
                components.Dispose();
            }
        }
        base.Dispose(disposing);
    }
    private void InitializeComponent()
    {
        components = new Container();
        ComponentResourceManager resources = new ComponentResourceManager(typeof(ChartContextMenu));
        contextMenu = new ContextMenuStrip(components);
        propertiesMenuItem = new ToolStripMenuItem();
        imageList = new ImageList(components);
        contextMenu.SuspendLayout();
        ((ISupportInitialize)(this)).BeginInit();
        SuspendLayout();
        contextMenu.Items.AddRange(new ToolStripItem[] { propertiesMenuItem });
        contextMenu.Name = ResourceStrings.cld(1387431968);
        contextMenu.Size = new Size(178, 26);
        propertiesMenuItem.Name = ResourceStrings.cld(1387442526);
        propertiesMenuItem.Size = new Size(177, 22);
        propertiesMenuItem.ShortcutKeys = (Keys.P | Keys.Control);
        propertiesMenuItem.Text = ResourceStrings.cld(1387442505);
        imageList.ImageStream = ((ImageListStreamer)(resources.GetObject(ResourceStrings.cld(1387432091))));
        imageList.TransparentColor = Color.Transparent;
        imageList.Images.SetKeyName(0, ResourceStrings.cld(1387431124));
        imageList.Images.SetKeyName(1, ResourceStrings.cld(1387431129));
        imageList.Images.SetKeyName(2, ResourceStrings.cld(1387442454));
        imageList.Images.SetKeyName(3, ResourceStrings.cld(1387442439));
        imageList.Images.SetKeyName(4, ResourceStrings.cld(1387442440));
        imageList.Images.SetKeyName(5, ResourceStrings.cld(1387442490));
        imageList.Images.SetKeyName(6, ResourceStrings.cld(1387442476));
        imageList.Images.SetKeyName(7, ResourceStrings.cld(1387442398));
        imageList.Images.SetKeyName(8, ResourceStrings.cld(1387445949));
        imageList.Images.SetKeyName(9, ResourceStrings.cld(1387442368));
        imageList.Images.SetKeyName(10, ResourceStrings.cld(1387431175));
        imageList.Images.SetKeyName(11, ResourceStrings.cld(1387445975));
        contextMenu.ResumeLayout(false);
        ((ISupportInitialize)(this)).EndInit();
        ResumeLayout(false);
    }
    private void PropertiesMenuItem_Click(object sender, EventArgs e)
    {
        try
        {
            Cursor = Cursors.WaitCursor;
            ShowChartProperties(this);
        }

        catch (Exception ex)
        {
            ErrorReporter.ShowError(this, ex);
        }
        finally
        {
            // Placed in finally so the cursor is restored even when the dialog throws.
            Cursor = Cursors.Default;
        }
    }
    private void ShowChartProperties(Chart chart)
    {
        ChartPropertiesDialog dialog = new ChartPropertiesDialog();
        try
        {
            dialog.SetChart(chart);
            dialog.ShowDialog(FindForm());
        }
        finally
        {
            // Disposed in finally, so the dialog is released even when SetChart or ShowDialog
            // throws.
            dialog.Dispose();
        }
    }
}
