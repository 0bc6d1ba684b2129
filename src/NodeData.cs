/// <summary>
/// What a tree node carries in its Tag: its serial and its content (page text or article RTF).
/// </summary>
internal sealed class NodeData
{
  private string serial = string.Empty;
  private string text = string.Empty;

  internal void SetSerial(string value) { this.serial = value; }

  internal void SetText(string value) { this.text = value; }

  internal string GetSerial() { return this.serial; }

  internal string GetText() { return this.text; }
}

/// <summary>
/// Reads a node's Tag. A null or foreign tag gives empty values.
/// </summary>
internal static class NodeTagHelper
{
  internal static NodeData GetNodeData(object tag)
  {
    NodeData data = tag as NodeData;
    return data == null ? new NodeData() : data;
  }

  internal static string GetSerial(object tag)
  {
    return GetNodeData(tag).GetSerial();
  }

  internal static string GetText(object tag)
  {
    return GetNodeData(tag).GetText();
  }

  internal static void GetSerialAndText(object tag, out string serial, out string text)
  {
    serial = GetSerial(tag);
    text = GetText(tag);
  }
}
