/*
 * Holds the logged-in role's profile, currencies, counters and settings as one shared instance
 * reached through Singleton. Other code fills and reads the public fields directly. Only Vip and
 * SeasonID are computed; both are worked out again on every read.
 */
namespace FrameBase
{
    /// <summary>The logged-in role's own data, filled from the server's role messages.</summary>
    public class PlayerInfoManager : Singleton<PlayerInfoManager>
    {
        public string UserID = string.Empty;
        public string RoleId = string.Empty;
        public string Name = string.Empty;
        public string Face = string.Empty;
        public int Frame;
        public string Sign = string.Empty;
        public string Area = string.Empty;
        public int Sex;
        public long CreatTime;
        public int Level;
        public int Exp;
        public int Money;
        public int Diamond;
        public int Crystal;
        public int Essence;
        public int Love;
        public int Lovetoday;
        public int Lovetotal;
        public int PlayerGradeScore;
        public int BestGradeScore;
        public int VipLv;
        public int Changename;
        public int NewMailNum;
        public int IsnewFriends;
        public bool IsNew;
        public bool IsTongGao = true;
        public bool LivChange;
        public bool SetGameFriends;
        public bool SetChat;
        public bool SetTeam;
        public bool CanShake = true;
        public string SnakeSkin = string.Empty;

        /// <summary>
        /// Vip is a read-only alias of VipLv, so setting VipLv changes both.
        /// </summary>
        public int Vip { get { return VipLv; } }

        /// <summary>The season running at the server's time, 0 when none.</summary>
        public int SeasonID
        {
            get
            {
                int id;
                // SeasonManager is asked for the season string at GameManager.mNowTime on every
                // read. When TryParse fails, id stays 0, so an empty or non-numeric season reads
                // as 0.
                int.TryParse(Singleton<SeasonManager>.Instance.GetSeasonID(GameManager.mNowTime), out id);
                return id;
            }
        }
    }
}
