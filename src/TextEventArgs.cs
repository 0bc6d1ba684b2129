/*
 * Event data carrying one text message that only this assembly can set.
 */
using System;

public sealed class TextEventArgs : EventArgs
{
    internal string Message { get; set; }
    public string GetMessage()
    {
        return Message;
    }
}
