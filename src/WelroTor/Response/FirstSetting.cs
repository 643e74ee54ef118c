/*
 * Plain holder of five integer fields, each 0 until assigned.
 */
namespace WelroTor.Response {
    public class FirstSetting {
        public int fetchNewuserMoney;
        public int firstUpdatePhone;
        public int firstWithdraw;
        public int firstSetProfile;
        public int firstSetTags;
    }
}
