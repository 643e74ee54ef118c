/*
 * Registers the UI_ classes with FairyGUI's UIObjectFactory, pairing each class's URL constant
 * with its type. When the KoalaGoAppGUI package later builds one of those items, the factory
 * constructs the custom class and calls its ConstructFromXML to fill the typed fields. That
 * applies both to a direct CreateInstance call and to a child nested inside another component.
 * BindAll must therefore run before any of these items is created. BindAllBase only forwards to
 * it, and the mapping is held by the factory, not by this class.
 */
using FairyGUI;

namespace KoalaGoApp.KoalaGoAppGUI
{
	/// <summary>
	/// Holds only static methods. The instance constructor does nothing, and nothing here needs an
	/// instance.
	/// </summary>
	public class KoalaGoAppGUIBinder
	{
		public KoalaGoAppGUIBinder()
		{
		}
		
		/// <summary>
		/// Each call pairs a package item URL with the class that should stand for it. If a line is
		/// missing, that item is built as the factory's default type. Then the matching
		/// CreateInstance cast throws InvalidCastException. So does any parent's ConstructFromXML
		/// that casts the child to the unregistered class, for example UI_AR_HUD casting child 2 to
		/// UI_RedBagSuccessPage.
		/// </summary>
		public static void BindAll()
		{
			// The calls are independent URL-to-type pairs, so a new UI_ class needs one more line
			// holding its URL and type. Leaving a line out breaks only creation of that item and
			// of any parent that casts a child to it.
			UIObjectFactory.SetPackageItemExtension(UI_MapTipButtonNum.URL, typeof(UI_MapTipButtonNum));
			UIObjectFactory.SetPackageItemExtension(UI_DefaultPage.URL, typeof(UI_DefaultPage));
			UIObjectFactory.SetPackageItemExtension(UI_ShottingEffect.URL, typeof(UI_ShottingEffect));
			UIObjectFactory.SetPackageItemExtension(UI_TagListItemEdit2.URL, typeof(UI_TagListItemEdit2));
			UIObjectFactory.SetPackageItemExtension(UI_AdLoader.URL, typeof(UI_AdLoader));
			UIObjectFactory.SetPackageItemExtension(UI_FreshGuidePage.URL, typeof(UI_FreshGuidePage));
			UIObjectFactory.SetPackageItemExtension(UI_VipPage.URL, typeof(UI_VipPage));
			UIObjectFactory.SetPackageItemExtension(UI_ProgressBarVip.URL, typeof(UI_ProgressBarVip));
			UIObjectFactory.SetPackageItemExtension(UI_RedBagHistoryPage.URL, typeof(UI_RedBagHistoryPage));
			UIObjectFactory.SetPackageItemExtension(UI_BuryRedBagPage.URL, typeof(UI_BuryRedBagPage));
			UIObjectFactory.SetPackageItemExtension(UI_MyInfoEditorPage.URL, typeof(UI_MyInfoEditorPage));
			UIObjectFactory.SetPackageItemExtension(UI_MyPhoneInfoEditorPage.URL, typeof(UI_MyPhoneInfoEditorPage));
			UIObjectFactory.SetPackageItemExtension(UI_RechargePage.URL, typeof(UI_RechargePage));
			UIObjectFactory.SetPackageItemExtension(UI_MyInfoPage.URL, typeof(UI_MyInfoPage));
			UIObjectFactory.SetPackageItemExtension(UI_MapTipFloat.URL, typeof(UI_MapTipFloat));
			UIObjectFactory.SetPackageItemExtension(UI_FloatNum.URL, typeof(UI_FloatNum));
			UIObjectFactory.SetPackageItemExtension(UI_SettingPage.URL, typeof(UI_SettingPage));
			UIObjectFactory.SetPackageItemExtension(UI_TakeCashPage.URL, typeof(UI_TakeCashPage));
			UIObjectFactory.SetPackageItemExtension(UI_LoginPage.URL, typeof(UI_LoginPage));
			UIObjectFactory.SetPackageItemExtension(UI_RegPage.URL, typeof(UI_RegPage));
			UIObjectFactory.SetPackageItemExtension(UI_DanmakuComponent.URL, typeof(UI_DanmakuComponent));
			UIObjectFactory.SetPackageItemExtension(UI_WaveEffectScan.URL, typeof(UI_WaveEffectScan));
			UIObjectFactory.SetPackageItemExtension(UI_LoadingPage.URL, typeof(UI_LoadingPage));
			UIObjectFactory.SetPackageItemExtension(UI_GameHUD.URL, typeof(UI_GameHUD));
			// AR_HUD casts its children to UI_RedBagSuccessPage, UI_ShottingEffect,
			// UI_DanmakuComponent, UI_RedBagPage, UI_WaveEffect, UI_GO, UI_AdvancedButtonAvatar
			// and UI_KLGuiding. Each of those is registered in this same method, and all must stay
			// registered for the HUD to construct.
			UIObjectFactory.SetPackageItemExtension(UI_AR_HUD.URL, typeof(UI_AR_HUD));
			UIObjectFactory.SetPackageItemExtension(UI_RedBagListItem.URL, typeof(UI_RedBagListItem));
			UIObjectFactory.SetPackageItemExtension(UI_NumKeyboard.URL, typeof(UI_NumKeyboard));
			UIObjectFactory.SetPackageItemExtension(UI_ShopListItem.URL, typeof(UI_ShopListItem));
			UIObjectFactory.SetPackageItemExtension(UI_MessagePage.URL, typeof(UI_MessagePage));
			UIObjectFactory.SetPackageItemExtension(UI_TagListItem.URL, typeof(UI_TagListItem));
			UIObjectFactory.SetPackageItemExtension(UI_ScreenShotPage.URL, typeof(UI_ScreenShotPage));
			UIObjectFactory.SetPackageItemExtension(UI_CaptureComponent.URL, typeof(UI_CaptureComponent));
			UIObjectFactory.SetPackageItemExtension(UI_KLleft.URL, typeof(UI_KLleft));
			UIObjectFactory.SetPackageItemExtension(UI_KLright.URL, typeof(UI_KLright));
			UIObjectFactory.SetPackageItemExtension(UI_GO.URL, typeof(UI_GO));
			UIObjectFactory.SetPackageItemExtension(UI_MapTipButton.URL, typeof(UI_MapTipButton));
			UIObjectFactory.SetPackageItemExtension(UI_AdvancedButtonAvatar.URL, typeof(UI_AdvancedButtonAvatar));
			UIObjectFactory.SetPackageItemExtension(UI_TagListItemEdit.URL, typeof(UI_TagListItemEdit));
			UIObjectFactory.SetPackageItemExtension(UI_AR_Scan.URL, typeof(UI_AR_Scan));
			UIObjectFactory.SetPackageItemExtension(UI_NewsListPage.URL, typeof(UI_NewsListPage));
			UIObjectFactory.SetPackageItemExtension(UI_NewsListItem.URL, typeof(UI_NewsListItem));
			UIObjectFactory.SetPackageItemExtension(UI_ButtonCashBuy.URL, typeof(UI_ButtonCashBuy));
			UIObjectFactory.SetPackageItemExtension(UI_TipLvUp.URL, typeof(UI_TipLvUp));
			UIObjectFactory.SetPackageItemExtension(UI_TipExp.URL, typeof(UI_TipExp));
			UIObjectFactory.SetPackageItemExtension(UI_TipHP.URL, typeof(UI_TipHP));
			UIObjectFactory.SetPackageItemExtension(UI_TagListItemAdd.URL, typeof(UI_TagListItemAdd));
			UIObjectFactory.SetPackageItemExtension(UI_GradientPage.URL, typeof(UI_GradientPage));
			UIObjectFactory.SetPackageItemExtension(UI_KLGuiding.URL, typeof(UI_KLGuiding));
			UIObjectFactory.SetPackageItemExtension(UI_MapDanmakuComponent.URL, typeof(UI_MapDanmakuComponent));
			UIObjectFactory.SetPackageItemExtension(UI_ButtonFollow.URL, typeof(UI_ButtonFollow));
			UIObjectFactory.SetPackageItemExtension(UI_ProfilePage.URL, typeof(UI_ProfilePage));
			UIObjectFactory.SetPackageItemExtension(UI_CashListPage.URL, typeof(UI_CashListPage));
			UIObjectFactory.SetPackageItemExtension(UI_CashListItem.URL, typeof(UI_CashListItem));
			UIObjectFactory.SetPackageItemExtension(UI_ResultPage.URL, typeof(UI_ResultPage));
			UIObjectFactory.SetPackageItemExtension(UI_PwdInputPage.URL, typeof(UI_PwdInputPage));
			UIObjectFactory.SetPackageItemExtension(UI_RedBagSuccessPage.URL, typeof(UI_RedBagSuccessPage));
			UIObjectFactory.SetPackageItemExtension(UI_StartPage.URL, typeof(UI_StartPage));
			UIObjectFactory.SetPackageItemExtension(UI_RedBagInfoList.URL, typeof(UI_RedBagInfoList));
			UIObjectFactory.SetPackageItemExtension(UI_RedBagInfoCard.URL, typeof(UI_RedBagInfoCard));
			UIObjectFactory.SetPackageItemExtension(UI_WaveEffect.URL, typeof(UI_WaveEffect));
			UIObjectFactory.SetPackageItemExtension(UI_PropImage.URL, typeof(UI_PropImage));
			UIObjectFactory.SetPackageItemExtension(UI_PropDetails.URL, typeof(UI_PropDetails));
			UIObjectFactory.SetPackageItemExtension(UI_NewUserRedBag.URL, typeof(UI_NewUserRedBag));
			UIObjectFactory.SetPackageItemExtension(UI_KnapsackPage.URL, typeof(UI_KnapsackPage));
			UIObjectFactory.SetPackageItemExtension(UI_KnapsackCell.URL, typeof(UI_KnapsackCell));
			UIObjectFactory.SetPackageItemExtension(UI_GetPropPage.URL, typeof(UI_GetPropPage));
			UIObjectFactory.SetPackageItemExtension(UI_RedBagPage.URL, typeof(UI_RedBagPage));
			UIObjectFactory.SetPackageItemExtension(UI_PropDetailsItem.URL, typeof(UI_PropDetailsItem));
			UIObjectFactory.SetPackageItemExtension(UI_TipPage.URL, typeof(UI_TipPage));
			UIObjectFactory.SetPackageItemExtension(UI_TransitionPage.URL, typeof(UI_TransitionPage));
			UIObjectFactory.SetPackageItemExtension(UI_ContainerZone.URL, typeof(UI_ContainerZone));
			UIObjectFactory.SetPackageItemExtension(UI_Loading.URL, typeof(UI_Loading));
			// UI_BuryRedBagPage casts its child 1 to UI_MyTagsPage, so that page depends on this
			// line as well as on its own.
			UIObjectFactory.SetPackageItemExtension(UI_MyTagsPage.URL, typeof(UI_MyTagsPage));
			UIObjectFactory.SetPackageItemExtension(UI_MyTagListItem.URL, typeof(UI_MyTagListItem));
			UIObjectFactory.SetPackageItemExtension(UI_CommentsPost.URL, typeof(UI_CommentsPost));
			UIObjectFactory.SetPackageItemExtension(UI_SelectedPage.URL, typeof(UI_SelectedPage));
			UIObjectFactory.SetPackageItemExtension(UI_MapHUD.URL, typeof(UI_MapHUD));
			UIObjectFactory.SetPackageItemExtension(UI_ButtonLocate.URL, typeof(UI_ButtonLocate));
			UIObjectFactory.SetPackageItemExtension(UI_LocationPage.URL, typeof(UI_LocationPage));
			UIObjectFactory.SetPackageItemExtension(UI_TagListItem2.URL, typeof(UI_TagListItem2));
			UIObjectFactory.SetPackageItemExtension(UI_TagListItem3.URL, typeof(UI_TagListItem3));
			UIObjectFactory.SetPackageItemExtension(UI_TagEditPage.URL, typeof(UI_TagEditPage));
		}
		
		public static void BindAllBase()
		{
			// Adds no work of its own, so callers of either method get the same registrations.
			BindAll();
		}
	}
}
