using FairyGUI;

namespace KoalaGoApp.KoalaGoAppGUI
{
	public class KoalaGoAppGUIBinder
	{
		public KoalaGoAppGUIBinder()
		{
		}
		
		/// <summary>
		/// Maps each package item URL to the view class FairyGUI instantiates for it. Call this
		/// before any object is created from the package, or the item is built as a plain base
		/// component and the casts in CreateInstance fail.
		/// </summary>
		public static void BindAll()
		{
			// Items registered by literal string have no URL constant in their class, so the
			// string here must match the item's URL in the package exactly. A mismatch leaves that
			// item unextended and raises no error.
			UIObjectFactory.SetPackageItemExtension("ui://nbkfkx5610sqjfu", typeof(UI_MapTipButtonNum));
			// Items whose class exposes a URL constant are registered through it, so the key and
			// the class's own constant cannot drift apart.
			UIObjectFactory.SetPackageItemExtension(UI_DefaultPage.URL, typeof(UI_DefaultPage));
			UIObjectFactory.SetPackageItemExtension("ui://nbkfkx56bpyufi", typeof(UI_ShottingEffect));
			UIObjectFactory.SetPackageItemExtension("ui://nbkfkx56btcxc3", typeof(UI_TagListItemEdit2));
			UIObjectFactory.SetPackageItemExtension(UI_AdLoader.URL, typeof(UI_AdLoader));
			UIObjectFactory.SetPackageItemExtension("ui://nbkfkx56d7kbjit", typeof(UI_FreshGuidePage));
			UIObjectFactory.SetPackageItemExtension("ui://nbkfkx56dipkab", typeof(UI_VipPage));
			UIObjectFactory.SetPackageItemExtension("ui://nbkfkx56dipkac", typeof(UI_ProgressBarVip));
			UIObjectFactory.SetPackageItemExtension("ui://nbkfkx56doh08k", typeof(UI_RedBagHistoryPage));
			UIObjectFactory.SetPackageItemExtension(UI_BuryRedBagPage.URL, typeof(UI_BuryRedBagPage));
			UIObjectFactory.SetPackageItemExtension("ui://nbkfkx56egbmbt", typeof(UI_MyInfoEditorPage));
			UIObjectFactory.SetPackageItemExtension("ui://nbkfkx56fbanbx", typeof(UI_MyPhoneInfoEditorPage));
			UIObjectFactory.SetPackageItemExtension("ui://nbkfkx56fbz48h", typeof(UI_RechargePage));
			UIObjectFactory.SetPackageItemExtension("ui://nbkfkx56fbz48j", typeof(UI_MyInfoPage));
			UIObjectFactory.SetPackageItemExtension("ui://nbkfkx56g1dden", typeof(UI_MapTipFloat));
			UIObjectFactory.SetPackageItemExtension("ui://nbkfkx56g1ddeo", typeof(UI_FloatNum));
			UIObjectFactory.SetPackageItemExtension("ui://nbkfkx56gtwk52", typeof(UI_SettingPage));
			UIObjectFactory.SetPackageItemExtension("ui://nbkfkx56gtwk56", typeof(UI_TakeCashPage));
			UIObjectFactory.SetPackageItemExtension("ui://nbkfkx56h70ujfx", typeof(UI_LoginPage));
			UIObjectFactory.SetPackageItemExtension("ui://nbkfkx56hlgx21", typeof(UI_RegPage));
			UIObjectFactory.SetPackageItemExtension(UI_DanmakuComponent.URL, typeof(UI_DanmakuComponent));
			UIObjectFactory.SetPackageItemExtension("ui://nbkfkx56hvkmaz", typeof(UI_WaveEffectScan));
			UIObjectFactory.SetPackageItemExtension("ui://nbkfkx56i3qbbw", typeof(UI_LoadingPage));
			UIObjectFactory.SetPackageItemExtension("ui://nbkfkx56ihvz1k", typeof(UI_GameHUD));
			UIObjectFactory.SetPackageItemExtension(UI_AR_HUD.URL, typeof(UI_AR_HUD));
			UIObjectFactory.SetPackageItemExtension("ui://nbkfkx56ion7jg7", typeof(UI_RedBagListItem));
			UIObjectFactory.SetPackageItemExtension("ui://nbkfkx56jnbfcn", typeof(UI_NumKeyboard));
			UIObjectFactory.SetPackageItemExtension("ui://nbkfkx56k8kl3w", typeof(UI_ShopListItem));
			UIObjectFactory.SetPackageItemExtension("ui://nbkfkx56k8kl3y", typeof(UI_MessagePage));
			UIObjectFactory.SetPackageItemExtension("ui://nbkfkx56k8kl40", typeof(UI_TagListItem));
			UIObjectFactory.SetPackageItemExtension("ui://nbkfkx56k8kl41", typeof(UI_ScreenShotPage));
			UIObjectFactory.SetPackageItemExtension(UI_CaptureComponent.URL, typeof(UI_CaptureComponent));
			// The left and right variants are separate package items, and each needs its own
			// registration.
			UIObjectFactory.SetPackageItemExtension("ui://nbkfkx56kmrlef", typeof(UI_KLleft));
			UIObjectFactory.SetPackageItemExtension("ui://nbkfkx56kmrleg", typeof(UI_KLright));
			UIObjectFactory.SetPackageItemExtension("ui://nbkfkx56kzp1c0", typeof(UI_GO));
			UIObjectFactory.SetPackageItemExtension("ui://nbkfkx56lih9b6", typeof(UI_MapTipButton));
			UIObjectFactory.SetPackageItemExtension(UI_AdvancedButtonAvatar.URL, typeof(UI_AdvancedButtonAvatar));
			UIObjectFactory.SetPackageItemExtension("ui://nbkfkx56m03ec2", typeof(UI_TagListItemEdit));
			UIObjectFactory.SetPackageItemExtension(UI_AR_Scan.URL, typeof(UI_AR_Scan));
			UIObjectFactory.SetPackageItemExtension("ui://nbkfkx56mcgg9x", typeof(UI_NewsListPage));
			UIObjectFactory.SetPackageItemExtension("ui://nbkfkx56mcgg9y", typeof(UI_NewsListItem));
			UIObjectFactory.SetPackageItemExtension(UI_ButtonCashBuy.URL, typeof(UI_ButtonCashBuy));
			UIObjectFactory.SetPackageItemExtension("ui://nbkfkx56n3h1df", typeof(UI_TipLvUp));
			UIObjectFactory.SetPackageItemExtension("ui://nbkfkx56n3h1dg", typeof(UI_TipExp));
			UIObjectFactory.SetPackageItemExtension("ui://nbkfkx56n3h1du", typeof(UI_TipHP));
			UIObjectFactory.SetPackageItemExtension("ui://nbkfkx56nqfjc5", typeof(UI_TagListItemAdd));
			UIObjectFactory.SetPackageItemExtension("ui://nbkfkx56nvxcjhd", typeof(UI_GradientPage));
			UIObjectFactory.SetPackageItemExtension("ui://nbkfkx56o1smdx", typeof(UI_KLGuiding));
			UIObjectFactory.SetPackageItemExtension("ui://nbkfkx56o1smdz", typeof(UI_MapDanmakuComponent));
			UIObjectFactory.SetPackageItemExtension(UI_ButtonFollow.URL, typeof(UI_ButtonFollow));
			UIObjectFactory.SetPackageItemExtension("ui://nbkfkx56ov7p4g", typeof(UI_ProfilePage));
			UIObjectFactory.SetPackageItemExtension(UI_CashListPage.URL, typeof(UI_CashListPage));
			UIObjectFactory.SetPackageItemExtension(UI_CashListItem.URL, typeof(UI_CashListItem));
			UIObjectFactory.SetPackageItemExtension("ui://nbkfkx56ov7p4v", typeof(UI_ResultPage));
			UIObjectFactory.SetPackageItemExtension("ui://nbkfkx56ov7p50", typeof(UI_PwdInputPage));
			UIObjectFactory.SetPackageItemExtension("ui://nbkfkx56oxt8at", typeof(UI_RedBagSuccessPage));
			UIObjectFactory.SetPackageItemExtension("ui://nbkfkx56pjonp", typeof(UI_StartPage));
			UIObjectFactory.SetPackageItemExtension("ui://nbkfkx56psdvjgc", typeof(UI_RedBagInfoList));
			UIObjectFactory.SetPackageItemExtension("ui://nbkfkx56pzpi2a", typeof(UI_RedBagInfoCard));
			UIObjectFactory.SetPackageItemExtension("ui://nbkfkx56pzpi2d", typeof(UI_WaveEffect));
			UIObjectFactory.SetPackageItemExtension("ui://nbkfkx56q7y7jhs", typeof(UI_PropImage));
			UIObjectFactory.SetPackageItemExtension("ui://nbkfkx56q7y7jht", typeof(UI_PropDetails));
			UIObjectFactory.SetPackageItemExtension("ui://nbkfkx56r588c6", typeof(UI_NewUserRedBag));
			UIObjectFactory.SetPackageItemExtension("ui://nbkfkx56rzbyjhm", typeof(UI_KnapsackPage));
			UIObjectFactory.SetPackageItemExtension("ui://nbkfkx56rzbyjho", typeof(UI_KnapsackCell));
			UIObjectFactory.SetPackageItemExtension("ui://nbkfkx56rzbyjhr", typeof(UI_GetPropPage));
			UIObjectFactory.SetPackageItemExtension("ui://nbkfkx56sewc1u", typeof(UI_RedBagPage));
			UIObjectFactory.SetPackageItemExtension("ui://nbkfkx56sko8jie", typeof(UI_PropDetailsItem));
			UIObjectFactory.SetPackageItemExtension("ui://nbkfkx56spn7ca", typeof(UI_TipPage));
			UIObjectFactory.SetPackageItemExtension("ui://nbkfkx56spn7cb", typeof(UI_TransitionPage));
			UIObjectFactory.SetPackageItemExtension(UI_ContainerZone.URL, typeof(UI_ContainerZone));
			UIObjectFactory.SetPackageItemExtension("ui://nbkfkx56swzqbo", typeof(UI_Loading));
			UIObjectFactory.SetPackageItemExtension("ui://nbkfkx56t35oan", typeof(UI_MyTagsPage));
			UIObjectFactory.SetPackageItemExtension("ui://nbkfkx56t35oap", typeof(UI_MyTagListItem));
			UIObjectFactory.SetPackageItemExtension(UI_CommentsPost.URL, typeof(UI_CommentsPost));
			UIObjectFactory.SetPackageItemExtension("ui://nbkfkx56tz8ejg9", typeof(UI_SelectedPage));
			UIObjectFactory.SetPackageItemExtension("ui://nbkfkx56u4j61e", typeof(UI_MapHUD));
			UIObjectFactory.SetPackageItemExtension(UI_ButtonLocate.URL, typeof(UI_ButtonLocate));
			UIObjectFactory.SetPackageItemExtension("ui://nbkfkx56ukbwjfw", typeof(UI_LocationPage));
			UIObjectFactory.SetPackageItemExtension("ui://nbkfkx56vkz6f5", typeof(UI_TagListItem2));
			UIObjectFactory.SetPackageItemExtension("ui://nbkfkx56vkz6f6", typeof(UI_TagListItem3));
			UIObjectFactory.SetPackageItemExtension("ui://nbkfkx56y93ac8", typeof(UI_TagEditPage));
		}
		
		/// <summary>
		/// Entry point that only forwards to BindAll, so callers binding through either name get
		/// the same mappings.
		/// </summary>
		public static void BindAllBase()
		{
			BindAll();
		}
	}
}
