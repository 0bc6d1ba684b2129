/// <summary>
/// An empty sealed type that declares no fields, methods or behavior.
/// </summary>
internal sealed class DefaultPage
{
}
