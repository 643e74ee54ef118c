/*
 * Shows the backpack detail page, picking a layout from the item count, slides it in from the
 * right and slides it out on back. Static fields carry the data and page between Show, the list
 * renderer, the scroll effect and Hide, so Show must run before either of the others.
 */
using WelroTor.Response;
using UnityEngine;
using FairyGUI;
using DG.Tweening;
using KoalaGoApp.KoalaGoAppGUI;

public class UserBagController : MonoBehaviour
{
    private static UserBackpackInfor m_BagData;
    private static UI_PropDetails bagPage;

    public static void Show(UserBackpackInfor bagData)
    {
        m_BagData = bagData;
        bagPage = UI_PropDetails.CreateInstance();
        
        //重置布局
        if (m_BagData.backpackList?.Count == 1)
        {
            bagPage.m_ZhuangTai.selectedIndex = 0;
            var item = (UI_PropDetailsItem)bagPage.m_DetailsItemList.GetChildAt(1);
            item.m_Name.text = m_BagData.backpackList[0].itemName;
            ImageDownHelper.LoadImage(item.m_PropImage.m_Image, m_BagData.backpackList[0].imageUrl, false);
            item.m_Des.text = m_BagData.backpackList[0].itemDesc;
            bagPage.m_DetailsItemList.GetChildAt(0).visible = false;
            bagPage.m_DetailsItemList.GetChildAt(2).visible = false;
            bagPage.m_pageNum.text = $"1/{m_BagData.backpackQuantity.maxBackpackQuantity}";
        }
        else if (m_BagData.backpackList?.Count > 1)
        {
            bagPage.m_ZhuangTai.selectedIndex = 0;
            // With several items the list becomes a virtual looping list. RenderListItem fills
            // each cell by index, and every scroll rescales the visible cells.
            bagPage.m_DetailsItemList.SetVirtualAndLoop();
            bagPage.m_DetailsItemList.itemRenderer = RenderListItem;
            bagPage.m_DetailsItemList.numItems = m_BagData.backpackList.Count;
            bagPage.m_DetailsItemList.scrollPane.onScroll.Add(DoSpecialEffect);
            bagPage.m_DetailsItemList.scrollPane.decelerationRate = 0.5f;
            bagPage.m_pageNum.text = $"{m_BagData.backpackList.Count}/{m_BagData.backpackQuantity.maxBackpackQuantity}";
            // This is called once so the cells are scaled before any scroll happens.
            DoSpecialEffect();
        }
        else
        {
            bagPage.m_ZhuangTai.selectedIndex = 1;
            bagPage.m_DetailsItemList.numItems = 0; 
            bagPage.m_pageNum.text = $"0/{m_BagData.backpackQuantity.maxBackpackQuantity}";
        }
        bagPage.m_ButtonPropDetailsBack.onClick.Add(Hide);
        Navigation.Push(bagPage);
        // The page starts off-screen at x 1500 and eases to 0 over 0.4 s.
        bagPage.SetPosition(1500, 0, 0);
        bagPage.TweenMoveX(0, 0.4f).SetEase(Ease.OutQuad);
    }

    //缩放动画
    private static void DoSpecialEffect()
    {
        // midX is the viewport centre in scroll coordinates. A cell 200 wide whose centre is 50
        // away gets 1 + (1 − 0.25) × 0.1 = 1.075, a centred cell gets 1.1, and a cell more than
        // its width away gets 1.
        float midX = bagPage.m_DetailsItemList.scrollPane.posX + bagPage.m_DetailsItemList.viewWidth / 2;
        int n = bagPage.m_DetailsItemList.numChildren;
        for (int i = 0; i < n; i++)
        {
            GObject child = bagPage.m_DetailsItemList.GetChildAt(i);
            float dist = Mathf.Abs(midX - child.x - child.width / 2);
            if (dist > child.width)
            {
                child.SetScale(1f, 1f);
            }
            else
            {
                float scale = 1 + (1 - dist / child.width) * 0.1f;
                child.SetScale(scale, scale);
            }
        }
    }
    private static void RenderListItem(int index, GObject item)
    {
        var propItem=(UI_PropDetailsItem)item;
        propItem.m_Name.text = m_BagData.backpackList[index].itemName;
        ImageDownHelper.LoadImage(propItem.m_PropImage.m_Image, m_BagData.backpackList[index].imageUrl, false);
        propItem.m_Des.text = m_BagData.backpackList[index].itemDesc;
    }

    public static void Hide()
    {
        // The page slides out to x 750 and is removed only when the tween completes.
        bagPage.TweenMoveX(750, 0.2f).SetEase(Ease.OutQuad).OnComplete(() =>
        {
            Global.RemovePage(bagPage);
        });
    }
}
