/*
 * A tooltip with fixed timings: it appears 500 ms after the pointer rests, stays 5 seconds, and
 * reappears after 100 ms when the pointer moves between controls.
 */
using System.ComponentModel;
using System.Windows.Forms;

public sealed class DelayedToolTip : ToolTip
{
    private IContainer components;

    public DelayedToolTip()
    {
        InitializeComponent();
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
        AutoPopDelay = 5000;
        InitialDelay = 500;
        ReshowDelay = 100;
    }
}
