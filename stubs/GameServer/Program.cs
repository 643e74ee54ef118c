// Game server stand-in (not the real game server): a small HTTP server on the loopback address that answers
// every module the WelroTor client calls, from state kept in memory for its run. This file: the listener, the
// routing, JSON in and out, the reverse-geocoding stand-in (/place/) and the blank avatar images (/avatar/).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace GameServer
{
    /// <summary>One module call: the request body, the signed-in player (or null) and the address base.</summary>
    public class Call
    {
        public JObject Body;
        public User User;
        public string Base;

        public string Str(string key)
        {
            var t = Body[key];
            return t == null || t.Type == JTokenType.Null ? null : t.ToString();
        }

        public int Int(string key)
        {
            double.TryParse(Str(key), NumberStyles.Float, CultureInfo.InvariantCulture, out var v);
            return (int)v;
        }

        public double Dbl(string key)
        {
            double.TryParse(Str(key), NumberStyles.Float, CultureInfo.InvariantCulture, out var v);
            return v;
        }

        /// <summary>The position sent by the client (WGS-84, the device's GPS fix).</summary>
        public (double lat, double lng) Pos() => (Dbl("latitude"), Dbl("longitude"));

        /// <summary>Paths served by this stand-in ("/avatar/x.png") become absolute URLs on the address the client used.</summary>
        public string Url(string path) => path != null && path.StartsWith("/") ? Base + path.Substring(1) : path ?? "";
    }

    public static class Program
    {
        private static readonly Dictionary<string, (bool auth, Func<Call, object> handler)> Routes =
            new Dictionary<string, (bool, Func<Call, object>)>();

        private static readonly byte[] BlankPng = Convert.FromBase64String(
            "iVBORw0KGgoAAAANSUhEUgAAAAgAAAAICAIAAABLbSncAAAAD0lEQVR42mP4jwMwDC0JALoev0GJ6La7AAAAAElFTkSuQmCC");

        /// <summary>Registers a module route such as "GoUser/GetUserInfo"; auth false for calls allowed before sign-in.</summary>
        public static void Route(string route, Func<Call, object> handler, bool auth = true) => Routes[route] = (auth, handler);

        public static int Main(string[] args)
        {
            int port = 5180;
            for (int i = 0; i < args.Length - 1; i++)
                if (args[i] == "--port") port = int.Parse(args[i + 1]);

            Db.Load(Path.Combine(AppContext.BaseDirectory, "data.json"));
            Users.Register();
            Redpacks.Register();
            Feeds.Register();
            Wallet.Register();

            var listener = new HttpListener();
            listener.Prefixes.Add($"http://127.0.0.1:{port}/");
            listener.Start();
            Console.CancelKeyPress += (s, e) =>
            {
                e.Cancel = true;
                listener.Stop();
            };
            Console.WriteLine($"GameServer stand-in listening on http://127.0.0.1:{port}/ ({Routes.Count} modules)");

            while (listener.IsListening)
            {
                HttpListenerContext ctx;
                try
                {
                    ctx = listener.GetContext();
                }
                catch (Exception)
                {
                    break;
                }

                Task.Run(() => Handle(ctx));
            }

            Console.WriteLine("GameServer stand-in stopped");
            return 0;
        }

        private static void Handle(HttpListenerContext ctx)
        {
            var req = ctx.Request;
            string path = req.Url.AbsolutePath.Trim('/');
            if (path.StartsWith("test/") || path == "test") path = path.Substring(4).Trim('/');
            string baseUrl = $"http://{req.Headers["Host"] ?? req.Url.Authority}/";
            int status = 200;
            try
            {
                if (path == "place")
                {
                    Reply(ctx, 200, "application/json", JsonConvert.SerializeObject(Place(req.QueryString["location"])));
                }
                // Blank images, also in the thumbnail form the client asks for avatars ("x.png!60x60").
                else if (path.StartsWith("avatar/") && path.Split('!')[0].EndsWith(".png"))
                {
                    Reply(ctx, 200, "image/png", BlankPng);
                }
                else if (!Routes.TryGetValue(path, out var route) || req.HttpMethod != "POST")
                {
                    status = 404;
                    Reply(ctx, 404, "text/plain", "unknown route " + path);
                }
                else
                {
                    string text = new StreamReader(req.InputStream, Encoding.UTF8).ReadToEnd();
                    var body = string.IsNullOrWhiteSpace(text) ? new JObject() : JObject.Parse(text);
                    object answer;
                    lock (Db.Lock)
                    {
                        var call = new Call { Body = body, Base = baseUrl };
                        string token = call.Str("token");
                        call.User = token != null && Db.Tokens.TryGetValue(token, out var uid) ? Db.UserById(uid) : null;
                        Console.WriteLine($"{DateTime.Now:HH:mm:ss} {req.HttpMethod} /{path} uid={call.User?.Id ?? 0} {Strip(body)}");
                        answer = route.auth && call.User == null
                            ? new { code = 401, data = (object)null }
                            : new { code = 0, data = route.handler(call) };
                    }

                    Reply(ctx, 200, "application/json", JsonConvert.SerializeObject(answer));
                    return;
                }
            }
            catch (Exception e)
            {
                status = 500;
                Console.WriteLine($"error in /{path}: {e}");
                try { Reply(ctx, 500, "text/plain", e.Message); } catch (Exception) { }
            }

            Console.WriteLine($"{DateTime.Now:HH:mm:ss} {req.HttpMethod} /{path}{req.Url.Query} -> {status}");
        }

        private static string Strip(JObject body)
        {
            var copy = (JObject)body.DeepClone();
            copy.Remove("token");
            return copy.ToString(Formatting.None);
        }

        private static void Reply(HttpListenerContext ctx, int status, string type, object content)
        {
            var bytes = content as byte[] ?? Encoding.UTF8.GetBytes((string)content);
            ctx.Response.StatusCode = status;
            ctx.Response.ContentType = type + (type.StartsWith("image") ? "" : "; charset=utf-8");
            ctx.Response.ContentLength64 = bytes.Length;
            ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
            ctx.Response.Close();
        }

        /// <summary>
        /// Reverse-geocoding stand-in answering BaiduPlaceInfo: the nearest stores of data.json around the coordinate
        /// (the coordinate is WGS-84, as in the game requests) and the rounded coordinate itself.
        /// </summary>
        private static object Place(string location)
        {
            var parts = (location ?? "").Split(',');
            if (parts.Length != 2 || !double.TryParse(parts[0], NumberStyles.Float, CultureInfo.InvariantCulture, out var lat)
                                  || !double.TryParse(parts[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var lng))
                return new { status = 2, message = "location is lat,lng", result = (object)null };

            List<(Store s, double d)> near;
            lock (Db.Lock)
                near = Db.Stores.Values.Select(s => (s, d: Geo.Distance(lat, lng, s.Lat, s.Lng)))
                    .OrderBy(x => x.d).ToList();
            string coord = string.Format(CultureInfo.InvariantCulture, "{0:F4},{1:F4}", lat, lng);
            bool close = near.Count > 0 && near[0].d < 5000;
            return new
            {
                status = 0,
                result = new
                {
                    formatted_address = close ? $"{near[0].s.Name}附近 {coord}" : coord,
                    business = close ? near[0].s.Business : "",
                    pois = near.Where(x => x.d < 1000).Select(x => new
                    {
                        name = x.s.Name,
                        poiType = Db.TagName(x.s.Tags.FirstOrDefault()),
                        tag = string.Join(";", x.s.Tags.Select(Db.TagName))
                    }).ToList(),
                    sematic_description = close ? $"{near[0].s.Name}附近{(int)near[0].d}米" : coord
                }
            };
        }
    }
}
