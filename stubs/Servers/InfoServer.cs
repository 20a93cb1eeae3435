// Stand-in for the game's info/patch web server (006 InfoServerConnector, PatchConfig, the
// PatchSub* states, InfoServerHelper): the maintenance list (the server groups, whose one
// server is the lobby stand-in), the patch info, the character and user-role lists, the
// inspect XML, the shop and event tables (the cash, coin and package shops, the connection
// time bonus, the week's login bonus, the bingo, world boss and epic hero events:
// DataTable/GetSaleCash, GetSaleCoin, GetSalePackage, GetConnectionTimeBonus, GetLoginBonus,
// GetBingoEvent, GetWorldBossEvent, GetEpicHeroEvent, the PvP and raid schedules of
// DataTable/GetEventOpenTime, and in DataTable/GetAllDataSequence beside the other
// info tables, empty), and a patch CDN under
// /patch/ with either no patch (version 0) or the first patch (version 1: a zip of one asset
// bundle per asset that the client ships under Resources/Patch and an empty one per name in
// BlankBundles.txt, each listed with its size and MD5). A bundle is what the engine stand-in
// reads as one: a zip of the asset file, named as ResourceMgr names bundles (the asset's file
// name in lower case, without folder or extension, plus ".unity3d").
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;
using SytaVia;

namespace M2Servers
{
    public class InfoServer
    {
        public const string BundleExtension = ".unity3d";

        readonly ServerHost mHost;
        readonly int mPatchVersion;
        readonly SortedDictionary<string, byte[]> mPatchFiles = new SortedDictionary<string, byte[]>(StringComparer.Ordinal);
        byte[] mPatchZip;
        HttpListener mListener;

        public int Port { get; private set; }

        /// <summary>
        /// The client's shipped Resources folder, whose Patch folder the first patch is built from:
        /// the one copied next to the running assembly (the host's and the tests' output), else the
        /// repository's M2Client/Resources under the current directory.
        /// </summary>
        public static string DefaultResourcesFolder
        {
            get
            {
                string next = Path.Combine(AppContext.BaseDirectory, "Resources");
                return Directory.Exists(Path.Combine(next, "Patch")) ? next : Path.Combine(Directory.GetCurrentDirectory(), "M2Client", "Resources");
            }
        }

        /// <summary>The client's Resources folder that this server's data comes from.</summary>
        public readonly string ResourcesFolder;

