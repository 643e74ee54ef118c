using System.Collections;
using System.Collections.Generic;
using FairyGUI;
using KoalaGoApp.KoalaGoAppGUI;
using UnityEngine;
using WelroTor.Response;

/// <summary>
/// On the map point prefab (with a RoleTouchFloor and a child UIPanel showing a UI_MapTipButton):
/// the point's data and tip, kept in Global.pois.
/// </summary>
public class PlaceTipData : MonoBehaviour
{
    /// <summary>
    /// Seconds each post stays above the tip.
    /// </summary>
    private const float PostSeconds = 3f;

    public MapInfoPointBase InfoData;
    public UI_MapTipButton mapTipButton;
    public UIPanel tipUIPanel;

    private int displayRun;
    private bool destroyed;

    /// <summary>
    /// Shows the posts of the point one after another above its tip: the poster's nickname and the
    /// text (message or store content, else the red packet keyword). A newer call replaces a
    /// running one.
    /// </summary>
    public IEnumerator DisplayContent(List<GetKLRedpackListResponseData> list)
    {
        int run = ++displayRun;
        if (list == null)
            yield break;
        // A copy: the map refresh changes the place's list while this waits.
        foreach (GetKLRedpackListResponseData item in list.ToArray())
        {
            if (run != displayRun || destroyed || mapTipButton == null)
                yield break;
            UI_MapDanmakuComponent post = UI_MapDanmakuComponent.CreateInstance();
            post.m_NiCheng.text = item.nickname;
            post.m_MiaoShu.text = string.IsNullOrEmpty(item.content) ? item.keyword : item.content;
            GComponent tip = mapTipButton;
            tip.AddChild(post);
            post.m_JinRu.Play();
            yield return new WaitForSeconds(PostSeconds);
            post.m_TuiChu.Play(() =>
            {
                if (!destroyed)
                    tip.RemoveChild(post, true);
            });
        }
    }

    /// <summary>
    /// Removes the point from the map (the caller takes it out of Global.pois).
    /// </summary>
    public void DestroyTip()
    {
        // Also ends a running DisplayContent at its next step.
        destroyed = true;
        Destroy(gameObject);
    }
}
