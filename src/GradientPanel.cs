#pragma warning disable 1591

using System;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Security.Permissions;


/// <summary>
/// Fills the client area with a two-color linear gradient and draws up to two 1-pixel borders. The
/// base background color and image setters are bypassed.
/// </summary>
[DefaultProperty("Text")]
public sealed class GradientPanel : System.Windows.Forms.Panel
{
    #region Contructors / Destructors & Dispose

    public GradientPanel()
    {

        //enable double buffering
        this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        // UserPaint with AllPaintingInWmPaint sends all drawing through OnPaint, and ResizeRedraw
        // stretches the gradient over the full area after each resize.
        this.SetStyle(ControlStyles.UserPaint, true);
        this.SetStyle(ControlStyles.ResizeRedraw, true);
        this.SetStyle(ControlStyles.DoubleBuffer, true);
        this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);

        InitializeComponent();

        // These defaults are the same system colors that Color.Empty maps to in the setters.
        m_colorBegin = System.Drawing.SystemColors.ControlDark;
        m_colorEnd = System.Drawing.SystemColors.ControlLightLight;
        m_gradientMode = GradientStyle.Vertical;
        m_borderColor = System.Drawing.SystemColors.ControlDark;
        m_borderShadowColor = System.Drawing.SystemColors.ControlLightLight;
        m_drawInlineBorder = true;
        m_drawOutlineBorder = true;
        m_gammaCorrection = false;
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            if (components != null)
                components.Dispose();
        }

        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
    }

    #endregion

    #region Properties

    /// <summary>
    /// The color the gradient begins with.
    ///  This may be set to Color.Empty in which case the gradient
    ///  will begin with SystemColors.ControlDark.
    /// </summary>
    public Color GetStartColor()
    {
        return m_colorBegin;
    }

    public void SetStartColor(Color value)
    {
        // Color.Empty is replaced by the system default, so the brush and pens always get a real
        // color.
        if (Color.Empty == value)
            m_colorBegin = System.Drawing.SystemColors.ControlDark;
        else
            m_colorBegin = value;
        // Refresh repaints at once; the color setters repaint even when the value is unchanged,
        // while the flag setters repaint only on a change.
        Refresh();
    }


    /// <summary>
    /// The color the gradient ends with.
    ///  This may be set to Color.Empty in which case the gradient
    ///  will complete with SystemColors.ControlLightLight.
    /// </summary>
    public Color GetEndColor()
    {
        return m_colorEnd;
    }

    public void SetEndColor(Color value)
    {
        if (Color.Empty == value)
            m_colorEnd = System.Drawing.SystemColors.ControlLightLight;
        else
            m_colorEnd = value;
        Refresh();
    }



    /// <summary>
    /// The direction in which the gradient is drawn.
    /// </summary>
    public GradientStyle GetGradientStyle()
    {
        return m_gradientMode;
    }

    public void SetGradientStyle(GradientStyle value)
    {
        m_gradientMode = value;
        Refresh();
    }

    /// <summary>
    /// When GammaCorrection is set to true, gamma correction is
    ///  applied to the gradient blend.
    /// </summary>
    public bool GetGammaCorrection()
    {
        return m_gammaCorrection;
    }

    public void SetGammaCorrection(bool value)
    {
        if (value != m_gammaCorrection)
        {
            m_gammaCorrection = value;
            Refresh();
        }
    }


    /// <summary>
    /// The outer border color.
    ///  This may also be set to Color.Empty, in which case
    ///  SystemColors.ControlDark will be used.
    /// </summary>
    public Color GetShadowColor()
    {
        return m_borderColor;
    }

    public void SetShadowColor(Color value)
    {
        if (Color.Empty == value)
            m_borderColor = System.Drawing.SystemColors.ControlDark;
        else
            m_borderColor = value;
        Refresh();
    }

    /// <summary>
    /// The inner border color.
    ///  This may also be set to Color.Empty, in which case
    ///  SystemColors.ControlLightLight will be used.
    /// </summary>
    public Color GetHighlightColor()
    {
        return m_borderShadowColor;
    }

    public void SetHighlightColor(Color value)
    {
        if (Color.Empty == value)
            m_borderShadowColor = System.Drawing.SystemColors.ControlLightLight;
        else
            m_borderShadowColor = value;
        Refresh();
    }

    /// <summary>
    /// Whether the inner border is rendered.
    /// </summary>
    public bool GetShowInnerBorder()
    {
        return m_drawInlineBorder;
    }

    public void SetShowInnerBorder(bool value)
    {
        if (value != m_drawInlineBorder)
        {
            m_drawInlineBorder = value;
            Refresh();
        }
    }

    /// <summary>
    /// Whether the outer border is rendered.
    /// </summary>
    public bool GetShowOuterBorder()
    {
        return m_drawOutlineBorder;
    }

    public void SetShowOuterBorder(bool value)
    {
        if (value != m_drawOutlineBorder)
        {
            m_drawOutlineBorder = value;
            Refresh();
        }
    }

    #endregion

    #region Event Overrides

    protected override void OnPaint(PaintEventArgs e)
    {
        DrawGradientPanel(e);
    }

    private void DrawGradientPanel(PaintEventArgs e)
    {
        Graphics g = e.Graphics;

        Rectangle rFrame = this.ClientRectangle;

        if ((rFrame.Width <= 0) || (rFrame.Height <= 0))
            return;

        // Each enabled border takes 1 pixel on every side; a 100 by 50 client with both borders
        // leaves a 96 by 46 frame at 2,2.
        if (m_drawInlineBorder)
        {
            rFrame.Inflate(-1, -1);
        }

        if (m_drawOutlineBorder)
        {
            rFrame.Inflate(-1, -1);
        }


        // Set gradient mode
        LinearGradientMode mode = LinearGradientMode.Vertical;

        // Vertical and any unlisted style keep the vertical gradient.
        switch (m_gradientMode)
        {
            case GradientStyle.BackwardDiagonal:
                mode = LinearGradientMode.BackwardDiagonal;
                break;
            case GradientStyle.ForwardDiagonal:
                mode = LinearGradientMode.ForwardDiagonal;
                break;
            case GradientStyle.Horizontal:
                mode = LinearGradientMode.Horizontal;
                break;
        }


        // Determine the gradient to use and draw it.
        Color beginColor = m_colorBegin;
        Color endColor = m_colorEnd;


        // Account for 1px border around this control.
        Rectangle r = this.ClientRectangle;

        if (m_drawInlineBorder)
        {
            r.Inflate(-1, -1);
        }

        // The brush spans the same rectangle it fills, so the start and end colors sit exactly at
        // its edges. A panel too small to leave any inside has nothing to fill.
        if ((r.Width > 0) && (r.Height > 0))
        {
            LinearGradientBrush brush = new LinearGradientBrush(r, beginColor, endColor, mode);
            brush.GammaCorrection = m_gammaCorrection;

            g.FillRectangle(brush, r);

            brush.Dispose();
        }


        // Draw the borders around this control, if any is enabled.
        if (m_drawOutlineBorder || m_drawInlineBorder)
        {
            // A 1-pixel pen covers width plus one pixels. For a 100 by 50 client with both borders
            // the inner rectangle is 1,1,97,47 covering pixels 1 to 98, and the outer is 0,0,99,49
            // covering 0 to 99.
            rFrame.Width = rFrame.Width - 1; // Need to pull the width/height back one so that the entire border can be seen.
            rFrame.Height = rFrame.Height - 1;


            if (m_drawOutlineBorder && m_drawInlineBorder)
            {
                // Draw TWO Borders around GradientPanel...
                rFrame.Inflate(1, 1);
                using (Pen pen = new Pen(m_borderShadowColor, 1)) g.DrawRectangle(pen, rFrame);

                rFrame.Inflate(1, 1);
                using (Pen pen = new Pen(m_borderColor, 1)) g.DrawRectangle(pen, rFrame);
            }
            else if (m_drawOutlineBorder)
            {
                // Draw a single border in the inner border color.
                rFrame.Inflate(1, 1);
                using (Pen pen = new Pen(m_borderShadowColor, 1)) g.DrawRectangle(pen, rFrame);
            }
            else
            {
                // Draw a single border in the outer border color.
                rFrame.Inflate(1, 1);
                using (Pen pen = new Pen(m_borderColor, 1)) g.DrawRectangle(pen, rFrame);
            }
        }
    }

    /*
     * The gradient replaces the base background color, so the
     * setter does nothing.
     */
    public Color GetBackColor()
    {
        return base.BackColor;
    }

    public void SetBackColor(Color value)
    {
        /* NOP */
    }

    /*
     * The gradient replaces the base background image, so the
     * setter does nothing.
     */
    public Image GetBackgroundImage()
    {
        return base.BackgroundImage;
    }

    public void SetBackgroundImage(Image value)
    {
        /* NOP */
    }

    /*
     * The gradient replaces the base background image layout, so the
     * setter does nothing.
     */
    public ImageLayout GetBackgroundImageLayout()
    {
        return base.BackgroundImageLayout;
    }

    public void SetBackgroundImageLayout(ImageLayout value)
    {
        /* NOP */
    }

    /// <summary>
    /// Same compare-and-swap retry as the other subscription methods, so concurrent adds and
    /// removes are not lost.
    /// </summary>
    public void AddBackColorChanged(EventHandler value)
    {
        for (;;)
        {
            EventHandler original = m_backColorChanged;
            EventHandler updated = (EventHandler)Delegate.Combine(original, value);
            if (System.Threading.Interlocked.CompareExchange(ref m_backColorChanged, updated, original) == original)
            {
                break;
            }
        }
    }

    public void RemoveBackColorChanged(EventHandler value)
    {
        for (;;)
        {
            EventHandler original = m_backColorChanged;
            EventHandler updated = (EventHandler)Delegate.Remove(original, value);
            if (System.Threading.Interlocked.CompareExchange(ref m_backColorChanged, updated, original) == original)
            {
                break;
            }
        }
    }

    public void AddBackgroundImageChanged(EventHandler value)
    {
        for (;;)
        {
            EventHandler original = m_backgroundImageChanged;
            EventHandler updated = (EventHandler)Delegate.Combine(original, value);
            if (System.Threading.Interlocked.CompareExchange(ref m_backgroundImageChanged, updated, original) == original)
            {
                break;
            }
        }
    }

    public void RemoveBackgroundImageChanged(EventHandler value)
    {
        for (;;)
        {
            EventHandler original = m_backgroundImageChanged;
            EventHandler updated = (EventHandler)Delegate.Remove(original, value);
            if (System.Threading.Interlocked.CompareExchange(ref m_backgroundImageChanged, updated, original) == original)
            {
                break;
            }
        }
    }

    public void AddBackgroundImageLayoutChanged(EventHandler value)
    {
        for (;;)
        {
            EventHandler original = m_backgroundImageLayoutChanged;
            EventHandler updated = (EventHandler)Delegate.Combine(original, value);
            if (System.Threading.Interlocked.CompareExchange(ref m_backgroundImageLayoutChanged, updated, original) == original)
            {
                break;
            }
        }
    }

    public void RemoveBackgroundImageLayoutChanged(EventHandler value)
    {
        for (;;)
        {
            EventHandler original = m_backgroundImageLayoutChanged;
            EventHandler updated = (EventHandler)Delegate.Remove(original, value);
            if (System.Threading.Interlocked.CompareExchange(ref m_backgroundImageLayoutChanged, updated, original) == original)
            {
                break;
            }
        }
    }

    // The base notifications are suppressed.
    protected override void OnBackColorChanged(EventArgs e)
    {
    }

    protected override void OnBackgroundImageChanged(EventArgs e)
    {
    }

    protected override void OnBackgroundImageLayoutChanged(EventArgs e)
    {
    }

    #endregion

    #region Member Data

    private System.ComponentModel.IContainer components;

    /// <summary>
    /// The colors the gradient begins and ends with.
    /// </summary>
    private Color m_colorBegin;
    private Color m_colorEnd;

    /// <summary>
    /// The outer border color.
    /// </summary>
    private Color m_borderColor;

    /// <summary>
    /// The inner border color.
    /// </summary>
    private Color m_borderShadowColor;

    /// <summary>
    ///  The direction of the gradient.
    /// </summary>
    private GradientStyle m_gradientMode;

    /// <summary>
    /// Indicates whether to render the outer border.
    /// </summary>
    private bool m_drawOutlineBorder;

    /// <summary>
    /// Indicates whether to render the inner border.
    /// </summary>
    private bool m_drawInlineBorder;

    /// <summary>
    /// Indicates whether to correct gamma.
    /// </summary>
    private bool m_gammaCorrection;

    private EventHandler m_backColorChanged;
    private EventHandler m_backgroundImageChanged;
    private EventHandler m_backgroundImageLayoutChanged;
    #endregion
}
