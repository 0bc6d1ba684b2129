#pragma warning disable 1591

using System;
using System.Windows.Forms.DataVisualization.Charting;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization;
using System.Drawing;


/// <summary>
/// Previews the selected entry of the tile set as a bordered cell grid, in normal or mirrored
/// layout, and raises the index-changed handlers whenever the one-based selection changes.
/// </summary>
internal sealed class TilePreview : System.Windows.Forms.Panel
{

    #region Constructor, Destructor and DoWork.

    private System.ComponentModel.IContainer components;
    /// <summary>
    /// Handlers added through AddIndexChanged; null while none are registered.
    /// </summary>
    private EventHandler _indexChangedEvent = null;

    public TilePreview()
    {

        // Set double buffering to avoid flicker.
        this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        // UserPaint with AllPaintingInWmPaint sends all drawing through OnPaint, and ResizeRedraw
        // repaints the whole client area after a size change instead of only the newly exposed
        // strip.
        this.SetStyle(ControlStyles.UserPaint, true);
        this.SetStyle(ControlStyles.DoubleBuffer, true);
        this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
        this.SetStyle(ControlStyles.ResizeRedraw, true);

        // Initialize the control (includes InitializeComponent).
        InitializeComponent();

        // Set defaults.
        this.Font = new Font(ResourceStrings.cld(1387450129), 10);
        this.BackColor = Color.White;
        this.ForeColor = Color.Green;
        _uMirrored = false;
        BuildClipNormal();

        _uCaption = string.Empty;
        _uCurrentTile = new StringBuffer();

        // Position 0 means nothing is selected yet; the first paint with a non-empty set moves it
        // to 1.
        this._uCurrentPosition = 0;
        this._uItemCount = 0;
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        // If we are disposing (not finalizing).
        if (disposing && (components != null))
        {
            components.Dispose();
        }

        // Dispose the base container.
        base.Dispose(disposing);
    }

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
    }

    #endregion

    #region Events.

    internal void AddIndexChanged(EventHandler value)
    {
        // Retry until no other thread replaced the delegate between the read and the swap, so
        // concurrent subscriptions are not lost.
        for (;;)
        {
            EventHandler original = _indexChangedEvent;
            EventHandler updated = (EventHandler)Delegate.Combine(original, value);
            if (System.Threading.Interlocked.CompareExchange(ref _indexChangedEvent, updated, original) == original)
            {
                break;
            }
        }
    }

    internal void RemoveIndexChanged(EventHandler value)
    {
        // Same retry as the add; removing a handler that is not in the list leaves the list
        // unchanged.
        for (;;)
        {
            EventHandler original = _indexChangedEvent;
            EventHandler updated = (EventHandler)Delegate.Remove(original, value);
            if (System.Threading.Interlocked.CompareExchange(ref _indexChangedEvent, updated, original) == original)
            {
                break;
            }
        }
    }

    #endregion

    #region Method - Public. The framework API.

    /// <summary>
    /// Return whether the control draws in the mirrored layout.
    /// </summary>
    public bool IsMirrored()
    {
        return this._uMirrored;
    }

    /// <summary>
    /// Margins and border width depend on the layout, so the clip is rebuilt before the repaint.
    /// </summary>
    public void SetMirrored(bool mirrored)
    {
        this._uMirrored = mirrored;
        this.BuildClip();
        this.Invalidate();
    }

    internal string GetCaption()
    {
        return _uCaption;
    }

    internal void SetCaption(string @value)
    {
        this._uCaption = @value;
        this._uCaptionCopy = this._uCaption;
        this.Invalidate();
    }

    /// <summary>
    /// This object holds the items to display.
    /// </summary>
    internal BufferHolder GetTileSet()
    {
        return _uTileSet;
    }

    /// <summary>
    /// This object holds the items to display.
    /// </summary>
    internal void SetTileSet(BufferHolder @value)
    {
        // A null set is accepted and the count keeps its old value until the next paint resets it
        // to 0.
        this._uTileSet = @value;

        if (this._uTileSet != null)
        {
            this._uItemCount = this._uTileSet.GetList().Count;
        }

        this.Invalidate();
    }

    /// <summary>
    /// Returns the one-based position of the displayed item.
    /// </summary>
    internal int GetSelectedIndex()
    {
        return this._uCurrentPosition;
    }

    /// <summary>
    /// Sets the one-based position of the displayed item.
    /// </summary>
    internal void SetSelectedIndex(int @value)
    {
        // Handlers fire only on a real change, after the repaint is queued. Out-of-range values
        // are stored as given and clamped at the next paint.
        if (@value != this._uCurrentPosition)
        {
            this._uCurrentPosition = @value;
            this.Invalidate();

            EventHandler handler = _indexChangedEvent;
            if (handler != null)
            {
                handler(this, new EventArgs());
            }
        }
    }

    internal int GetItemCount()
    {
        return _uItemCount;
    }

    /// <summary>
    /// tileSet must not be null because its count is read. The index is set before the count,
    /// so handlers raised by SetSelectedIndex still see the previous item count.
    /// </summary>
    internal void SetTileSetAndIndex(BufferHolder tileSet, int currentPosition)
    {
        _uTileSet = tileSet;

        this.SetSelectedIndex(currentPosition);
        this._uItemCount = tileSet.GetList().Count;

        this.Invalidate();
    }

    #endregion

    #region Methods - Private. These provide the work of the class.

    /// <summary>
    /// All drawing is handled within DrawPanel.
    /// </summary>
    protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
    {
        // In the designer the grid is not drawn.
        if (this.DesignMode)
        {
            return;
        }

        this.DrawPanel(e);
    }

    /// <summary>
    /// Make sure to rebuild the clip rectangle when user resizes control.
    /// </summary>
    protected override void OnResize(System.EventArgs e)
    {
        base.OnResize(e);
        this.BuildClip();
    }

    /// <summary>
    /// Repaint when the font changes.
    /// </summary>
    protected override void OnFontChanged(System.EventArgs e)
    {
        base.OnFontChanged(e);

        this.Invalidate();
    }

    /// <summary>
    /// Do the painting.
    /// </summary>
    /// <param name="e"></param>
    private void DrawPanel(PaintEventArgs e)
    {
        Rectangle area = this.ClientRectangle;
        // A zero-size or minimized control has nothing to draw.
        if ((area.Width <= 0) || (area.Height <= 0))
        {
            return;
        }

        Graphics graphics = e.Graphics;

        // Update the current item?
        if (this._uTileSet == null)
        {
            _uCurrentTile = null;
            _uItemCount = 0;
        }
        else
        {
            // Be sure the
            // current position is good use.
            int tileCount = this._uTileSet.GetList().Count;
            if (tileCount == 0)
            {
                _uCurrentTile = null;
            }
            else
            {
                // Clamp the position into 1..count, for example 0 becomes 1 and 5 becomes 3 when
                // there are 3 entries. SetSelectedIndex raises the change handlers, so they can
                // run from inside painting.
                if (this._uCurrentPosition <= 0)
                {
                    this.SetSelectedIndex(1);
                }
                if (tileCount < this._uCurrentPosition)
                {
                    this.SetSelectedIndex(tileCount);
                }

                int currentPositionIndex = this._uCurrentPosition - 1;
                // The stored position is one-based and the list is indexed from zero.
                _uCurrentTile = this._uTileSet.GetList().GetItem(currentPositionIndex);
            }

            // The count is refreshed on every paint so GetItemCount follows changes made to the
            // list after SetTileSet.
            _uItemCount = tileCount;
        }

        if (_uMirrored)
        {
            // _uCurrentTile is null here when there is no set or it is empty. Left and right margins
            // both use _uMarginX, top and bottom both use _uMarginY.
            GridRenderer.DrawMirroredCellGridWithMargins(
                    area,
                    graphics,
                    _uCurrentTile,
                    _uMarginX,
                    _uMarginY,
                    _uMarginX,
                    _uMarginY,
                    _uBorderWidth,
                    this.BackColor, this.ForeColor, this.Font,
                    _uClip);
        }
        else
        {
            GridRenderer.DrawCellGridWithMargins(
                    area,
                    graphics,
                    _uCurrentTile,
                    _uMarginX,
                    _uMarginY,
                    _uMarginX,
                    _uMarginY,
                    _uBorderWidth,
                    this.BackColor, this.ForeColor, this.Font,
                    _uClip);
        }
    }

    /// <summary>
    /// Compute margins, border width and the clip rectangles.
    /// </summary>
    private void BuildClip()
    {
        // Get margins from control dimensions.
        _uMarginX = this.Width / 50;
        // Margins are 2% of the size; a 500 by 300 control gets 10 and 6.
        _uMarginY = this.Height / 50;

        // Get border width.
        if (_uMirrored)
        {
            // The border is 1% of the width in the mirrored layout and 1% of the height otherwise,
            // so 500 by 300 gives 5 or 3. Below 100 pixels the border is 0.
            _uBorderWidth = this.Width / 100;
            this.BuildClipMirrored();
        }
        else
        {
            _uBorderWidth = this.Height / 100;
            this.BuildClipNormal();
        }
    }

    private void BuildClipMirrored()
    {
        Rectangle area = this.ClientRectangle;

        // Validate.
        if ((area.Width <= 0) || (area.Height <= 0))
        {
            // With no client area the previous clip is kept.
            return;
        }

        // Create clip rectangles.
        _uClip = GridRenderer.ComputeMirroredCellGridWithMargins(area, _uMarginX, _uMarginY, _uMarginX, _uMarginY, _uBorderWidth);
    }

    private void BuildClipNormal()
    {
        Rectangle area = this.ClientRectangle;

        // Validate.
        if ((area.Width <= 0) || (area.Height <= 0))
        {
            return;
        }

        // Create clip rectangles.
        _uClip = GridRenderer.ComputeCellGridWithMargins(area, _uMarginX, _uMarginY, _uMarginX, _uMarginY, _uBorderWidth);
    }
    #endregion

    #region Member Data

    // The object on which all drawings are based.
    // Must be set before a graphic display is possible.
    private BufferHolder _uTileSet = null;

    // One-based position of the displayed item.
    private int _uCurrentPosition;

    // How many items are in the collection.
    private int _uItemCount;

    private string _uCaptionCopy = String.Empty;
    private string _uCaption;

    // The item currently drawn.
    private StringBuffer _uCurrentTile = null;
    /// <summary>
    /// Cell clip rectangles from the last build; null until a build runs with a non-empty client
    /// area.
    /// </summary>
    private Rectangle[,] _uClip = null;

    // Draw qualities of the control.
    private int _uBorderWidth = 8; // X & Y.
    private int _uMarginX = 16;
    /// <summary>
    /// These defaults apply until the first resize derives margins and border from the size.
    /// </summary>
    private int _uMarginY = 16;

    // Graph Preferences.
    private bool _uMirrored = false;
    #endregion
}
