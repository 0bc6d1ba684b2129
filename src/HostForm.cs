/*
 * An empty top-level window: InitializeComponent creates the components container and sets
 * font-based scaling and the caption, and Dispose releases that container.
 */
using System.ComponentModel;
using System.Windows.Forms;

public sealed class HostForm : Form
{
    private IContainer components;

    public HostForm()
    {
        InitializeComponent();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        components = new Container();
        AutoScaleMode = AutoScaleMode.Font;
        Text = "Ж";
    }
}
