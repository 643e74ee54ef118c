// Game server stand-in (not the real game server): players – sign-in, profile, tags, level and privileges,
// daily sign-in, sharing, tickets and the backpack.
using System;
using System.Collections.Generic;
using System.Linq;

namespace GameServer
{
    public static class Users
    {
        public static void Register()
        {
            Program.Route("GoUser/LoginByKlMobile", LoginByKlMobile, false);
            Program.Route("GoUser/LoginByWechat", LoginByWechat, false);
            Program.Route("GoUser/LogOut", c =>
            {
                Db.Tokens.Remove(c.Str("token"));
                return "ok";
            });
            Program.Route("GoUser/GetUserInfo", c =>
            {
                int uid = c.Int("uid");
                var u = uid == 0 ? c.User : Db.UserById(uid);
                return u == null ? null : Profile(c, u, u == c.User);
            });
            Program.Route("GoUser/UpdateInitUser", UpdateInitUser);
            Program.Route("GoUser/UpdateNickname", c =>
            {
                string name = c.Str("nickname")?.Trim();
                if (string.IsNullOrEmpty(name) || name.Length > 16) return new { status = 0, nickname = c.User.Nickname };
                c.User.Nickname = name;
                return new { status = 1, nickname = name };
            });
            Program.Route("GoUser/UpdateProfile", c =>
            {
                c.User.Profile = c.Str("profile") ?? "";
                return new { status = 1 };
            });
            Program.Route("GoUser/UpdateAvatar", c =>
            {
                if (!string.IsNullOrEmpty(c.Str("avatar"))) c.User.Avatar = c.Str("avatar");
                return new { status = 1, avatar = c.Url(c.User.Avatar) };
            });
            Program.Route("GoUser/GetUserLevelInfo", c => new
            {
                level = Db.LevelOf(c.User.Exp).level, physical = c.User.Physical, exp = c.User.Exp,
                next_level_need = Db.NextLevel(c.User.Exp).exp
            });
            Program.Route("GoUser/GetPrivileges", c =>
            {
                var lv = Db.LevelOf(c.User.Exp);
                return Privileges(c.User.Id, lv, Db.NextLevel(c.User.Exp), Db.Levels.Last());
            });
            Program.Route("GoUser/GetTodaySign", GetTodaySign);
            Program.Route("GoUser/UpdateTodaySignShow", c =>
            {
                GetTodaySign(c);
                c.User.SignShown = true;
                return new { status = 1, msg = "" };
            });
            Program.Route("GoShare/ShareSuccess", ShareSuccess);
            Program.Route("GoUser/GetTickets", c =>
                Db.Tickets.Where(t => t.Owner == c.User.Id).Select(t => new { id = t.Id, sn = t.Sn }).ToList());
            Program.Route("GoUser/ValidTicket", c =>
            {
                string msg = UseTicket(c.User, c.Str("sn"));
                return new { status = msg == null ? 1 : 0, msg = msg ?? "门票有效" };
            });
            Program.Route("GoUser/Backpack/GetUserBackpack", c => new
            {
                backpackList = c.User.Bag.AsEnumerable().Reverse().Select(b => new
                {
                    itemName = b.Name, itemDesc = b.Desc, imageUrl = c.Url(b.Image),
                    storeName = Db.Stores.TryGetValue(b.StoreId, out var s) ? s.Name : "", getTime = b.Time
                }).ToList(),
                backpackQuantity = new { currentQuantity = c.User.Bag.Count, maxBackpackQuantity = Db.Cfg("maxBackpackQuantity") }
            });

            Program.Route("GoTags/GetTagCatalogs", c => Db.Tags.Select(t => new { t.tagId, t.tagName }).ToList(), false);
            Program.Route("GoTags/GetSubTags", c =>
                Db.FindTag(c.Int("pid"))?.subTags?.Select(t => new { t.tagId, t.tagName }).ToList() ?? new(), false);
            Program.Route("GoUser/UserTags", c => UserTags(c.User));
            Program.Route("GoUser/AddTagCatalog", c =>
            {
                int.TryParse(c.Str("tagId"), out int id);
                if (!Db.Tags.Any(t => t.tagId == id)) return new { status = 0, msg = "没有这个标签" };
                c.User.TopTag = id;
                c.User.SubTags.Clear();
                return new { status = 1, msg = "" };
            });
            Program.Route("GoUser/UpdateTags", UpdateTags);
            Program.Route("GoUser/AddTags", AddTags);
            Program.Route("GoUser/DelTags", c =>
            {
                bool had = c.User.SubTags.Remove(c.Int("tagId"));
                return new { status = had ? 1 : 0, msg = had ? "" : "你没有这个标签", tags = UserTags(c.User) };
            });
        }

