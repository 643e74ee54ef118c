// Stand-in for the BestHTTP plug-in, not the real library: an HTTP GET over HttpClient whose callback runs on
// the player loop (never on a worker thread), with a null response when the request failed. Only the
// members the game's scripts use.
using System;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using UnityEngine;

namespace BestHTTP
{
    public delegate void OnRequestFinishedDelegate(HTTPRequest originalRequest, HTTPResponse response);

    public class HTTPRequest
    {
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(60) };

        public HTTPRequest(Uri uri, OnRequestFinishedDelegate callback)
        {
            Uri = uri;
            Callback = callback;
        }

        public Uri Uri { get; private set; }
        public OnRequestFinishedDelegate Callback { get; set; }
        public HTTPResponse Response { get; private set; }

        /// <summary>Starts the request; the callback runs on the player loop when it ends.</summary>
        public HTTPRequest Send()
        {
            Task.Run(async () =>
            {
                HTTPResponse response = null;
                try
                {
                    using (var answer = await client.GetAsync(Uri))
                    {
                        byte[] data = await answer.Content.ReadAsByteArrayAsync();
                        response = new HTTPResponse((int)answer.StatusCode, data) { source = Uri.ToString() };
                    }
                }
                catch (Exception e)
                {
                    Debug.LogWarning("HTTP request to " + Uri + " failed: " + e.Message);
                }
                EngineLoop.Post(() =>
                {
                    Response = response;
                    if (Callback != null)
                        Callback(this, response);
                });
            });
            return this;
        }
    }

    public class HTTPResponse
    {
        public HTTPResponse(int statusCode, byte[] data)
        {
            StatusCode = statusCode;
            Data = data;
        }

        public int StatusCode { get; private set; }
        public byte[] Data { get; private set; }
        public bool IsSuccess { get { return StatusCode >= 200 && StatusCode < 300; } }
        public string DataAsText { get { return Data == null ? null : Encoding.UTF8.GetString(Data); } }
        internal string source; // the URL the body came from, the name of a texture decoded from it

        /// <summary>A texture decoded from the body.</summary>
        public Texture2D DataAsTexture2D
        {
            get
            {
                var texture = new Texture2D(0, 0) { name = source };
                texture.LoadImage(Data);
                return texture;
            }
        }
    }
}
