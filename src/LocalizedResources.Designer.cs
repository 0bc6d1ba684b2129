[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
internal sealed class LocalizedResources
{

    private static global::System.Resources.ResourceManager _resMgr;

    private static global::System.Globalization.CultureInfo _culture01;

    internal LocalizedResources()
    {
    }

    internal static global::System.Resources.ResourceManager GetResourceManager()
    {
        if ((object.ReferenceEquals(_resMgr, null)))
        {
            global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager(ResourceStrings.cld(1387458517), typeof(LocalizedResources).Assembly);
            _resMgr = temp;
        }
        return _resMgr;
    }

    internal static global::System.Globalization.CultureInfo GetResourceCulture()
    {
        return _culture01;
    }
    internal static void SetResourceCulture(global::System.Globalization.CultureInfo value)
    {
        _culture01 = value;
    }

    internal static string TEXT_GRID_VERSION
    {
        get { return GetResourceManager().GetString("TEXT_GRID_VERSION", GetResourceCulture()); }
    }

    internal static string Label1_Text
    {
        get { return GetResourceManager().GetString("Label1_Text", GetResourceCulture()); }
    }
}
