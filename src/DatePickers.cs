/*
 * Three DateTimePicker variants that differ in the custom format string they apply, and in the
 * last one an up-down spinner replaces the drop-down calendar. Each constructor sets CustomFormat
 * before switching Format to Custom, and disables the input method editor for the control. The
 * component containers start empty and are only disposed.
 */
using System.ComponentModel;
using System.Windows.Forms;

public sealed class CustomDatePicker : DateTimePicker
{
    private IContainer components;
    public CustomDatePicker()
    {
        InitializeComponent();
        CustomFormat = ResourceStrings.cld(1387435989);
        // CustomFormat is used only while Format is Custom; without this line the control keeps
        // its default long-date display.
        Format = DateTimePickerFormat.Custom;
        ImeMode = ImeMode.Disable;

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
    }
}

public sealed class CustomFormatPicker : DateTimePicker
{
    private IContainer components;
    public CustomFormatPicker()
    {
        InitializeComponent();
        // The constructor sets the same properties as CustomDatePicker, so the format string is
        // the only difference.
        CustomFormat = ResourceStrings.cld(1387442421);
        Format = DateTimePickerFormat.Custom;
        ImeMode = ImeMode.Disable;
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
    }
}

public sealed class UpDownDatePicker : DateTimePicker
{
    private IContainer components;
    public UpDownDatePicker()
    {
        InitializeComponent();
        CustomFormat = ResourceStrings.cld(1387440933);
        Format = DateTimePickerFormat.Custom;
        // Spin buttons replace the drop-down calendar, and the arrows change whichever field of
        // the custom format is selected.
        ShowUpDown = true;
        ImeMode = ImeMode.Disable;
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
    }
}
