// Game server stand-in (not the real game server): red packets, item packs and stores on the map – burying,
// the pack lists around a position grouped by place, fetching, missed money, the latest fetchers, sockpuppets.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace GameServer
{
    public static class Redpacks
    {
        public static void Register()
        {
            Program.Route("GoRedpack/SetKlRedpack", SetKlRedpack);
            Program.Route("GoRedpack/FetchKlRedpack", FetchKlRedpack);
            Program.Route("GoRedpack/ItemRedpack/FetchItemRedpack", FetchItemRedpack);
            Program.Route("GoRedpack/CheckIsFetched", c =>
            {
                if (!Db.Packets.TryGetValue(c.Int("id"), out var p)) return new { status = 0, msg = "红包不存在" };
                if (p.Fetches.Any(f => f.uid == c.User.Id)) return new { status = -1, msg = "你已经领过了" };
                return p.RemainCount == 0 ? new { status = -1, msg = "已经被领完了" } : new { status = 1, msg = "" };
            });
            Program.Route("GoRedpack/GetKlRedpackPackList", c => PackList(c, place =>
                Db.Packets.Values.Where(p => p.Place == place && p.Type == 0 && p.RemainCount > 0)
                    .OrderByDescending(p => p.Created).Select(p => Point(c, p))));
            Program.Route("GoRedpack/ItemRedpack/GetItemRedpackPackList", c => PackList(c, place =>
                Db.Packets.Values.Where(p => p.Place == place && p.Type == 3 && p.RemainCount > 0)
                    .OrderByDescending(p => p.Created).Select(p => Point(c, p))));
            Program.Route("GoStore/GetStorePackList", c => PackList(c, place =>
                Db.Stores.Values.Where(s => s.Place == place).Select(s => StorePoint(c, s))));
            Program.Route("GoStore/GetStoreTags", c =>
            {
                if (!Db.Stores.TryGetValue(c.Int("storeId"), out var s)) return null;
                var top = s.Tags.Where(id => Db.Tags.Any(t => t.tagId == id)).Select(id => new { tag_id = id, tag_name = Db.TagName(id) });
                return new
                {
                    topTag = top.FirstOrDefault() ?? new { tag_id = 0, tag_name = "" },
                    subTags = s.Tags.Where(id => Db.ParentOf(id) != null).Select(id => new { tag_id = id, tag_name = Db.TagName(id) }).ToList()
                };
            }, false);
            Program.Route("GoRedpack/GetMyKlRedpackList", c => Db.Packets.Values.Where(p => p.Owner == c.User.Id && p.Type == 0)
                .OrderByDescending(p => p.Id).Select(p =>
                {
                    var pos = Geo.ToBd09(p.Place.Lat, p.Place.Lng);
                    return new
                    {
                        redpack_id = p.Id, user_id = p.Owner, count = p.Count, total_kl_money = p.Total, create_time = p.Created,
                        keyword = p.Keyword, longitude = pos.lng, latitude = pos.lat, redpack_type = p.Type, is_encrypt = p.Encrypt,
                        transfer_code = $"KL{p.Created}{p.Id}", fetched_user_num = p.Fetches.Count, remain_kl_money = p.Remain
                    };
                }).ToList());
            Program.Route("GoRedpack/GetFetched", c => c.User.FetchedTotal);
            Program.Route("GoRedpack/GetMissKlRedpack", c =>
            {
                int missed = c.User.Missed;
                c.User.Missed = 0;
                return missed;
            });
            Program.Route("GoRedpack/GetLatelyFetchUserAvatar", c =>
            {
                var fresh = Db.FetchLog.Skip(c.User.SeenFetches).Reverse().Take(10).Reverse()   // the ten newest, oldest first
                    .Select(f => new { user_id = f.uid.ToString(), avatar = c.Url(Db.UserById(f.uid)?.Avatar) }).ToList();
                c.User.SeenFetches = Db.FetchLog.Count;
                return fresh;
            });
            Program.Route("GoRedpack/GetDefaultKeyword", c => (string)Db.Ref["defaultKeyword"], false);
            Program.Route("GoRedpack/GetRedpackKeywordTemplates", c => Db.Ref["redpackKeywordTemplates"]
                .Select((k, i) => new { id = i + 1, keyword = (string)k }).ToList(), false);
            Program.Route("GoRedpack/GetRedpackRandSeconds", c =>
                Db.Rnd.Next((int)Db.Ref["sockpuppetSeconds"][0], (int)Db.Ref["sockpuppetSeconds"][1] + 1), false);
            Program.Route("GoSockpuppet/CallSockpuppetAddFeed", c =>
            {
                if (!Db.Packets.TryGetValue(c.Int("id"), out var p)) return new { status = 0, msg = "红包不存在" };
                var templates = Db.Ref["feedTemplates"].Select(t => (string)t).ToList();
                var puppet = Sockpuppet(p, false);
                if (puppet == null) return new { status = 0, msg = "没有马甲账号" };
                Feeds.AddFeed(puppet, p.Id, templates[Db.Rnd.Next(templates.Count)]);
                return new { status = 1, msg = "" };
            });
            Program.Route("GoSockpuppet/CallSockpuppetFetch", c =>
            {
                if (!Db.Packets.TryGetValue(c.Int("id"), out var p) || p.Type != 0) return new { status = 0, msg = "红包不存在" };
                int seconds = Math.Max(0, c.Int("secounds"));
                Task.Delay(seconds * 1000).ContinueWith(_ =>
                {
                    lock (Db.Lock)
                    {
                        var puppet = Sockpuppet(p, true);
                        if (p.RemainCount > 0 && puppet != null) Fetch(puppet, p);
                    }
                });
                return new { status = 1, msg = "" };
            });
            Program.Route("GoHeartBeat/Keepalived", c =>
            {
                (c.User.Lat, c.User.Lng) = c.Pos();
                c.User.HasPosition = true;
                return new { status = 1, msg = "" };
            });
        }

        /// <summary>Places within the pack-list radius of the request position, nearest first, each with its points of one kind.</summary>
        public static object PackList(Call c, Func<Place, IEnumerable<object>> points)
        {
            var (lat, lng) = c.Pos();
            double radius = Db.Cfg("packListRadius");
            return Db.Places.Select(p => (p, d: Geo.Distance(lat, lng, p.Lat, p.Lng))).Where(x => x.d <= radius).OrderBy(x => x.d)
                .Select(x => (x.p, list: points(x.p).ToList())).Where(x => x.list.Count > 0)
                .Select(x =>
                {
                    var b = Geo.ToBd09(x.p.Lat, x.p.Lng);
                    return new { latitude = b.lat, longitude = b.lng, packList = x.list };
                }).ToList();
        }

        /// <summary>A red packet or item pack as a map point; its position is its place's (BD-09).</summary>
        public static object Point(Call c, Packet p)
        {
            var owner = Db.UserById(p.Owner);
            var b = Geo.ToBd09(p.Place.Lat, p.Place.Lng);
            return new
            {
                redpack_id = p.Id, user_id = p.Owner, count = p.Count, remain_count = p.RemainCount, total_kl_money = p.Total,
                create_time = p.Created, keyword = p.Keyword, latitude = b.lat, longitude = b.lng, redpack_type = p.Type,
                is_encrypt = p.Encrypt, is_sockpuppet = p.Sockpuppet ? 1 : 0, nickname = owner?.Nickname ?? "",
                avatar = c.Url(owner?.Avatar), content = p.Type == 3 ? p.ItemDesc : p.Keyword
            };
        }

        private static object StorePoint(Call c, Store s)
        {
            var b = Geo.ToBd09(s.Place.Lat, s.Place.Lng);
            var items = Db.Packets.Values.Where(p => p.StoreId == s.Id).ToList();
            return new
            {
                redpack_id = s.Id, id = s.Id, store_id = s.Id, user_id = s.Merchant, name = s.Name, nickname = s.Name,
                avatar = c.Url(s.Avatar), address = s.Address, content = s.Address, lat = s.Lat, lng = s.Lng,
                latitude = b.lat, longitude = b.lng, store_redpack_count = s.Fetched, create_time = Db.StartTime,
                count = items.Sum(p => p.Count), remain_count = items.Sum(p => p.RemainCount), keyword = s.Name
            };
        }

        private static object SetKlRedpack(Call c)
        {
            var u = c.User;
            var lv = Db.LevelOf(u.Exp);
            int count = c.Int("count"), total = c.Int("total");
            string keyword = string.IsNullOrWhiteSpace(c.Str("keyword")) ? (string)Db.Ref["defaultKeyword"] : c.Str("keyword").Trim();
            string refused = count < 1 || total < count ? ""
                : count > lv.redpack_maxnum ? $"当前等级一次最多埋{lv.redpack_maxnum}个红包"
                : total > u.Balance ? "余额不足"
                : keyword.Length > 14 ? "请输入字数小于14的红包口令"
                : c.Int("encrypt") != 1 && lv.allow_encrypt == 0 ? "当前等级还不能埋口令红包"
                : null;
            if (refused != null)
                return new { status = refused == "" ? "-1" : "-2", msg = refused, cluster_index = (object)null, redpack_info = (object)null };

            var (lat, lng) = c.Pos();
            var p = new Packet
            {
                Id = Db.NewEntityId(), Owner = u.Id, Count = count, RemainCount = count, Total = total, Remain = total,
                Keyword = keyword, Encrypt = c.Int("encrypt") == 1 ? 1 : 0, Created = Db.Now, Place = Db.PlaceAt(lat, lng)
            };
            Db.Packets[p.Id] = p;
            Db.Move(u, -total, 2, "埋红包");
            Db.AddExp(u, Db.ExpFor("bury"));
            return new { status = "1", msg = "埋红包成功", cluster_index = Geo.Out(p.Place), redpack_info = Point(c, p) };
        }

        private static object FetchKlRedpack(Call c)
        {
            var u = c.User;
            string refused = !Db.Packets.TryGetValue(c.Int("id"), out var p) || p.Type != 0 ? "红包不存在"
                : p.Fetches.Any(f => f.uid == u.Id) ? "你已经领过这个红包了"
                : p.RemainCount == 0 ? "红包已经被领完了"
                : (c.Str("keyword") ?? "").Trim() != p.Keyword ? "口令不对哦"
                : u.Physical < 1 ? "体力不足"
                : null;
            if (refused != null) return new { status = 0, msg = refused, feed_id = 0, fetched_kl_money = 0.0 };
            var (amount, feed) = Fetch(u, p);
            return new { status = 1, msg = "", feed_id = feed, fetched_kl_money = (double)amount };
        }

        /// <summary>
        /// Takes a fair share of the remaining money (random, at most twice the average, at least one cent left for
        /// each remaining packet): balance, transfer log, exp, a feed on the packet, a message to the owner, and the
        /// missed money of the other players near it.
        /// </summary>
        private static (int amount, int feed) Fetch(User u, Packet p)
        {
            int amount = p.RemainCount == 1 ? p.Remain
                : Db.Rnd.Next(1, Math.Max(1, Math.Min(p.Remain - (p.RemainCount - 1), 2 * p.Remain / p.RemainCount - 1)) + 1);
            p.Remain -= amount;
            p.RemainCount--;
            p.Fetches.Add((u.Id, amount, Db.Now));
            Db.FetchLog.Add((u.Id, p.Id, amount, Db.Now));
            Db.Move(u, amount, 1, "领取红包");
            u.FetchedTotal += amount;
            u.Physical = Math.Max(0, u.Physical - 1);
            Db.AddExp(u, Db.ExpFor("fetch"));
            var owner = Db.UserById(p.Owner);
            Db.Notify(owner, u, $"领取了你的红包，获得{amount / 100.0:F2}元");
            foreach (var other in Db.Users.Where(o => o.HasPosition && o != u && o != owner &&
                                                     Geo.Distance(o.Lat, o.Lng, p.Place.Lat, p.Place.Lng) <= Db.LevelOf(o.Exp).redpack_distance))
                other.Missed += amount;
            return (amount, Feeds.AddFeed(u, p.Id, (string)Db.Ref["fetchFeed"], false).Id);
        }

        private static object FetchItemRedpack(Call c)
        {
            var u = c.User;
            string refused = !Db.Packets.TryGetValue(c.Int("id"), out var p) || p.Type != 3 ? "道具不存在"
                : p.Fetches.Any(f => f.uid == u.Id) ? "你已经领过这个道具了"
                : p.RemainCount == 0 ? "道具已经被领完了"
                : u.Bag.Count >= Db.Cfg("maxBackpackQuantity") ? "背包已满"
                : u.Physical < 1 ? "体力不足"
                : null;
            if (refused != null) return new { status = 0, msg = refused, item = (object)null };
            p.RemainCount--;
            p.Fetches.Add((u.Id, 0, Db.Now));
            u.Bag.Add(new BagItem { PackId = p.Id, StoreId = p.StoreId, Name = p.ItemName, Desc = p.ItemDesc, Image = p.ItemImage, Time = Db.Now });
            if (Db.Stores.TryGetValue(p.StoreId, out var store)) store.Fetched++;
            u.Physical = Math.Max(0, u.Physical - 1);
            Db.AddExp(u, Db.ExpFor("item"));
            return new { status = 1, msg = "", item = (object)new { itemName = p.ItemName, itemDesc = p.ItemDesc, imageUrl = c.Url(p.ItemImage) } };
        }

        /// <summary>A random sockpuppet account; with fresh, one that has not fetched this packet yet (or null).</summary>
        private static User Sockpuppet(Packet p, bool fresh)
        {
            var pick = Db.Users.Where(x => x.Sockpuppet && (!fresh || p.Fetches.All(f => f.uid != x.Id))).ToList();
            return pick.Count == 0 ? null : pick[Db.Rnd.Next(pick.Count)];
        }
    }
}
