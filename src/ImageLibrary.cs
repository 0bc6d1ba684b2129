/*
 * Holds fourteen image lists loaded from embedded resources and hands out copies of their images.
 * The constructor runs InitializeComponent, which creates each list inside the shared components
 * container, fills it from a serialized image stream and names its entries by position. The
 * getters then pick an image by index or key and return a clone. The status and category getters
 * map an enum value to a key and fall back to a default image when no case matches.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Man.Windows.Tools;

sealed class ImageLibrary : Component
{
    private IContainer components;
    internal ImageList BaseIcons;
    internal ImageList PlaceholderIcons;
    internal ImageList ArrowIcons;
    internal ImageList NavigationIcons;
    internal ImageList ToolbarIcons;
    internal ImageList ListIcons;
    internal ImageList LogoIcons;
    internal ImageList TrayIcons;
    private ImageList kindIcons;
    private ImageList headerIcons;
    internal ImageList TreeIcons;
    internal ImageList NumberedIcons;
    internal ImageList LargeIcons;
    private ImageList categoryIcons;
    public ImageLibrary()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Disposing components also disposes every ImageList created with it in InitializeComponent;
    /// lists returned by CreateNumberedImageList are not in that container and are not touched
    /// here.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Key names are set by position, so each SetKeyName index must follow the order of the images
    /// in the stream loaded just before it, or key lookups in the getters return the wrong picture.
    /// </summary>
    private void InitializeComponent()
    {
        components = new Container();
        ComponentResourceManager resources = new ComponentResourceManager(typeof(ImageLibrary));
        BaseIcons = new ImageList(components);
        PlaceholderIcons = new ImageList(components);
        ArrowIcons = new ImageList(components);
        NavigationIcons = new ImageList(components);
        ToolbarIcons = new ImageList(components);
        ListIcons = new ImageList(components);
        LogoIcons = new ImageList(components);
        TrayIcons = new ImageList(components);
        kindIcons = new ImageList(components);
        headerIcons = new ImageList(components);
        TreeIcons = new ImageList(components);
        NumberedIcons = new ImageList(components);
        LargeIcons = new ImageList(components);
        categoryIcons = new ImageList(components);
        BaseIcons.ImageStream = ((ImageListStreamer)(resources.GetObject("ImageList1.ImageStream")));
        BaseIcons.TransparentColor = Color.Transparent;
        BaseIcons.Images.SetKeyName(0, "");
        BaseIcons.Images.SetKeyName(1, "");
        BaseIcons.Images.SetKeyName(2, "");
        BaseIcons.Images.SetKeyName(3, "");
        BaseIcons.Images.SetKeyName(4, "");
        PlaceholderIcons.ImageStream = ((ImageListStreamer)(resources.GetObject("ImageList2.ImageStream")));
        PlaceholderIcons.TransparentColor = Color.Transparent;
        PlaceholderIcons.Images.SetKeyName(0, "browser-ico.png");
        ArrowIcons.ImageStream = ((ImageListStreamer)(resources.GetObject("ImageList3.ImageStream")));
        ArrowIcons.TransparentColor = Color.Transparent;
        ArrowIcons.Images.SetKeyName(0, "");
        ArrowIcons.Images.SetKeyName(1, "favicon_home.ico");
        NavigationIcons.ImageStream = ((ImageListStreamer)(resources.GetObject("ImageList4.ImageStream")));
        NavigationIcons.TransparentColor = Color.Transparent;
        NavigationIcons.Images.SetKeyName(0, "bar.PNG");
        NavigationIcons.Images.SetKeyName(1, "favicon_home.ico");
        NavigationIcons.Images.SetKeyName(2, "bar_wait.PNG");
        NavigationIcons.Images.SetKeyName(3, "bar_prohibit.PNG");
        NavigationIcons.Images.SetKeyName(4, "bar_qmark.PNG");
        NavigationIcons.Images.SetKeyName(5, "bar_black.PNG");
        NavigationIcons.Images.SetKeyName(6, "bar_blue.PNG");
        NavigationIcons.Images.SetKeyName(7, "bar_green.PNG");
        NavigationIcons.Images.SetKeyName(8, "bar_red.PNG");
        ToolbarIcons.ImageStream = ((ImageListStreamer)(resources.GetObject("ImageList5.ImageStream")));
        ToolbarIcons.TransparentColor = Color.Transparent;
        ToolbarIcons.Images.SetKeyName(0, "web.png");
        ToolbarIcons.Images.SetKeyName(1, "bar_prohibit.PNG");
        ToolbarIcons.Images.SetKeyName(2, "bar_black.PNG");
        ToolbarIcons.Images.SetKeyName(3, "bar.PNG");
        ToolbarIcons.Images.SetKeyName(4, "bar_wait.PNG");
        ToolbarIcons.Images.SetKeyName(5, "bar_blue.PNG");
        ToolbarIcons.Images.SetKeyName(6, "bar_qmark.PNG");
        ToolbarIcons.Images.SetKeyName(7, "bar_red.PNG");
        ToolbarIcons.Images.SetKeyName(8, "bar_green.PNG");
        ListIcons.ImageStream = ((ImageListStreamer)(resources.GetObject("ImageList6.ImageStream")));
        ListIcons.TransparentColor = Color.Transparent;
        ListIcons.Images.SetKeyName(0, "web.png");
        ListIcons.Images.SetKeyName(1, "bar_prohibit.PNG");
        ListIcons.Images.SetKeyName(2, "bar_black.PNG");
        ListIcons.Images.SetKeyName(3, "bar.PNG");
        ListIcons.Images.SetKeyName(4, "bar_wait.PNG");
        ListIcons.Images.SetKeyName(5, "bar_blue.PNG");
        ListIcons.Images.SetKeyName(6, "bar_qmark.PNG");
        ListIcons.Images.SetKeyName(7, "bar_red.PNG");
        ListIcons.Images.SetKeyName(8, "bar_green.PNG");
        LogoIcons.ImageStream = ((ImageListStreamer)(resources.GetObject("ImageList7.ImageStream")));
        LogoIcons.TransparentColor = Color.Transparent;
        LogoIcons.Images.SetKeyName(0, "");
        TrayIcons.ImageStream = ((ImageListStreamer)(resources.GetObject("ImageList8.ImageStream")));
        TrayIcons.TransparentColor = Color.Transparent;
        TrayIcons.Images.SetKeyName(0, "");
        kindIcons.ImageStream = ((ImageListStreamer)(resources.GetObject("ImageList9.ImageStream")));
        kindIcons.TransparentColor = Color.Transparent;
        kindIcons.Images.SetKeyName(0, "bar_black.PNG");
        kindIcons.Images.SetKeyName(1, "bar_blue.PNG");
        kindIcons.Images.SetKeyName(2, "bar_green.PNG");
        kindIcons.Images.SetKeyName(3, "bar.PNG");
        kindIcons.Images.SetKeyName(4, "bar_red.PNG");
        kindIcons.Images.SetKeyName(5, "bar_red.PNG");
        kindIcons.Images.SetKeyName(6, "bar_wait.PNG");
        kindIcons.Images.SetKeyName(7, "bar_prohibit.PNG");
        kindIcons.Images.SetKeyName(8, "bar_qmark.PNG");
        kindIcons.Images.SetKeyName(9, "bar.PNG");
        headerIcons.ImageStream = ((ImageListStreamer)(resources.GetObject("ImageList10.ImageStream")));
        headerIcons.TransparentColor = Color.Transparent;
        headerIcons.Images.SetKeyName(0, "");
        TreeIcons.ImageStream = ((ImageListStreamer)(resources.GetObject("ImageList11.ImageStream")));
        TreeIcons.TransparentColor = Color.Transparent;
        TreeIcons.Images.SetKeyName(0, "bar_qmark.PNG");
        TreeIcons.Images.SetKeyName(1, "bar_prohibit.PNG");
        TreeIcons.Images.SetKeyName(2, "bar_red.PNG");
        TreeIcons.Images.SetKeyName(3, "bar.PNG");
        TreeIcons.Images.SetKeyName(4, "");
        TreeIcons.Images.SetKeyName(5, "bar_green.PNG");
        TreeIcons.Images.SetKeyName(6, "");
        TreeIcons.Images.SetKeyName(7, "bar.PNG");
        TreeIcons.Images.SetKeyName(8, "bar_black.PNG");
        TreeIcons.Images.SetKeyName(9, "bar_wait.PNG");
        TreeIcons.Images.SetKeyName(10, "bar_red.PNG");
        TreeIcons.Images.SetKeyName(11, "bar_blue.PNG");
        TreeIcons.Images.SetKeyName(12, "");
        NumberedIcons.ImageStream = ((ImageListStreamer)(resources.GetObject("ImageList12.ImageStream")));
        NumberedIcons.TransparentColor = Color.Transparent;
        NumberedIcons.Images.SetKeyName(0, "01.png");
        NumberedIcons.Images.SetKeyName(1, "02.png");
        NumberedIcons.Images.SetKeyName(2, "03.png");
        NumberedIcons.Images.SetKeyName(3, "04.png");
        NumberedIcons.Images.SetKeyName(4, "05.png");
        NumberedIcons.Images.SetKeyName(5, "06.png");
        NumberedIcons.Images.SetKeyName(6, "07.png");
        NumberedIcons.Images.SetKeyName(7, "08.png");
        NumberedIcons.Images.SetKeyName(8, "09.png");
        NumberedIcons.Images.SetKeyName(9, "10.png");
        NumberedIcons.Images.SetKeyName(10, "11.png");
        NumberedIcons.Images.SetKeyName(11, "12.png");
        NumberedIcons.Images.SetKeyName(12, "13.png");
        LargeIcons.ImageStream = ((ImageListStreamer)(resources.GetObject("ImageList13.ImageStream")));
        LargeIcons.TransparentColor = Color.Transparent;
        LargeIcons.Images.SetKeyName(0, "matter_a_01.png");
        LargeIcons.Images.SetKeyName(1, "matter_a_02.png");
        LargeIcons.Images.SetKeyName(2, "matter_a_03.png");
        LargeIcons.Images.SetKeyName(3, "matter_a_04.png");
        LargeIcons.Images.SetKeyName(4, "matter_a_05.png");
        LargeIcons.Images.SetKeyName(5, "matter_a_06.png");
        LargeIcons.Images.SetKeyName(6, "matter_a_07.png");
        LargeIcons.Images.SetKeyName(7, "matter_b_01.png");
        LargeIcons.Images.SetKeyName(8, "matter_b_02.png");
        LargeIcons.Images.SetKeyName(9, "matter_b_03.png");
        LargeIcons.Images.SetKeyName(10, "matter_b_04.png");
        LargeIcons.Images.SetKeyName(11, "matter_b_05.png");
        LargeIcons.Images.SetKeyName(12, "matter_b_06.png");
        LargeIcons.Images.SetKeyName(13, "matter_c_01.png");
        LargeIcons.Images.SetKeyName(14, "matter_c_02.png");
        LargeIcons.Images.SetKeyName(15, "matter_c_03.png");
        LargeIcons.Images.SetKeyName(16, "matter_c_04.png");
        LargeIcons.Images.SetKeyName(17, "matter_c_05.png");
        LargeIcons.Images.SetKeyName(18, "matter_c_06.png");
        LargeIcons.Images.SetKeyName(19, "matter_c_07.png");
        LargeIcons.Images.SetKeyName(20, "matter_d_01.png");
        LargeIcons.Images.SetKeyName(21, "matter_d_02.png");
        LargeIcons.Images.SetKeyName(22, "matter_d_03.png");
        LargeIcons.Images.SetKeyName(23, "matter_d_04.png");
        LargeIcons.Images.SetKeyName(24, "matter_d_05.png");
        LargeIcons.Images.SetKeyName(25, "matter_d_06.png");
        LargeIcons.Images.SetKeyName(26, "matter_d_07.png");
        LargeIcons.Images.SetKeyName(27, "matter_e_01.png");
        LargeIcons.Images.SetKeyName(28, "matter_e_02.png");
        LargeIcons.Images.SetKeyName(29, "matter_e_03.png");
        LargeIcons.Images.SetKeyName(30, "matter_e_04.png");
        categoryIcons.ImageStream = ((ImageListStreamer)(resources.GetObject("ImageList14.ImageStream")));
        categoryIcons.TransparentColor = Color.Transparent;
        categoryIcons.Images.SetKeyName(0, "property_11.png");
        categoryIcons.Images.SetKeyName(1, "property_10.png");
        categoryIcons.Images.SetKeyName(2, "property_01.png");
        categoryIcons.Images.SetKeyName(3, "property_05.png");
        categoryIcons.Images.SetKeyName(4, "property_03.png");
        categoryIcons.Images.SetKeyName(5, "property_07.png");
        categoryIcons.Images.SetKeyName(6, "property_09.png");
        categoryIcons.Images.SetKeyName(7, "property_00.png");
        categoryIcons.Images.SetKeyName(8, "property_08.png");
    }

    /// <summary>
    /// Returns a clone, so the caller may dispose or alter it without affecting PlaceholderIcons.
    /// </summary>
    internal Image GetPlaceholderImage()
    {
        Image image = (Image)PlaceholderIcons.Images[0].Clone();
        return image;
    }

    internal void CopyImagesTo(ImageList imageList)
    {
        CopyImagesTo(imageList, false);
    }

    /// <summary>
    /// Fills the target with clones of the base icons, optionally preceded by the placeholder
    /// image.
    /// </summary>
    internal void CopyImagesTo(ImageList imageList, bool includePlaceholder)
    {
        // Clearing first makes repeated calls replace the target's images rather than append to
        // them.
        imageList.Images.Clear();
        // With the placeholder first, every base icon moves up one slot: five base images give the
        // target six entries, and base image 2 sits at index 3.
        if (includePlaceholder)
        {
            Image placeholder = (Image)PlaceholderIcons.Images[0].Clone();
            imageList.Images.Add(placeholder);
        }
        for (int i = 0; i < BaseIcons.Images.Count; i++)
        {
            Image image = (Image)BaseIcons.Images[i].Clone();
            imageList.Images.Add(image);
        }
    }

    internal Image GetLogoImage()
    {
        Image image = (Image)LogoIcons.Images[0].Clone();
        return image;
    }

    internal Image GetTrayImage()
    {
        Image image = (Image)TrayIcons.Images[0].Clone();
        return image;
    }

    internal Image GetHeaderImage()
    {
        Image image = (Image)headerIcons.Images[0].Clone();
        return image;
    }

    /// <summary>
    /// Looks each status up by key rather than index; Failed and Error share the red image, and
    /// None shares the plain bar with Normal.
    /// </summary>
    internal Image GetKindImage(ImageKind kind)
    {
        Image image = null;
        switch (kind)
        {
        case ImageKind.Stopped:
            image = (Image)kindIcons.Images["bar_black.PNG"].Clone();
            break;
        case ImageKind.Selected:
            image = (Image)kindIcons.Images["bar_blue.PNG"].Clone();
            break;
        case ImageKind.Running:
            image = (Image)kindIcons.Images["bar_green.PNG"].Clone();
            break;
        case ImageKind.Failed:
            image = (Image)kindIcons.Images["bar_red.PNG"].Clone();
            break;
        case ImageKind.Error:
            image = (Image)kindIcons.Images["bar_red.PNG"].Clone();
            break;
        case ImageKind.Waiting:
            image = (Image)kindIcons.Images["bar_wait.PNG"].Clone();
            break;
        case ImageKind.Prohibited:
            image = (Image)kindIcons.Images["bar_prohibit.PNG"].Clone();
            break;
        case ImageKind.Normal:
            image = (Image)kindIcons.Images["bar.PNG"].Clone();
            break;
        case ImageKind.Unknown:
            image = (Image)kindIcons.Images["bar_qmark.PNG"].Clone();
            break;
        case ImageKind.None:
            image = (Image)kindIcons.Images["bar.PNG"].Clone();
            break;
        }
        // Reached only when kind matches no case, such as an integer cast to ImageKind outside its
        // named values; the question-mark image is used then.
        if (image == null)
        {
            image = (Image)kindIcons.Images["bar_qmark.PNG"].Clone();
        }
        return image;
    }

    /// <summary>
    /// The returned list is not added to components, so the caller owns it and must dispose it.
    /// </summary>
    internal ImageList CreateNumberedImageList()
    {
        ImageList imageList = new ImageList();
        imageList.ColorDepth = ColorDepth.Depth32Bit;
        for (int i = 0; i < NumberedIcons.Images.Count; i++)
        {
            Image image = GetNumberedImage(i);
            // Keys are one-based: the image at index 0 is stored under "1" and the one at index 1
            // under "2".
            string key = (i + 1).ToString();
            imageList.Images.Add(key, image);
        }
        return imageList;
    }

    /// <summary>
    /// Returns null instead of throwing when reading or cloning fails, for example when index is
    /// negative or not below NumberedIcons.Images.Count.
    /// </summary>
    internal Image GetNumberedImage(int index)
    {
        try
        {
            Image image;
            image = (Image)NumberedIcons.Images[index].Clone();
            return image;
        }
        catch
        {
        }
        return null;
    }

    /// <summary>
    /// Maps each color style to a category image by key; the key numbers do not follow the enum
    /// order, so each case names its key explicitly.
    /// </summary>
    internal Image GetCategoryColorImage(CategoryColorStyle value)
    {
        Image image = null;
        switch (value)
        {
        case CategoryColorStyle.Blue:
            image = (Image)categoryIcons.Images["property_03.png"].Clone();
            break;
        case CategoryColorStyle.Gray:
            image = (Image)categoryIcons.Images["property_00.png"].Clone();
            break;
        case CategoryColorStyle.Green:
            image = (Image)categoryIcons.Images["property_05.png"].Clone();
            break;
        case CategoryColorStyle.Orange:
            image = (Image)categoryIcons.Images["property_10.png"].Clone();
            break;
        case CategoryColorStyle.Pink:
            image = (Image)categoryIcons.Images["property_09.png"].Clone();
            break;
        case CategoryColorStyle.Purple:
            image = (Image)categoryIcons.Images["property_07.png"].Clone();
            break;
        case CategoryColorStyle.Red:
            image = (Image)categoryIcons.Images["property_11.png"].Clone();
            break;
        case CategoryColorStyle.Yellow:
            image = (Image)categoryIcons.Images["property_01.png"].Clone();
            break;
        case CategoryColorStyle.System:
            image = (Image)categoryIcons.Images["property_08.png"].Clone();
            break;
        }
        // An unmatched value gets the same image as CategoryColorStyle.System.
        if (image == null)
        {
            image = (Image)categoryIcons.Images["property_08.png"].Clone();
        }
        return image;
    }
}
