/*
 * Shows a captured screenshot with two WeChat share buttons and a close button, then plays the
 * m_SuoXiao transition. Both share handlers share the image at Global.currentScreenshotPath rather
 * than the texture passed in, and they differ only in title and target platform. Closing restores
 * the GUI, runs afterClose and removes the page.
 */
using System;
using KoalaGoApp.KoalaGoAppGUI;
using UnityEngine;
using cn.sharesdk.unity3d;
using FairyGUI;

public class ScreenShotPageController : MonoBehaviour {

    public static UI_ScreenShotPage Show(Texture2D imgTex, Action afterClose)
    {
        var page = UI_ScreenShotPage.CreateInstance ();

        Navigation.Push (page);
        page.m_Photo.m_ImageLoader.texture = new NTexture( imgTex);// 显示截图
        Global.ShowTip ("图片已保持到相册");
        // The ShareSDK component is looked up once here and captured by both share handlers.
        var sdk = GameObject.FindObjectOfType<ShareSDK>();
        //事件分配
        page.m_Photo.m_FenXiangWeiXin.onClick.Add (delegate {
            Debug.Log("分享微信好友");
            ShareContent content = new ShareContent();
            content.SetTitle("考拉GO");
            content.SetText(string.Format("{0}到此一游",Global.currentUserInfo.nickname));
            content.SetImagePath(Global.currentScreenshotPath);
            content.SetDesc("憋缩话，吻我");
            content.SetShareType(ContentType.Image);
            // This handler targets PlatformType.WeChat, and the next handler targets WeChatMoments
            // with the same image and text.
            sdk.ShareContent(PlatformType.WeChat, content);
        });

        page.m_Photo.m_FenXiangPengYouQuan.onClick.Add (delegate {
            Debug.Log("分享微信朋友圈");
            ShareContent content = new ShareContent();
            content.SetTitle("Test Title");
            content.SetText(string.Format("{0}到此一游",Global.currentUserInfo.nickname));
            content.SetImagePath(Global.currentScreenshotPath);
            content.SetDesc("憋缩话，吻我");
            content.SetShareType(ContentType.Image);
            sdk.ShareContent(PlatformType.WeChatMoments, content);
        });
        page.m_CloseButton.onClick.Add (()=>{
            Global.ShowGUI();
            // afterClose is optional, and a null value is skipped.
            if(afterClose!= null)
                afterClose ();
            Global.RemovePage (page);
        });
        page.m_SuoXiao.Play ();
        return page;
    }
}