        public static object Profile(Call c, User u, bool self) => new
        {
            uid = u.Id, nickname = u.Nickname, avatar = c.Url(u.Avatar), profile = u.Profile ?? "",
            phone = self ? u.PayPhone ?? "" : "", gender = u.Gender, levelId = Db.LevelOf(u.Exp).level, exp = u.Exp,
            physical = u.Physical, next_level_need = Db.NextLevel(u.Exp).exp, newuserMoney = Db.Cfg("newUserMoney"),
            tags = UserTags(u), userAdImageUrl = c.Url(u.AdImage)
        };

        public static object UserTags(User u)
        {
            var top = Db.FindTag(u.TopTag);
            if (u.TopTag == 0 || top == null) return null;
            return new
            {
                top.tagId, top.tagName,
                subTags = u.SubTags.Select(Db.FindTag).Where(t => t != null).Select(t => new { t.tagId, t.tagName }).ToList()
            };
        }

        private static object Privileges(int uid, Level lv, Level next, Level max) => lv == null ? null : new
        {
            user_id = uid, lv.allow_encrypt, lv.max_energy, lv.redpack_maxnum, lv.redpack_distance, lv.tickets_maxnum,
            lv.share_times, next_level = next == null ? null : Privileges(uid, next, null, null),
            max_level = max == null ? null : Privileges(uid, max, null, null)
        };

        private static object SignInAnswer(User u) => new { status = 1, msg = "", token = Db.SignIn(u), first = u.Initialized ? 0 : 1 };

        private static object Refused(string msg) => new { status = 0, msg, token = (string)null, first = 0 };

        /// <summary>A new number makes a new account; a known number needs its password.</summary>
        private static object LoginByKlMobile(Call c)
        {
            string mobile = c.Str("mobile")?.Trim(), pwd = c.Str("pwd");
            if (string.IsNullOrEmpty(mobile) || string.IsNullOrEmpty(pwd)) return Refused("请输入手机号和密码");
            var u = Db.Users.FirstOrDefault(x => x.Mobile == mobile);
            if (u != null && u.Pwd != pwd) return Refused("密码错误");
            if (u == null)
            {
                u = NewPlayer("考拉" + mobile.Substring(Math.Max(0, mobile.Length - 4)));
                u.Mobile = mobile;
                u.Pwd = pwd;
            }

            return SignInAnswer(u);
        }

        /// <summary>WeChat accounts are found by unionId (or openId when there is none) and made on the first sign-in.</summary>
        private static object LoginByWechat(Call c)
        {
            string union = c.Str("unionId"), open = c.Str("openId");
            if (string.IsNullOrEmpty(union) && string.IsNullOrEmpty(open)) return Refused("微信授权失败");
            var u = Db.Users.FirstOrDefault(x => !string.IsNullOrEmpty(union) ? x.UnionId == union : x.OpenId == open);
            if (u == null)
            {
                u = NewPlayer(c.Str("nickname"));
                u.OpenId = open;
                u.UnionId = union;
                u.Gender = c.Int("gender") == 2 ? 2 : 1;
                if (!string.IsNullOrEmpty(c.Str("avatar"))) u.Avatar = c.Str("avatar");
            }

            return SignInAnswer(u);
        }

        private static User NewPlayer(string nickname)
        {
            var u = Db.NewUser(nickname);
            Db.Move(u, Db.Cfg("newUserMoney"), 4, "新人红包");
            return u;
        }

        private static object UpdateInitUser(Call c)
        {
            string sn = c.Str("sn")?.Trim();
            if (!string.IsNullOrEmpty(sn))
            {
                string refused = UseTicket(c.User, sn);
                if (refused != null) return new { status = 0, msg = refused };
            }

            if (!string.IsNullOrWhiteSpace(c.Str("nickname"))) c.User.Nickname = c.Str("nickname").Trim();
            c.User.Gender = c.Int("gender") == 2 ? 2 : 1;
            c.User.Initialized = true;
            return new { status = 1, msg = "" };
        }