        public InfoServer(ServerHost host, bool withPatch, string resources)
        {
            mHost = host;
            ResourcesFolder = resources ?? DefaultResourcesFolder;
            mPatchVersion = withPatch ? 1 : 0;
            if (!withPatch)
                return;

            string folder = Path.Combine(ResourcesFolder, "Patch");
            if (!Directory.Exists(folder))
                throw new DirectoryNotFoundException("no client resources to build the patch from: " + folder);
            foreach (string file in Directory.GetFiles(folder, "*", SearchOption.AllDirectories))
                mPatchFiles[Path.GetFileNameWithoutExtension(file).ToLowerInvariant() + BundleExtension] = Zip(new[] { file }, null);
            // The art that the source doesn't hold: an empty bundle, whose assets the engine stand-in
            // loads as blank placeholders.
            foreach (string line in File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "BlankBundles.txt")))
                if (line.Length > 0 && line[0] != '#' && !mPatchFiles.ContainsKey(line + BundleExtension))
                    mPatchFiles[line + BundleExtension] = Zip(null, null);
            mPatchZip = Zip(null, mPatchFiles);
        }

        static byte[] Zip(string[] files, IDictionary<string, byte[]> entries)
        {
            using (var ms = new MemoryStream())
            {
                using (var zip = new ZipArchive(ms, ZipArchiveMode.Create, true))
                {
                    if (files != null)
                        foreach (string file in files)
                            zip.CreateEntryFromFile(file, Path.GetFileName(file));
                    if (entries != null)
                        foreach (var each in entries)
                            using (var entry = zip.CreateEntry(each.Key).Open())
                                entry.Write(each.Value, 0, each.Value.Length);
                }
                return ms.ToArray();
            }
        }

        public string Url
        {
            get { return string.Format("http://{0}:{1}/", mHost.Address, Port); }
        }

        public string PatchUrl
        {
            get { return Url + "patch/"; }
        }

        /// <summary>
        /// Starts the listener on the port (0: a free one) and on port 80 of each web host: a host
        /// name that the client's code names (PatchConfig.InspectUrl), which a setting of the
        /// machine (the hosts file) points at the loopback address.
        /// </summary>
        public void Start(int port, string[] webHosts)
        {
            if (port == 0)
            {
                var probe = new TcpListener(IPAddress.Parse(mHost.Address), 0);
                probe.Start();
                port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
            }

            Port = port;
            mListener = new HttpListener();
            mListener.Prefixes.Add(Url);
            foreach (string webHost in webHosts ?? new string[0])
            {
                if (!Array.TrueForAll(Dns.GetHostAddresses(webHost), IPAddress.IsLoopback))
                    throw new ArgumentException("point " + webHost + " at " + mHost.Address + " in the hosts file first");
                mListener.Prefixes.Add("http://" + webHost + ":80/");
            }
            mListener.Start();
            Task.Run(Loop);
        }

        public void Stop()
        {
            mListener.Close();
        }

        async Task Loop()
        {
            while (true)
            {
                HttpListenerContext context;
                try { context = await mListener.GetContextAsync(); }
                catch (Exception) { return; }

                try { Serve(context); }
                catch (Exception e) { mHost.Log("info: {0}", e); }
                finally { context.Response.Close(); }
            }
        }

        void Serve(HttpListenerContext context)
        {
            string path = context.Request.Url.AbsolutePath.TrimEnd('/');
            var response = context.Response;
            object json = null;
            byte[] bytes = null;

            switch (path)
            {
            case "/infoserver/maintenance":
                json = Maintenance();
                break;
            case "/infoserver/patchInfo":
                json = new Dictionary<string, object>
                {
                    { "MinRevision", 0 }, { "MaxRevision", int.MaxValue }, { "PatchVersion", mPatchVersion },
                    { "ApprovalChecked", false }, { "ApprovalUrl", string.Empty }, { "CDN", Encrypt(PatchUrl) },
                };
                break;
            case "/RoleList":
                lock (mHost.Account)
                    json = mHost.Account.PcId == 0 ? new object[0] : new[] { new Dictionary<string, object> { { "Name", mHost.Account.Name }, { "GroupName", mHost.Account.GroupName }, { "Faction", (int)mHost.Account.UserData.PcData.Faction }, { "PcId", mHost.Account.PcId }, { "VendorId", mHost.Account.VendorId } } };
                break;
            case "/RoleList/PhoenixUserList":
                lock (mHost.Account)
                {
                    var role = mHost.Account.PcId == 0 ? null : mHost.Account.RoleInfo();
                    json = new Dictionary<string, object>
                    {
                        { "ErrorCode", (int)ContentsErrorCode.SUCCESS },
                        { "UserRoleList", role == null ? new object[0] : new[] { new Dictionary<string, object> { { "GroupName", role.GroupName }, { "LastLogoutTime", role.LastLogoutTime.ToString("o") }, { "Name", role.Name }, { "PcId", role.PcId }, { "PcLevel", role.PcLevel }, { "VipLevel", role.VipLevel } } } },
                    };
                }
                break;
            case "/DataTable/GetSaleCash":
                json = SaleCash();
                break;
            case "/DataTable/GetSaleCoin":
                json = SaleCoin();
                break;
            case "/DataTable/GetSalePackage":
                json = SalePackage();
                break;
            case "/DataTable/GetConnectionTimeBonus":
                json = ConnectionTime();
                break;
            case "/DataTable/GetLoginBonus":
                json = LoginBonusWeek();
                break;
            case "/DataTable/GetBingoEvent":
                json = BingoEvent();
                break;
            case "/DataTable/GetWorldBossEvent":
                json = WorldBossEventData();
                break;
            case "/DataTable/GetEpicHeroEvent":
                json = EpicHeroEventData();
                break;
            case "/DataTable/GetAllDataSequence":
                json = AllDataSequence();
                break;
            case "/DataTable/GetEventOpenTime":
                json = PvpSchedule(context.Request.QueryString["type"]);
                break;
            case "/app/ForceUpdate/live/InspectMessage.xml":
                bytes = Encoding.UTF8.GetBytes("<InspectMessage><MinAOSVersion>0</MinAOSVersion><AOSInspectFlag>false</AOSInspectFlag><AOSInspectTitleFlag>false</AOSInspectTitleFlag><Update><AOSURL></AOSURL></Update><Message></Message></InspectMessage>");
                break;
            default:
                bytes = PatchFile(path);
                break;
            }

            if (json != null)
                bytes = Encoding.UTF8.GetBytes(JsonSerializer.Serialize(json));

            if (bytes == null)
            {
                response.StatusCode = 404;
                return;
            }

            // The patch downloader resumes a partial file with a Range request.
            long start;
            string range = context.Request.Headers["Range"];
            if (range != null && range.StartsWith("bytes=") && long.TryParse(range.Substring(6).TrimEnd('-').Split('-')[0], out start) && start > 0 && start < bytes.Length)
            {
                response.StatusCode = 206;
                response.AddHeader("Content-Range", string.Format("bytes {0}-{1}/{2}", start, bytes.Length - 1, bytes.Length));
            }
            else
            {
                start = 0;
            }

            response.ContentLength64 = bytes.Length - start;
            response.OutputStream.Write(bytes, (int)start, (int)(bytes.Length - start));
        }

        object Maintenance()
        {
            var server = new Dictionary<string, object>
            {
                { "DisplayGroupName", "Stand-in" }, { "DisplayName", "Stand-in" }, { "GroupName", mHost.Account.GroupName },
                { "Condition", 0 }, { "Tag", 0 }, { "Flag", false }, { "EndTime", string.Empty },
                { "Domain", mHost.Address }, { "Ip", Convert.ToBase64String(Encoding.UTF8.GetBytes(mHost.Address)) }, { "Port", mHost.Lobby.Port },
                { "ServerId", 1 }, { "ServerCode", "1" }, { "IsWhiteIpUser", false }, { "MaintenanceMessage", string.Empty },
                { "ExpandConfig", new Dictionary<string, string> { { "Index", "0" }, { "InfoUrl", Url }, { "LocaleType", string.Empty }, { "Approval", "false" } } },
            };
            return new[] { new Dictionary<string, object> { { "DisplayGroupName", "Stand-in" }, { "ServerListInfo", new[] { server } } } };
        }

        /// <summary>
        /// The info tables in one answer, as InfoAllDataTableReader reads it (ICNotifySequenceData's
        /// sections by field name): the shop, connection time and week's login bonus tables, the
        /// events, and each other section empty (its lists and maps without entries).
        /// </summary>
        static object AllDataSequence()
        {
            var all = new Dictionary<string, object>();
            foreach (var section in typeof(ICNotifySequenceData).GetFields())
            {
                var empty = new Dictionary<string, object> { { "Sequence", 1 } };
                foreach (var field in section.FieldType.GetFields())
                {
                    if (field.FieldType.IsArray || field.FieldType.IsGenericType && field.FieldType.GetGenericTypeDefinition() == typeof(List<>))
                        empty[field.Name] = new object[0];
                    else if (field.FieldType.IsGenericType && field.FieldType.GetGenericTypeDefinition() == typeof(Dictionary<,>))
                        empty[field.Name] = new Dictionary<string, object>();
                }
                all[section.Name] = section.Name == "CashData" ? SaleCash() : section.Name == "CoinData" ? SaleCoin()
                    : section.Name == "PackageData" ? SalePackage() : section.Name == "ConnectionTimeData" ? ConnectionTime()
                    : section.Name == "BingoEventData" ? BingoEvent() : section.Name == "LoginBonusData" ? LoginBonusWeek()
                    : section.Name == "PVP1TimeData" ? PvpSchedule("4") : section.Name == "PVP3TimeData" ? PvpSchedule("5") : section.Name == "RaidTimeData" ? PvpSchedule("6")
                    : section.Name == "WorldBossEventData" ? WorldBossEventData() : section.Name == "EpicHeroEventData" ? EpicHeroEventData() : empty;
            }
            return all;
        }

        /// <summary>
        /// The cash shop table as InfoCashTableReader reads it (SaleCashDataSequence's public fields by
        /// name, dates as yyyyMMddHHmm): one product on sale, priced in hundredths.
        /// </summary>
        static object SaleCash()
        {
            return new Dictionary<string, object> { { "Sequence", 1 }, { "SaleCash", CashProducts } };
        }

        public static readonly Dictionary<string, object>[] CashProducts =
        {
            new Dictionary<string, object>
            {
                { "Id", 1 }, { "Name", "standin_cash_1" }, { "String", "1.00" }, { "StringDesc", "Stand-in cash product" },
                { "ProductKey", 1 }, { "Function", new object[0] }, { "StartDate", "200001010000" }, { "EndDate", "209912312359" },
                { "ServiceMarketType", new int[0] }, { "ShopType", (int)ShopType.CashShop }, { "UICategory", (int)ShopCategoryType.CASHSHOP_HOT },
                { "Price", 100 }, { "RewardItem", string.Empty },
            },
        };

        /// <summary>
        /// The coin shop table as InfoCoinTableReader reads it (SaleCoinDataSequence's fields by name):
        /// products priced in an item the player holds (CostItemId, CostAmount) that give an item
        /// (RewardId, RewardAmount), named as the client's Item table names them.
        /// </summary>
        static object SaleCoin()
        {
            return new Dictionary<string, object> { { "Sequence", 1 }, { "SaleCoin", CoinProducts } };
        }

        public static readonly Dictionary<string, object>[] CoinProducts =
        {
            CoinProduct(2, ShopCategoryType.COINSHOP_ITEM_BUYING, 1, "RUBIT_01", 800, 100, "ITEM_SOMETOOLS_800", 801, 1),
            // The gacha's hero tab: a single and a multiple draw in each of its two bundles.
            CoinProduct(3, ShopCategoryType.GachaHero, 1, "RUBIT_01", 800, 100, "HERO_800", 802, 1),
            CoinProduct(4, ShopCategoryType.GachaHero, 2, "RUBIT_01", 800, 900, "HERO_800", 802, 10),
            CoinProduct(5, ShopCategoryType.GachaHero, 3, "RUBIT_01", 800, 100, "HERO_800", 802, 1),
            CoinProduct(6, ShopCategoryType.GachaHero, 4, "RUBIT_01", 800, 900, "HERO_800", 802, 10),
            // Its equipment tab: the same, of a sword.
            CoinProduct(9, ShopCategoryType.GachaEquipment, 1, "RUBIT_01", 800, 100, "ITEM_SWORD_001", 1, 1),
            CoinProduct(10, ShopCategoryType.GachaEquipment, 2, "RUBIT_01", 800, 900, "ITEM_SWORD_001", 1, 10),
            CoinProduct(11, ShopCategoryType.GachaEquipment, 3, "RUBIT_01", 800, 100, "ITEM_SWORD_001", 1, 1),
            CoinProduct(12, ShopCategoryType.GachaEquipment, 4, "RUBIT_01", 800, 900, "ITEM_SWORD_001", 1, 10),
        };

        static Dictionary<string, object> CoinProduct(int id, ShopCategoryType category, int sortIndex, string costItem, int costItemId, int costAmount, string rewardItem, int rewardId, int rewardAmount)
        {
            return new Dictionary<string, object>
            {
                { "Id", id }, { "Name", "standin_coin_" + id }, { "String", rewardItem }, { "StringDesc", rewardItem },
                { "ProductKey", id }, { "Function", new object[0] }, { "StartDate", "200001010000" }, { "EndDate", "209912312359" },
                { "ServiceMarketType", new int[0] }, { "ShopType", (int)ShopType.CoinShop }, { "UICategory", (int)category }, { "SortIndex", sortIndex },
                { "CostItem", costItem }, { "CostItemId", costItemId }, { "CostAmount", costAmount },
                { "RewardItem", rewardItem }, { "RewardId", rewardId }, { "RewardAmount", rewardAmount },
            };
        }

        /// <summary>
        /// The package shop table as InfoPackageTableReader reads it (SalePackageDataSequence): the
        /// goddess membership's week and month cards, priced in hundredths.
        /// </summary>
        static object SalePackage()
        {
            return new Dictionary<string, object> { { "Sequence", 1 }, { "SalePackage", PackageProducts } };
        }

        public static readonly Dictionary<string, object>[] PackageProducts =
        {
            GoddessCard(7, GoddessType.WEEK_CARD, 499),
            GoddessCard(8, GoddessType.MONTH_CARD, 1999),
        };

        static Dictionary<string, object> GoddessCard(int id, GoddessType card, int price)
        {
            var function = new Dictionary<string, object>
            {
                { "Id", id }, { "Function", (int)ShopFunctionType.GODDESS_CARD }, { "StrValue", new[] { card.ToString() } }, { "Value", new int[0] }, { "SubValue", new int[0] },
            };
            return new Dictionary<string, object>
            {
                { "Id", id }, { "Name", "standin_goddess_" + card.ToString().ToLowerInvariant() }, { "String", card.ToString() }, { "StringDesc", card.ToString() },
                { "ProductKey", id }, { "Function", new[] { function } }, { "StartDate", "200001010000" }, { "EndDate", "209912312359" },
                { "ServiceMarketType", new int[0] }, { "ShopType", (int)ShopType.PackageShop }, { "Price", price }, { "RewardItem", new object[0] },
            };
        }

        /// <summary>
        /// The connection time bonus table (ConnecitonTimeDataSequence): one bonus, whose rewards a
        /// player takes once connected for their minutes.
        /// </summary>
        static object ConnectionTime()
        {
            return new Dictionary<string, object> { { "Sequence", 1 }, { "ConnectionTimeData", ConnectionTimeBonuses } };
        }

        public static readonly Dictionary<string, object>[] ConnectionTimeBonuses =
        {
            new Dictionary<string, object>
            {
                { "Id", 1 }, { "Title", "standin_connection_time" }, { "StartTime", "200001010000" }, { "EndTime", "209912312359" }, { "Enabled", true },
                { "Reward", new[] { TimeReward("ITEM_SOMETOOLS_800", 1, 0), TimeReward("ITEM_SOMETOOLS_800", 2, 30) } },
            },
        };

        static Dictionary<string, object> TimeReward(string item, int amount, int minutes)
        {
            return new Dictionary<string, object> { { "Reward", item }, { "RewardAmount", amount }, { "ConnectionTimeMin", minutes } };
        }

        /// <summary>
        /// The week's login bonus (LoginBonusDataSequence): one bonus a Login_Bonus_Week row, open now,
        /// titled by its STRING, its days' rewards its REWARD_ and REWARD_VALUE_ columns.
        /// </summary>
        static object LoginBonusWeek()
        {
            var weeks = DesignTables.Rows("Login_Bonus_Week").Select(row => new Dictionary<string, object>
            {
                { "Id", row["ID"] }, { "Title", row["STRING"] }, { "StartTime", "200001010000" }, { "EndTime", "209912312359" }, { "Enabled", true },
                { "LoginType", (int)UserLoginType.NORMAL }, { "ReturnDays", 0 },
                { "Reward", Enumerable.Range(1, 7).Select(day => new Dictionary<string, object> { { "Reward", row[string.Format("REWARD_{0:00}", day)] }, { "RewardAmount", row[string.Format("REWARD_VALUE_{0:00}", day)] }, { "VipLevel", 0 }, { "BonusValue", 0 } }).ToArray() },
            }).ToArray();
            return new Dictionary<string, object> { { "Sequence", 1 }, { "LoginBonusData", weeks } };
        }

        /// <summary>
        /// The world boss event (WorldBossEventSequence): open now, the boss of the client's
        /// World_Boss row 450.
        /// </summary>
        static object WorldBossEventData()
        {
            return new Dictionary<string, object> { { "Sequence", 1 }, { "WorldBossEvent", WorldBossEvent } };
        }

        public static readonly Dictionary<string, object> WorldBossEvent = new Dictionary<string, object>
        {
            { "Id", 1 }, { "Name", "standin_world_boss" }, { "OpenDate", "200001010000" }, { "CloseDate", "209912312359" },
            { "RewardType", string.Empty }, { "WorldBossName", "WORLD_BOSS_450" }, { "WorldBossId", 450 }, { "EndRandomTime", 0 },
        };

        /// <summary>
        /// The epic hero event (EpicHeroEventSequence): open now, its stage in the client's Spot row
        /// 451; seven tiers and a last one (CalculateItem), each for its cost in the event's points.
        /// </summary>
        static object EpicHeroEventData()
        {
            return new Dictionary<string, object> { { "Sequence", 1 }, { "EpicHeroEvent", EpicHeroEvent } };
        }

        public static readonly Dictionary<string, object> EpicHeroEvent = new Dictionary<string, object>
        {
            { "Id", 450 }, { "SpotId", 451 }, { "StartTime", "200001010000" }, { "EndTime", "209912312359" }, { "ImgUrl", string.Empty },
            { "RewardList", Enumerable.Range(1, 7).Select(i => EpicHeroTier(10 * i, "RUBIT_01", 100 * i)).ToArray() },
            { "CalculateItem", EpicHeroTier(100, "RUBIT_01", 1000) },
        };

        static Dictionary<string, object> EpicHeroTier(int cost, string item, int amount)
        {
            return new Dictionary<string, object> { { "CostCount", cost }, { "RewardItemId", item }, { "RewardAmount", amount } };
        }

        /// <summary>The epic hero event's tiers in the order they are taken: its RewardList, then its CalculateItem.</summary>
        public static Dictionary<string, object>[] EpicHeroTiers
        {
            get { return ((Dictionary<string, object>[])EpicHeroEvent["RewardList"]).Concat(new[] { (Dictionary<string, object>)EpicHeroEvent["CalculateItem"] }).ToArray(); }
        }

        /// <summary>
        /// The bingo event table (BingoEventSequence, as InfoBingoEventInfoReader reads it): one event
        /// running (a 3 x 3 board), the rewards of its lines (by the BingoLineType's name), of a
        /// first bingo and of its settlement, items named as the client's Item table names them.
        /// </summary>
        static object BingoEvent()
        {
            return new Dictionary<string, object> { { "Sequence", 1 }, { "BingoEvent", BingoEvents } };
        }

        public static readonly Dictionary<string, object>[] BingoEvents =
        {
            new Dictionary<string, object>
            {
                { "Id", 1 }, { "Title", "standin_bingo" }, { "ImageURL", string.Empty }, { "StartTime", "200001010000" }, { "EndTime", "209912312359" },
                { "TicketCount", 5 }, { "MainRewardKey", "1" },
                { "LineRewardItem", new[] { "ROW1", "ROW2", "ROW3", "COLUMN1", "COLUMN2", "COLUMN3", "DIAGONAL1", "DIAGONAL_RIGHT" }.Select(line => BingoReward(line, "RUBIT_01", 100)).ToArray() },
                { "BingoRewardItem", new[] { BingoReward("1", "ITEM_SOMETOOLS_800", 1) } },
                { "CalculateRewardItem", new Dictionary<string, object> { { "RewardItemId", "RUBIT_01" }, { "RewardAmount", 100 } } },
            },
        };

        static Dictionary<string, object> BingoReward(string key, string item, int amount)
        {
            return new Dictionary<string, object> { { "Key", key }, { "Value", new Dictionary<string, object> { { "RewardItemId", item }, { "RewardAmount", amount } } } };
        }

        /// <summary>
        /// The PvP and raid schedule of a type (DataTable/GetEventOpenTime, as the PVP1/PVP3/raid time
        /// readers read it: PVP1TimeDataSequence, PVP3TimeDataSequence, RaidTimeDataSequence): type 4
        /// the 1vs1's (StageType.PVP1), 5 the 3vs3's (PVP3), 6 the raid's (the first Raid_Boss row's
        /// Spot ID), one row a day of the week (its Division the type), each open the whole day
        /// (hours 0 to 24); null for another type.
        /// </summary>
        static object PvpSchedule(string type)
        {
            string list = type == "4" ? "PVP1TimeList" : type == "5" ? "PVP3TimeList" : type == "6" ? "RaidTimeList" : null;
            if (list == null)
                return null;
            int division = int.Parse(type);
            int key = division == 4 ? (int)StageType.PVP1 : division == 5 ? (int)StageType.PVP3 : DesignTables.Int("Spot", "NAME", DesignTables.Rows("Raid_Boss").First()["SPOT"], "ID");
            var days = Enum.GetValues<DayOfWeek>().Select(day => new Dictionary<string, object>
            {
                { "Id", division * 10 + (int)day }, { "Key", new Dictionary<string, object> { { "Key", (int)day }, { "Value", key } } },
                { "Value", new Dictionary<string, object> { { "Key", new[] { 0 } }, { "Value", new[] { 24 } } } },
                { "Division", division }, { "PeriodStart", "200001010000" }, { "PeriodEnd", "209912312359" },
            }).ToArray();
            return new Dictionary<string, object> { { "Sequence", 1 }, { list, days } };
        }

        /// <summary>The product of a shop table by its id; null when the table has none.</summary>
        public static Dictionary<string, object> Product(ShopType shop, int id)
        {
            var table = shop == ShopType.CashShop ? CashProducts : shop == ShopType.CoinShop ? CoinProducts : shop == ShopType.PackageShop ? PackageProducts : new Dictionary<string, object>[0];
            return table.FirstOrDefault(p => (int)p["Id"] == id);
        }

        /// <summary>
        /// The patch CDN: /patch/{platform}/MainPatchInfo/MainPatchInfo@V.bin, /patch/{platform}/V/V.bin
        /// (JSON) and /patch/{platform}/V/V.zip, for the one version this server has.
        /// </summary>
        byte[] PatchFile(string path)
        {
            var parts = path.Split('/', StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length != 4 || parts[0] != "patch")
                return null;

            string version = mPatchVersion.ToString();
            object json = null;
            var files = mPatchFiles.Select(f => new Dictionary<string, object> { { "name", f.Key }, { "size", f.Value.Length }, { "md5", Convert.ToHexString(MD5.HashData(f.Value)) } }).ToArray();

            if (parts[2] == "MainPatchInfo" && parts[3] == "MainPatchInfo@" + version + ".bin")
            {
                json = new Dictionary<string, object>
                {
                    { "currentRevision", version },
                    { "verifyFileList", files.Select(f => new Dictionary<string, object> { { "name", f["name"] } }).ToArray() },
                    { version, new Dictionary<string, object> { { "compressSize", mPatchVersion > 0 ? mPatchZip.Length : 0 }, { "uncompressSize", mPatchFiles.Values.Sum(f => f.Length) }, { "next", new int[0] } } },
                };
            }
            else if (parts[2] == version && parts[3] == version + ".bin")
            {
                json = new Dictionary<string, object> { { "files", files }, { "levels", new object[0] }, { "removeFiles", new object[0] } };
            }
            else if (parts[2] == version && parts[3] == version + ".zip" && mPatchVersion > 0)
            {
                return mPatchZip;
            }

            return json != null ? Encoding.UTF8.GetBytes(JsonSerializer.Serialize(json)) : null;
        }

        /// <summary>
        /// The patch info's CDN field, as PatchSubPreparePatch reads it back with the shared
        /// SharedMethod.AESDecrypt128(cdn, SharedMethod.NewKey): AES, ECB, PKCS7, Base64.
        /// </summary>
        static string Encrypt(string text)
        {
            using (var aes = Aes.Create())
            {
                aes.Key = Encoding.UTF8.GetBytes(SharedMethod.NewKey);
                return Convert.ToBase64String(aes.EncryptEcb(Encoding.UTF8.GetBytes(text), PaddingMode.PKCS7));
            }
        }
    }
}
