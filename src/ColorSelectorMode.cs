/// <summary>How ColorSelector offers its colours; Palette is a drop-down of fixed colours.</summary>
internal enum ColorSelectorMode { Palette }
