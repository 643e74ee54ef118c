using System;
using System.IO;
using System.Net.Http;
using System.Text;
using com.ootii.Messages;
using Newtonsoft.Json.Linq;
using UnityEngine;
using WelroTor.Request;
using WelroTor.Response;

namespace WelroTor.Networking
{
    /// <summary>
    /// Holds what every module shares: the sign-in token, sent with each request under the key
    /// "token", and the HTTP client.
    /// </summary>
    public class ModuleBase
    {
        /// <summary>
        /// Null until a login answer stores it; requests sent before that go out with a null token.
        /// </summary>
        public static string token;

        protected static readonly HttpClient client = new HttpClient();

        private static JObject setting;

        /// <summary>
        /// Base address from StreamingAssets/server.json. The key is chosen on every call, so a change
        /// of Global.UseTestServer applies to the next request.
        /// </summary>
        protected static string ServerAddress()
        {
            if (setting == null)
                setting = JObject.Parse(File.ReadAllText(Path.Combine(Application.streamingAssetsPath, "server.json")));
            return (string)setting[global::Global.UseTestServer ? "testServer" : "server"];
        }
    }

    /// <summary>
    /// Posts the request's public fields (their names are the keys) plus the token as JSON to
    /// {server}{namespace after WelroTor.Networking, dots as slashes}/{class name}, and parses the
    /// answer {"code": 0, "data": ...} into TResponse. Callbacks always run on the player loop.
    /// </summary>
    public class ModuleBase<TRequest, TResponse> : ModuleBase
        where TRequest : WelroTorRequest
        where TResponse : WelroTorResponse
    {
        /// <summary>
        /// onFail runs instead of onSuccess when the request fails (no answer, HTTP error, JSON that
        /// does not parse). onError runs when the server answers with a code other than 0; without it
        /// onFail runs. showLoading shows the loading overlay until the answer arrives. Request and
        /// answer are logged.
        /// </summary>
        public void Send(TRequest request, Action<TResponse> onSuccess, Action onFail = null,
            Action<TResponse> onError = null, bool showLoading = false)
        {
            _ = Run(request, onSuccess, onFail, onError, showLoading, true);
        }

        /// <summary>
        /// Same as Send without logging and without the loading overlay, for the periodic requests.
        /// </summary>
        public void SendWithoutDebug(TRequest request, Action<TResponse> onSuccess, Action onFail = null,
            Action<TResponse> onError = null)
        {
            _ = Run(request, onSuccess, onFail, onError, false, false);
        }

        private string Route()
        {
            var type = GetType();
            var space = type.Namespace ?? string.Empty;
            const string root = "WelroTor.Networking";
            space = space.StartsWith(root) ? space.Substring(root.Length).TrimStart('.') : space;
            return (space.Length > 0 ? space.Replace('.', '/') + "/" : string.Empty) + type.Name;
        }

        private async System.Threading.Tasks.Task Run(TRequest request, Action<TResponse> onSuccess, Action onFail,
            Action<TResponse> onError, bool showLoading, bool debug)
        {
            string route = Route();
            string text = null;
            TResponse response = null;
            int code = 0;
            try
            {
                if (showLoading)
                    global::Global.ShowLoading();
                // Address and body are taken now, on the loop, before the first await.
                string url = ServerAddress().TrimEnd('/') + "/" + route;
                var body = request == null ? new JObject() : JObject.FromObject(request);
                body["token"] = token;
                string content = body.ToString(Newtonsoft.Json.Formatting.None);
                if (debug)
                    Debug.Log(string.Format("[{0}] -> {1}", route, content));

                using (var answer = await client.PostAsync(url,
                           new StringContent(content, Encoding.UTF8, "application/json")).ConfigureAwait(false))
                {
                    text = await answer.Content.ReadAsStringAsync().ConfigureAwait(false);
                    if (answer.IsSuccessStatusCode)
                    {
                        var json = JObject.Parse(text);
                        code = (int?)json["code"] ?? 0;
                        response = json.ToObject<TResponse>();
                    }
                    else
                        text = string.Format("HTTP {0} {1}", (int)answer.StatusCode, text);
                }
            }
            catch (Exception e)
            {
                response = null;
                text = e.Message;
            }

            EngineLoop.Post(() => Finish(route, text, code, response, onSuccess, onFail, onError, showLoading, debug));
        }

        private void Finish(string route, string text, int code, TResponse response, Action<TResponse> onSuccess,
            Action onFail, Action<TResponse> onError, bool showLoading, bool debug)
        {
            if (showLoading)
                global::Global.HideLoading();

            if (response == null)
            {
                if (debug)
                    Debug.LogWarning(string.Format("[{0}] failed: {1}", route, text));
                if (onFail != null)
                    onFail();
                return;
            }

            if (debug)
                Debug.Log(string.Format("[{0}] <- {1}", route, text));

            if (code != 0)
            {
                if (onError != null)
                    onError(response);
                else if (onFail != null)
                    onFail();
                return;
            }

            if (onSuccess != null)
                onSuccess(response);

            // Announced after the callback, so listeners see what it stored.
            if (Attribute.IsDefined(GetType(), typeof(NeedRefreshRoleInfoAttribute)))
                MessageDispatcher.SendMessage(global::ObserveType.RoleInfo.ToString());
        }
    }

    /// <summary>
    /// Marks a module whose success changes the role info; ModuleBase then sends the RoleInfo message.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class NeedRefreshRoleInfoAttribute : Attribute
    {
    }
}
