/*
 * A rich text box that renders its contents onto printed pages through the native EM_FORMATRANGE
 * message. A PrintPage handler calls FormatPage with a character range. FormatPage converts the
 * page and margin rectangles from hundredths of an inch to twips and packs them, together with the
 * printer's device context, into an unmanaged FORMATRANGE block that it sends to the control. The
 * returned index tells the caller where the next page starts.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

internal sealed class PrintableRichTextBox : RichTextBox
{
    /// <summary>
    /// 1081 is WM_USER (1024) plus 57, the rich edit EM_FORMATRANGE message.
    /// </summary>
    private const int EM_FORMATRANGE = 1081;
    /// <summary>
    /// 1440 twips per inch divided by 100, so a 100-unit margin (one inch) becomes 1440 twips.
    /// </summary>
    private const double TwipsPerHundredthInch = 14.4;

    private IContainer components;

    [DllImport("User32.dll", EntryPoint = "SendMessage", CharSet = CharSet.Unicode)]
    internal static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

    internal PrintableRichTextBox()
    {
        InitializeComponent();
        DetectUrls = false;
    }

    // 지정한 문자 범위를 인쇄 페이지에 그리고, 페이지에 들어간 마지막 문자 다음 위치를 돌려준다.
    internal int FormatPage(int charFrom, int charTo, PrintPageEventArgs e)
    {
        CharacterRange range = new CharacterRange();
        range.Min = charFrom;
        range.Max = charTo;

        // The device context must be released before returning, because the Graphics object cannot
        // draw while its HDC is held.
        IntPtr hdc = e.Graphics.GetHdc();

        FormatRange format = new FormatRange();
        format.CharRange = range;
        format.Hdc = hdc;
        format.HdcTarget = hdc;
        format.MarginRect = ToTwips(e.MarginBounds);
        format.PageRect = ToTwips(e.PageBounds);

        IntPtr buffer = Marshal.AllocCoTaskMem(Marshal.SizeOf(typeof(FormatRange)));
        Marshal.StructureToPtr(format, buffer, false);
        // A wParam of 1 tells the control to render the range rather than only measure it.
        IntPtr result = SendMessage(Handle, EM_FORMATRANGE, new IntPtr(1), buffer);
        Marshal.FreeCoTaskMem(buffer);

        e.Graphics.ReleaseHdc(hdc);
        // The result is the index of the first character that did not fit; the caller passes it as
        // charFrom for the next page and stops once it reaches the end of the text.
        return result.ToInt32();
    }

    private static NativeRect ToTwips(Rectangle bounds)
    {
        NativeRect rect = new NativeRect();
        // Convert.ToInt32 rounds to the nearest integer, so a top bound of 50 becomes 720 and a
        // bound of 3 (43.2) becomes 43.
        rect.Top = Convert.ToInt32(bounds.Top * TwipsPerHundredthInch);
        rect.Bottom = Convert.ToInt32(bounds.Bottom * TwipsPerHundredthInch);
        rect.Left = Convert.ToInt32(bounds.Left * TwipsPerHundredthInch);
        rect.Right = Convert.ToInt32(bounds.Right * TwipsPerHundredthInch);
        return rect;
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

    private struct CharacterRange
    {
        internal int Min;
        internal int Max;
    }

    /// <summary>
    /// The field order must match the native FORMATRANGE layout that StructureToPtr copies;
    /// reordering the fields would corrupt the message.
    /// </summary>
    private struct FormatRange
    {
        internal IntPtr Hdc;
        internal IntPtr HdcTarget;
        internal NativeRect MarginRect;
        internal NativeRect PageRect;
        internal CharacterRange CharRange;
    }

    private struct NativeRect
    {
        internal int Left;
        internal int Top;
        internal int Right;
        internal int Bottom;
    }
}
