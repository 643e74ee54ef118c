// Stand-in for Unity's engine API (UnityEngine.WWW). Not Unity: files (plain paths or file:// URLs) and http(s) URLs are
// read on a worker; the result is published on the player loop (EngineLoop.Post), so isDone turns true during a frame.
using System;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW : CustomYieldInstruction, IDisposable
    {
        static readonly HttpClient http = new HttpClient();
        byte[] data;
        Texture2D tex;

        public WWW(string url)
        {
            this.url = url;
            Task.Run(async () =>
            {
                byte[] result = null;
                string failure = null;
                try
                {
                    if (url.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || url.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
                    {
                        using var response = await http.GetAsync(url);
                        if (response.IsSuccessStatusCode) result = await response.Content.ReadAsByteArrayAsync();
                        else failure = $"{(int)response.StatusCode} {response.ReasonPhrase}";
                    }
                    else result = await File.ReadAllBytesAsync(LocalPath(url));
                }
                catch (Exception e) { failure = e.Message; }
                EngineLoop.Post(() => { data = result; error = failure; isDone = true; });
            });
        }

        // "file:///C:/x", "file:////home/x" or a plain path
        static string LocalPath(string url)
        {
            if (!url.StartsWith("file:", StringComparison.OrdinalIgnoreCase)) return url;
            var p = Uri.UnescapeDataString(url.Substring(5)).TrimStart('/', '\\');
            return OperatingSystem.IsWindows() ? p : "/" + p;
        }

        public string url { get; }
        public bool isDone { get; private set; }
        /// <summary>
        /// This stub reports 0 until the whole response has arrived and 1 after it, unlike Unity,
        /// which reports partial progress while downloading.
        /// </summary>
        public float progress => isDone ? 1 : 0;
        public string error { get; private set; }
        public byte[] bytes => data ?? new byte[0];
        public string text => data == null ? "" : Encoding.UTF8.GetString(data);
        public Texture2D texture
        {
            get
            {
                // This stub builds the texture once and returns the same object on every later
                // read, unlike Unity, which gives a new Texture2D on each read.
                if (tex == null) { tex = new Texture2D(2, 2); tex.LoadImage(data); }
                return tex;
            }
        }
        public override bool keepWaiting => !isDone;
        public void Dispose() { data = null; tex = null; }
    }
}
