[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
internal sealed class LocalizedResources
{

    private static global::System.Resources.ResourceManager _resMgr;

    private static global::System.Globalization.CultureInfo _resourceCulture;

    internal LocalizedResources()
    {
    }

    internal static global::System.Resources.ResourceManager GetResourceManager()
    {
        if (object.ReferenceEquals(_resMgr, null))
        {
            _resMgr = new global::System.Resources.ResourceManager(ResourceStrings.cld(1387458517), typeof(LocalizedResources).Assembly);
        }
        return _resMgr;
    }

    internal static global::System.Globalization.CultureInfo GetResourceCulture()
    {
        return _resourceCulture;
    }
    internal static void SetResourceCulture(global::System.Globalization.CultureInfo value)
    {
        _resourceCulture = value;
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