        /// <summary>
        /// The owner asking about a ticket learns whether it is still unused; another player redeems it (once, with exp).
        /// Null when valid, else the reason.
        /// </summary>
        private static string UseTicket(User u, string snText)
        {
            int.TryParse(snText, out int sn);
            var t = Db.Tickets.FirstOrDefault(x => x.Sn == sn);
            if (t == null) return "门票不存在";
            if (t.UsedBy != 0) return "门票已经使用";
            if (t.Owner == u.Id) return null;
            t.UsedBy = u.Id;
            Db.AddExp(u, Db.ExpFor("ticket"));
            return null;
        }

        /// <summary>The first call of a day signs in: consecutive days, exp for it, the popup not yet shown, strength refilled.</summary>
        private static object GetTodaySign(Call c)
        {
            var u = c.User;
            var today = DateTime.Now.Date;
            if (u.SignDate != today)
            {
                u.SignDays = u.SignDate == today.AddDays(-1) ? u.SignDays + 1 : 1;
                u.SignDate = today;
                u.SignShown = false;
                u.SignExp = Math.Min(Db.ExpFor("signPerDay") * u.SignDays, Db.ExpFor("signMax"));
                u.Physical = Math.Max(u.Physical, Db.LevelOf(u.Exp).max_energy);
                Db.AddExp(u, u.SignExp);
            }

            return new { sign_day = u.SignDays, sign_exp = u.SignExp, sign_show = u.SignShown ? 1 : 0 };
        }

        /// <summary>Exp for a share, up to the level's share_times a day.</summary>
        private static object ShareSuccess(Call c)
        {
            var u = c.User;
            if (u.ShareDate != DateTime.Now.Date)
            {
                u.ShareDate = DateTime.Now.Date;
                u.SharesToday = 0;
            }

            if (u.SharesToday >= Db.LevelOf(u.Exp).share_times) return new { status = 0, msg = "今天的分享次数已用完" };
            u.SharesToday++;
            Db.AddExp(u, Db.ExpFor("share"));
            return new { status = 1, msg = $"分享成功，经验+{Db.ExpFor("share")}" };
        }

        /// <summary>"3,12,15": a top tag id sets the top tag, the other ids become the sub-tags.</summary>
        private static object UpdateTags(Call c)
        {
            var ids = (c.Str("tagId") ?? "").Split(',').Select(s => int.TryParse(s.Trim(), out int v) ? v : -1).ToList();
            if (ids.Any(id => Db.FindTag(id) == null)) return new { status = 0, msg = "没有这个标签", tags = UserTags(c.User) };
            int top = ids.FirstOrDefault(id => Db.Tags.Any(t => t.tagId == id));
            if (top != 0) c.User.TopTag = top;
            if (c.User.TopTag == 0) return new { status = 0, msg = "请先选择职业标签", tags = (object)null };
            var subs = ids.Where(id => Db.ParentOf(id)?.tagId == c.User.TopTag).Distinct().ToList();
            c.User.SubTags = subs;
            return new { status = 1, msg = "", tags = UserTags(c.User) };
        }

        /// <summary>Adds sub-tags by name under the top tag (new names become new sub-tags); a tag already held is refused.</summary>
        private static object AddTags(Call c)
        {
            var u = c.User;
            var parent = Db.Tags.FirstOrDefault(t => t.tagId == c.Int("pid")) ?? Db.FindTag(u.TopTag);
            if (parent == null || parent.tagId != u.TopTag) return new { status = 0, msg = "请先选择职业标签", tags = new List<Tag>() };
            var names = (c.Str("tagName") ?? "").Split(',').Select(s => s.Trim()).Where(s => s.Length > 0).Distinct().ToList();
            if (names.Count == 0) return new { status = 0, msg = "请填写标签内容", tags = new List<Tag>() };
            var added = new List<object>();
            var held = new List<string>();
            foreach (string name in names)
            {
                var tag = parent.subTags.FirstOrDefault(t => t.tagName == name);
                if (tag == null)
                {
                    tag = new Tag { tagId = 10000 + Db.NewId(), tagName = name };
                    parent.subTags.Add(tag);
                }

                if (u.SubTags.Contains(tag.tagId))
                {
                    held.Add(name);
                    continue;
                }

                u.SubTags.Add(tag.tagId);
                added.Add(new { tag.tagId, tag.tagName });
            }

            string heldMsg = held.Count > 0 ? $"已经有这个标签了：{string.Join("，", held)}" : "";
            return new { status = added.Count > 0 ? 1 : 0, msg = heldMsg, tags = added };
        }
    }
}
