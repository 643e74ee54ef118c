// Game server stand-in (not the real game server): feeds (comments) on packets and stores, location messages,
// each player's messages, the feed templates and the event banner.
using System.Linq;

namespace GameServer
{
    public static class Feeds
    {
        public static void Register()
        {
            Program.Route("GoFeed/AddFeed", c =>
            {
                int target = c.Int("id");
                string content = c.Str("content")?.Trim();
                if (!Exists(target)) return new { status = 0, msg = "红包不存在", feed_id = 0 };
                if (string.IsNullOrEmpty(content)) return new { status = 0, msg = "请认真填写吐槽哟", feed_id = 0 };
                var feed = AddFeed(c.User, target, content);
                Db.AddExp(c.User, Db.ExpFor("feed"));
                return new { status = 1, msg = "吐槽成功", feed_id = feed.Id };
            });
            Program.Route("GoFeed/UpdateFeed", c =>
            {
                var feed = Db.Feeds.FirstOrDefault(f => f.Id == c.Int("id"));
                string content = c.Str("content")?.Trim();
                if (feed == null) return new { status = 0, msg = "吐槽不存在" };
                if (feed.Uid != c.User.Id) return new { status = 0, msg = "不能修改别人的吐槽" };
                if (string.IsNullOrEmpty(content)) return new { status = 0, msg = "请认真填写吐槽哟" };
                feed.Content = content;
                return new { status = 1, msg = "修改成功" };
            });
            Program.Route("GoFeed/GetFeedByFeedID", c =>
            {
                var feed = Db.Feeds.FirstOrDefault(f => f.Id == c.Int("id"));
                return feed == null ? null : FeedJson(c, feed);
            });
            Program.Route("GoFeed/GetFeedsByRedpackID", c =>
                Db.Feeds.Where(f => f.Target == c.Int("id")).OrderByDescending(f => f.Id).Select(f => FeedJson(c, f)).ToList());
            Program.Route("GoStoreFeed/GetFeedsByStoreId", c =>
            {
                int store = c.Int("storeId");
                return Db.Feeds.Where(f => f.Target == store || Db.Packets.TryGetValue(f.Target, out var p) && p.StoreId == store && store != 0)
                    .OrderByDescending(f => f.Id).Select(f =>
                    {
                        var u = Db.UserById(f.Uid);
                        return new
                        {
                            feed_id = f.Id, user_id = f.Uid, user_avatar = c.Url(u?.Avatar), nickname = u?.Nickname ?? "",
                            content = f.Content, add_time = f.Created
                        };
                    }).ToList();
            });
            Program.Route("GoFeedTemplate/GetFeedTemplateList", c =>
            {
                int limit = c.Int("limit");
                return Db.Ref["feedTemplates"].Select((t, i) => new { id = i + 1, content = (string)t, timeline = Db.StartTime })
                    .Skip(c.Int("offset")).Take(limit > 0 ? limit : int.MaxValue).ToList();
            }, false);

            Program.Route("GoLocationMsg/PostCommonLocationMsg", c =>
            {
                string content = c.Str("content")?.Trim();
                if (string.IsNullOrEmpty(content)) return new { status = 0, msg = "不能不吐槽哟", cluster_index = (object)null, msgId = 0 };
                var (lat, lng) = c.Pos();
                var m = new LocMsg { Id = Db.NewEntityId(), Uid = c.User.Id, Content = content, Created = Db.Now, Place = Db.PlaceAt(lat, lng) };
                Db.Msgs[m.Id] = m;
                Db.AddExp(c.User, Db.ExpFor("post"));
                return new { status = 1, msg = "留言成功", cluster_index = Geo.Out(m.Place), msgId = m.Id };
            });
            Program.Route("GoLocationMsg/GetLocationMsgPackList", c => Redpacks.PackList(c, place =>
                Db.Msgs.Values.Where(m => m.Place == place).OrderByDescending(m => m.Id).Select(m =>
                {
                    var u = Db.UserById(m.Uid);
                    var b = Geo.ToBd09(place.Lat, place.Lng);
                    return (object)new
                    {
                        msg_id = m.Id, redpack_id = m.Id, user_id = m.Uid, nickname = u?.Nickname ?? "", avatar = c.Url(u?.Avatar),
                        content = m.Content, keyword = m.Content, create_time = m.Created, latitude = b.lat, longitude = b.lng,
                        count = 1, remain_count = 1
                    };
                })));

            Program.Route("GoMsg/GetMyMsg", c =>
            {
                int limit = c.Int("limit");
                return c.User.Inbox.AsEnumerable().Reverse().Skip(c.Int("offset")).Take(limit > 0 ? limit : int.MaxValue)
                    .Select(n => new
                    {
                        n.id, n.timeline, n.from_uid, n.to_uid, n.to_username, n.from_username, n.content,
                        from_uid_avatar = c.Url(n.from_uid_avatar)
                    }).ToList();
            });
            Program.Route("GoEvent/GetEventInfo", c => new
            {
                event_image_link = c.Url((string)Db.Ref["event"]["event_image_link"]),
                event_url = c.Url((string)Db.Ref["event"]["event_url"])
            }, false);
        }

        private static bool Exists(int id) => Db.Packets.ContainsKey(id) || Db.Stores.ContainsKey(id) || Db.Msgs.ContainsKey(id);

        /// <summary>Adds a comment on a packet, store or message; the owner of a packet or message gets a message about it.</summary>
        public static Feed AddFeed(User u, int target, string content, bool notify = true)
        {
            var feed = new Feed { Id = Db.NewId(), Uid = u.Id, Target = target, Content = content, Created = Db.Now };
            Db.Feeds.Add(feed);
            int owner = Db.Packets.TryGetValue(target, out var p) ? p.Owner : Db.Msgs.TryGetValue(target, out var m) ? m.Uid : 0;
            if (notify)
                Db.Notify(Db.UserById(owner), u, $"评论了你的{(p != null ? "红包" : "留言")}：{content}");
            return feed;
        }

        private static object FeedJson(Call c, Feed f)
        {
            var u = Db.UserById(f.Uid);
            return new
            {
                feed_id = f.Id, uid = f.Uid, redpack_id = f.Target, create_time = f.Created, content = f.Content,
                avatar = c.Url(u?.Avatar), nickname = u?.Nickname ?? ""
            };
        }
    }
}
