// Game server stand-in (not the real game server): the in-memory state of one run, the reference data read from
// data.json, and the coordinate helpers. Requests carry WGS-84 positions, which are kept as they are; answers carry
// BD-09 (pack lists, cluster_index), which the client converts back.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace GameServer
{
    public class Level
    {
        public int level, exp, redpack_distance, allow_encrypt, max_energy, redpack_maxnum, tickets_maxnum, share_times;
    }

    public class Tag
    {
        public int tagId;
        public string tagName;
        public List<Tag> subTags;
    }

    public class Transfer
    {
        public int id, type, log_time;
        public double amount, balance;
        public string log_title;
    }

    public class Ticket
    {
        public int Id, Sn, Owner, UsedBy;
    }

    public class Note
    {
        public int id, timeline, from_uid, to_uid;
        public string to_username, from_username, content, from_uid_avatar;
    }

    public class User
    {
        public int Id, Gender = 1, Exp, Physical, Balance, FetchedTotal, Missed, SeenFetches, TopTag;
        public string Mobile, Pwd, OpenId, UnionId, Nickname, Profile = "", Avatar, PayPhone, WithdrawPwd, RealName, AdImage;
        public bool Initialized, Sockpuppet, HasPosition;
        public double Lat, Lng;
        public List<int> SubTags = new List<int>();
        public List<Transfer> Log = new List<Transfer>();
        public List<Note> Inbox = new List<Note>();
        public List<BagItem> Bag = new List<BagItem>();
        public DateTime SignDate, ShareDate;
        public int SignDays, SignExp, SharesToday;
        public bool SignShown;
    }

    /// <summary>A spot on the map; packets, messages, item packs and stores within the cluster radius share one.</summary>
    public class Place
    {
        public int Id;
        public double Lat, Lng;
    }

    /// <summary>A red packet (Type 0) or an item pack of a store (Type 3).</summary>
    public class Packet
    {
        public int Id, Owner, Count, RemainCount, Total, Remain, Type, Encrypt, Created, StoreId;
        public string Keyword, ItemName, ItemDesc, ItemImage;
        public bool Sockpuppet;
        public Place Place;
        public List<(int uid, int amount, int time)> Fetches = new List<(int, int, int)>();
    }

    public class Store
    {
        public int Id, Merchant, Fetched;
        public string Name, Avatar, Address, Business;
        public double Lat, Lng;
        public List<int> Tags;
        public Place Place;
    }

    public class LocMsg
    {
        public int Id, Uid, Created;
        public string Content;
        public Place Place;
    }

    public class Feed
    {
        public int Id, Uid, Target, Created;
        public string Content;
    }

    public class BagItem
    {
        public int PackId, StoreId, Time;
        public string Name, Desc, Image;
    }

    public static class Db
    {
        public static readonly object Lock = new object();
        public static readonly Random Rnd = new Random();
        public static JObject Ref;
        public static List<Level> Levels;
        public static List<Tag> Tags;
        public static readonly List<User> Users = new List<User>();
        public static readonly Dictionary<string, int> Tokens = new Dictionary<string, int>();
        public static readonly List<Place> Places = new List<Place>();
        public static readonly Dictionary<int, Packet> Packets = new Dictionary<int, Packet>();
        public static readonly Dictionary<int, Store> Stores = new Dictionary<int, Store>();
        public static readonly Dictionary<int, LocMsg> Msgs = new Dictionary<int, LocMsg>();
        public static readonly List<Feed> Feeds = new List<Feed>();
        public static readonly List<Ticket> Tickets = new List<Ticket>();
        public static readonly List<(int uid, int packet, int amount, int time)> FetchLog = new List<(int, int, int, int)>();
        public static readonly Dictionary<string, string> SmsCodes = new Dictionary<string, string>();
        public static int StartTime = Now;
        private static int nextUser = 10001, nextEntity = 1001, nextMisc = 1;

        public static int Now => (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        public static int NewEntityId() => nextEntity++;
        public static int NewId() => nextMisc++;
        public static int Cfg(string key) => (int)Ref[key];

        public static void Load(string file)
        {
            Ref = JObject.Parse(File.ReadAllText(file));
            Levels = Ref["levels"].ToObject<List<Level>>().OrderBy(l => l.exp).ToList();
            Tags = Ref["tags"].ToObject<List<Tag>>();
            foreach (var p in Ref["sockpuppets"])
            {
                var u = NewUser((string)p["nickname"]);
                u.Gender = (int)p["gender"];
                u.Sockpuppet = u.Initialized = true;
                u.AdImage = (string)p["adImage"];
                foreach (var b in p["packets"] ?? new JArray())
                {
                    int id = NewEntityId();
                    Packets[id] = new Packet
                    {
                        Id = id, Owner = u.Id, Count = (int)b["count"], RemainCount = (int)b["count"], Total = (int)b["total"],
                        Remain = (int)b["total"], Keyword = (string)b["keyword"], Encrypt = 1, Created = Now, Sockpuppet = true,
                        Place = PlaceAt((double)b["lat"], (double)b["lng"])
                    };
                }
            }

            foreach (var s in Ref["stores"])
            {
                var store = new Store
                {
                    Id = (int)s["id"], Name = (string)s["name"], Avatar = (string)s["avatar"], Address = (string)s["address"],
                    Business = (string)s["business"], Lat = (double)s["lat"], Lng = (double)s["lng"],
                    Tags = s["tags"].ToObject<List<int>>()
                };
                var merchant = NewUser(store.Name);
                merchant.Avatar = store.Avatar;
                merchant.Profile = store.Address;
                merchant.Initialized = true;
                store.Merchant = merchant.Id;
                store.Place = PlaceAt(store.Lat, store.Lng);
                Stores[store.Id] = store;
                nextEntity = Math.Max(nextEntity, store.Id + 1);
                foreach (var item in s["items"])
                {
                    int id = NewEntityId();
                    Packets[id] = new Packet
                    {
                        Id = id, Owner = merchant.Id, Type = 3, StoreId = store.Id, Place = store.Place, Created = Now,
                        Count = (int)item["count"], RemainCount = (int)item["count"], Keyword = (string)item["itemName"],
                        ItemName = (string)item["itemName"], ItemDesc = (string)item["itemDesc"], ItemImage = (string)item["imageUrl"]
                    };
                }
            }
        }

        public static User UserById(int id) => Users.FirstOrDefault(u => u.Id == id);

        public static User NewUser(string nickname)
        {
            var u = new User { Id = nextUser++ };
            u.Nickname = string.IsNullOrEmpty(nickname) ? "考拉" + u.Id : nickname;
            u.Avatar = $"/avatar/u{u.Id}.png";
            u.Physical = LevelOf(0).max_energy;
            Users.Add(u);
            TopUpTickets(u);
            return u;
        }

        public static string SignIn(User u)
        {
            string token = Guid.NewGuid().ToString("N");
            Tokens[token] = u.Id;
            return token;
        }

        public static Level LevelOf(int exp) => Levels.Last(l => l.exp <= exp);

        public static Level NextLevel(int exp) => Levels.FirstOrDefault(l => l.exp > exp) ?? Levels.Last();

        /// <summary>Adds exp; a level-up refills the physical strength and hands out the new level's tickets.</summary>
        public static void AddExp(User u, int exp)
        {
            int before = LevelOf(u.Exp).level;
            u.Exp += exp;
            var now = LevelOf(u.Exp);
            if (now.level == before) return;
            u.Physical = Math.Max(u.Physical, now.max_energy);
            TopUpTickets(u);
        }

        public static int ExpFor(string what) => (int)Ref["exp"][what];

        public static void TopUpTickets(User u)
        {
            int want = LevelOf(u.Exp).tickets_maxnum;
            while (Tickets.Count(t => t.Owner == u.Id) < want)
            {
                int sn;
                do sn = Rnd.Next(100000, 1000000); while (Tickets.Any(t => t.Sn == sn));
                Tickets.Add(new Ticket { Id = NewId(), Sn = sn, Owner = u.Id });
            }
        }

        /// <summary>Changes a balance (cents) and writes the player's transfer log.</summary>
        public static void Move(User u, int amount, int type, string title)
        {
            u.Balance += amount;
            u.Log.Add(new Transfer { id = NewId(), amount = amount, balance = u.Balance, type = type, log_title = title, log_time = Now });
        }

        public static void Notify(User to, User from, string content)
        {
            if (to == null || from == null || to.Id == from.Id || to.Sockpuppet) return;
            to.Inbox.Add(new Note
            {
                id = NewId(), timeline = Now, from_uid = from.Id, to_uid = to.Id, to_username = to.Nickname,
                from_username = from.Nickname, content = content, from_uid_avatar = from.Avatar
            });
        }

        /// <summary>The place within the cluster radius of the position, or a new one there.</summary>
        public static Place PlaceAt(double lat, double lng)
        {
            double radius = Cfg("clusterRadius");
            var best = Places.Select(p => (p, d: Geo.Distance(lat, lng, p.Lat, p.Lng))).Where(x => x.d <= radius)
                .OrderBy(x => x.d).Select(x => x.p).FirstOrDefault();
            if (best != null) return best;
            best = new Place { Id = NewId(), Lat = lat, Lng = lng };
            Places.Add(best);
            return best;
        }

        public static Tag FindTag(int id) =>
            Tags.FirstOrDefault(t => t.tagId == id) ?? Tags.SelectMany(t => t.subTags).FirstOrDefault(t => t.tagId == id);

        public static Tag ParentOf(int subId) => Tags.FirstOrDefault(t => t.subTags.Any(s => s.tagId == subId));

        public static string TagName(int id) => FindTag(id)?.tagName ?? "";

        public static string SendSms(string phone)
        {
            string code = Rnd.Next(100000, 1000000).ToString();
            SmsCodes[phone] = code;
            Console.WriteLine($"SMS to {phone}: code {code}");
            return code;
        }

        /// <summary>True when the code is the last one sent to the phone; a matching code is used up.</summary>
        public static bool UseSms(string phone, string code)
        {
            if (phone == null || code == null || !SmsCodes.TryGetValue(phone, out var sent) || sent != code.Trim()) return false;
            SmsCodes.Remove(phone);
            return true;
        }
    }

    /// <summary>Coordinates: BD-09 through the client's own PositionUtil, and distances.</summary>
    public static class Geo
    {
        public static (double lat, double lng) ToBd09(double lat, double lng)
        {
            var b = PositionUtil.gps84_To_Bd09(lat, lng);
            return (b.wgLat, b.wgLon);
        }

        public static object Out(Place p)
        {
            var b = ToBd09(p.Lat, p.Lng);
            return new { latitude = b.lat, longitude = b.lng };
        }

        public static double Distance(double lat1, double lng1, double lat2, double lng2)
        {
            double r = Math.PI / 180, dLat = (lat2 - lat1) * r, dLng = (lng2 - lng1) * r;
            double h = Math.Sin(dLat / 2) * Math.Sin(dLat / 2) +
                       Math.Cos(lat1 * r) * Math.Cos(lat2 * r) * Math.Sin(dLng / 2) * Math.Sin(dLng / 2);
            return 2 * 6371000 * Math.Asin(Math.Min(1, Math.Sqrt(h)));
        }
    }
}
