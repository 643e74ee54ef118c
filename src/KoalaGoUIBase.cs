/// <summary>
/// A FairyGUI component type that can keep a package item URL, with static helpers that register a
/// creator for that URL. Each registration sets the creator on the matching package item if one is
/// found, and always records it in a static table keyed by URL.
/// </summary>
public class KoalaGoUIBase : FairyGUI.GComponent
{
	private string url;
	private FairyGUI.GComponent thisComponent;

	public KoalaGoUIBase() { }
	public KoalaGoUIBase(string url)
    {
		this.url = url;
    }


	private static System.Collections.Generic.Dictionary<string, FairyGUI.UIObjectFactory.GComponentCreator> packageItemExtensions = new System.Collections.Generic.Dictionary<string, FairyGUI.UIObjectFactory.GComponentCreator>();
	public static void SetPackageItemExtension(string url, System.Type type)
	{
		// The first registration builds instances through the type's string constructor with the
		// URL. The next line then registers with FairyGUI's own factory, using the parameterless
		// constructor.
		SetPackageItemExtension(url, () => (FairyGUI.GComponent)System.Activator.CreateInstance(type, url));
		FairyGUI.UIObjectFactory.SetPackageItemExtension(url, () => (FairyGUI.GComponent)System.Activator.CreateInstance(type));
	}
	public static void SetPackageItemExtension(string url, FairyGUI.UIObjectFactory.GComponentCreator creator)
	{
		if (url == null)
			throw new System.Exception("Invaild url: " + url);

		FairyGUI.PackageItem pi = FairyGUI.UIPackage.GetItemByURL(url);
		if (pi != null)
			pi.extensionCreator = creator;

		packageItemExtensions[url] = creator;
	}

	public override void ConstructFromXML(FairyGUI.Utils.XML xml)
	{
		base.ConstructFromXML(xml);
	}
}
