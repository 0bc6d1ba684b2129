/*
 * A bottom status strip showing a status message, a progress bar, and caps-lock, num-lock, date
 * and time indicators. The labels are public fields and can also be reached through the getters.
 * UpdateStatus reads the clock and keyboard state and repaints at once. It runs only when called,
 * so the display stays as it was at the last call.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using Microsoft.VisualBasic.Devices;

// 하단 상태바
public sealed class MainStatusStrip : StatusStrip
{
    private IContainer components;
    public ToolStripStatusLabel TimeLabel;
    public ToolStripStatusLabel DateLabel;
    public ToolStripStatusLabel NumLockLabel;
    public ToolStripStatusLabel CapsLockLabel;
    public ToolStripProgressBar ProgressBar;
    public ToolStripStatusLabel StatusLabel;

    public MainStatusStrip()
    {
        InitializeComponent();
        // Items are added in this order, so the status text that springs to fill the width sits at
        // the left and the progress bar and indicators follow to its right.
        Items.AddRange(new ToolStripItem[] { this.StatusLabel, this.ProgressBar, this.CapsLockLabel, this.NumLockLabel, this.DateLabel, this.TimeLabel });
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
        this.TimeLabel = new ToolStripStatusLabel();
        this.DateLabel = new ToolStripStatusLabel();
        this.NumLockLabel = new ToolStripStatusLabel();
        this.CapsLockLabel = new ToolStripStatusLabel();
        this.ProgressBar = new ToolStripProgressBar();
        this.StatusLabel = new ToolStripStatusLabel();
        this.SuspendLayout();
        this.TimeLabel.Name = ResourceStrings.cld(1387442413);
        this.TimeLabel.Size = new Size(38, 18);
        this.TimeLabel.Text = ResourceStrings.cld(1387442334);
        this.DateLabel.Name = ResourceStrings.cld(1387442307);
        this.DateLabel.Size = new Size(36, 18);
        this.DateLabel.Text = ResourceStrings.cld(1387442356);
        this.DateLabel.TextAlign = ContentAlignment.MiddleRight;
        this.NumLockLabel.Name = ResourceStrings.cld(1387442361);
        this.NumLockLabel.Size = new Size(36, 18);
        this.NumLockLabel.Text = ResourceStrings.cld(1387442263);
        this.CapsLockLabel.Name = ResourceStrings.cld(1387442269);
        this.CapsLockLabel.Size = new Size(36, 18);
        this.CapsLockLabel.Text = ResourceStrings.cld(1387442250);
        this.ProgressBar.Name = ResourceStrings.cld(1387442303);
        this.ProgressBar.Size = new Size(140, 17);
        this.StatusLabel.AutoSize = false;
        this.StatusLabel.Name = ResourceStrings.cld(1387442285);
        this.StatusLabel.Size = new Size(480, 18);
        this.StatusLabel.Spring = true;
        this.StatusLabel.TextAlign = ContentAlignment.MiddleLeft;
        this.ResumeLayout(false);
    }
    // 상태바 라벨 Get
    public ToolStripStatusLabel GetStatusLabel()
    {
        return StatusLabel;
    }
    // 상태바 프로그래스바 Get
    public ToolStripProgressBar GetProgressBar()
    {
        return ProgressBar;
    }
    // 날짜/시간/키보드 설정상태 등을 표시/
    internal void UpdateStatus()
    {
        // A single clock read feeds both labels, so date and time cannot disagree across midnight
        // as they could with two separate reads.
        DateTime now = DateTime.Now;
        string dateText = ResourceStrings.cld(1387431264) + now.ToString(ResourceStrings.cld(1387435971)) + ResourceStrings.cld(1387431264);
        string timeText = ResourceStrings.cld(1387431264) + now.ToString(ResourceStrings.cld(1387440937)) + ResourceStrings.cld(1387431264);
        string capsText = string.Empty;
        string numText = string.Empty;
        Keyboard kb = new Microsoft.VisualBasic.Devices.Keyboard();
        // When a lock key is off, its label is set to an empty string instead of being hidden.
        if (kb.CapsLock)
        {
            capsText = ResourceStrings.cld(1387442204);
        }
        if (kb.NumLock)
        {
            numText = ResourceStrings.cld(1387442191);
        }
        this.CapsLockLabel.Text = capsText;
        this.NumLockLabel.Text = numText;
        this.DateLabel.Text = dateText;
        this.TimeLabel.Text = timeText;
        Refresh();
        // Refresh repaints synchronously and DoEvents then processes pending messages, so the
        // strip updates even during long work on the UI thread. DoEvents can also run other queued
        // event handlers re-entrantly.
        Application.DoEvents();
    }
}
