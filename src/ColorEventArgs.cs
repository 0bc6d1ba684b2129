/// <summary>
/// Event data holding one color, which code in the assembly sets and handlers read with
/// GetPickedColor.
/// </summary>
public sealed class ColorEventArgs : System.EventArgs {
    internal System.Drawing.Color PickedColor;
    public ColorEventArgs() {
    }
    public System.Drawing.Color GetPickedColor() {
        return PickedColor;
    }
}
