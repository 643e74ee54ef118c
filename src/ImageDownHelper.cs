/*
 * Downloads images over HTTP with BestHTTP and hands the resulting Texture2D to FairyGUI loaders
 * or to mesh renderer materials. Every entry point funnels into the three-argument LoadImage,
 * which keeps one cache entry per URL. The first call for a URL starts the download, calls made
 * while it is pending join a waiter list, and later calls get the cached texture at once. A
 * separate action queue is drained one action per step by the UpdateQueue iterator.
 */
using BestHTTP;
using FairyGUI;
using System;
using System.Collections.Generic;
using UnityEngine;
using FairyGUI.Utils;
using DG.Tweening;
using UnityEngine.UI;

public static class ImageDownHelper
{
    /// <summary>
    /// Actions queued here run in FIFO order, one per UpdateQueue step.
    /// </summary>
    public static Queue<Action> cachedQueue = new Queue<Action>();
    public static bool hasStarted = false;

    /// <summary>
    /// A key with a null texture means the download for that URL is in flight; a non-null texture
    /// means it has finished.
    /// </summary>
    private static Dictionary<string, TextureState> cachedTextures = new Dictionary<string, TextureState>();
    /// <summary>
    /// Callbacks waiting on an in-flight download, keyed by the same URL as cachedTextures.
    /// </summary>
    private static Dictionary<string, List<Action<Texture2D>>> requestQueue = new Dictionary<string, List<Action<Texture2D>>>();

    public class TextureState
    {
        public Texture2D texture;
    }

    /// <summary>
    /// Reuses Global.myAvatarTexture when it is set; otherwise downloads the user's avatar URL as
    /// given, with no size suffix, and stores the result globally.
    /// </summary>
    public static void LoadMyAvatar(this GLoader loader)
    {
        if (Global.myAvatarTexture == null)
        {
            LoadImage(loader, Global.currentUserInfo.avatar, true);
        }
        else
        {
            loader.texture = new NTexture(Global.myAvatarTexture);
        }
    }

    public static void LoadAvatar(this GLoader loader, string imageUrl,bool saveAsMyAvatar = false)
    {
        if (String.IsNullOrEmpty(imageUrl))
        {
            return;
        }
        // The suffix changes the cache key, so "a.png" is cached as "a.png!60x60", separately from
        // a full-size load of the same image.
        LoadImage(loader, string.Format("{0}!60x60", imageUrl), saveAsMyAvatar);
    }

    public static void LoadAvatar(this MeshRenderer renderer,Material material, string imageUrl, bool saveAsMyAvatar = false)
    {
        if (String.IsNullOrEmpty(imageUrl))
        {
            return;
        }
        LoadImage(renderer, material, string.Format("{0}!60x60", imageUrl), saveAsMyAvatar);
    }

    public static void LoadImage(this GLoader loader, string imageUrl, bool saveAsMyAvatar = false)
    {
        if (loader == null)
        {
            Debug.Log(String.Format("图片Loader空"));
            return;
        }
        // Each delivery wraps the shared texture in a new NTexture for this loader.
        LoadImage(imageUrl, saveAsMyAvatar, (downloadedTexture) => loader.texture = new NTexture(downloadedTexture));
    }

    public static void LoadImage(this MeshRenderer renderer, Material material, string imageUrl, bool saveAsMyAvatar = false)
    {
        if (renderer == null)
        {
            Debug.LogWarning(String.Format("renderer空"));
            return;
        }
        if (material == null)
        {
            Debug.LogWarning(String.Format("material空"));
            return;
        }
        LoadImage(imageUrl, saveAsMyAvatar, (downloadedTexture) =>
        {
            // Checked again because the download completes later, and Unity's null comparison
            // reports destroyed objects as null, so a renderer or material torn down in the
            // meantime is skipped.
            if (material != null && renderer != null)
            {
                material.mainTexture = downloadedTexture;
                renderer.material = material;
            }
        });
    }

    public static IEnumerator<float> UpdateQueue()
    {
        // Each step runs at most one action and then yields 0, so a burst of queued work is spread
        // across steps.
        while (true)
        {
            var current = cachedQueue.Count > 0 ? cachedQueue.Dequeue() : null;
            if (current != null)
            {
                current();
            }
            yield return 0;
        }
    }

    public static void LoadImage(string imageUrl, bool saveAsMyAvatar, Action<Texture2D> downloadFinishAction)
    {
        if (saveAsMyAvatar)
        {
            Debug.Log(String.Format("自己头像地址：{0}", imageUrl));
        }
        if (String.IsNullOrEmpty(imageUrl))
        {
            Debug.Log("URL空");
            return;
        }
        // saveAsMyAvatar only matters on the call that starts the download; hits on a pending or
        // finished entry leave Global.myAvatarTexture untouched.
        if (!cachedTextures.ContainsKey(imageUrl))
        {
            cachedTextures.Add(imageUrl, new TextureState());
            requestQueue.Add(imageUrl, new List<Action<Texture2D>>() { downloadFinishAction });
            new HTTPRequest(new Uri(imageUrl), (request, response) =>
            {
                // A null response (the download failed) drops the state entry and its waiters, so
                // the next call for this URL downloads it again.
                if (response != null)
                {
                    var texture = response.DataAsTexture2D;
                    if (saveAsMyAvatar)
                    {
                        Global.myAvatarTexture = texture;
                    }
                    cachedTextures[imageUrl].texture = texture;
                    var actions = requestQueue[imageUrl];
                    // Waiters run in the order they registered, and each is removed after it runs.
                    while (actions.Count > 0)
                    {
                        actions[0].Invoke(texture);
                        actions.RemoveAt(0);
                    }
                }
                else
                {
                    cachedTextures.Remove(imageUrl);
                    requestQueue.Remove(imageUrl);
                }

            }).Send();
        }
        else if (cachedTextures[imageUrl].texture == null)
        {
            requestQueue[imageUrl].Add(downloadFinishAction);
        }
        else
        {
            // Cache hit: the callback runs synchronously, before LoadImage returns.
            downloadFinishAction(cachedTextures[imageUrl].texture);
        }
    }
}
