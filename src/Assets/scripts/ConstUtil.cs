/*
 * Groups app-wide text and constants. Charge, UITEXT, Share, Error and Ads hold mutable static
 * strings that start empty and are filled per language at runtime, so reading one earlier gives an
 * empty string. Game holds fixed names, and BGM holds per-track tables.
 */
namespace ConstUtil
{
    // 課金パネルの文言 (LocalizeTextが言語ごとに設定)
    public static class Charge
    {
        /// <summary>
        /// These fields are neither const nor readonly, so they can be overwritten whenever the
        /// language changes; until then each is empty.
        /// </summary>
        public static string ButtonText1 = string.Empty;
        public static string ButtonText2 = string.Empty;
        public static string RestoreButtonText1 = string.Empty;
        public static string RestoreButtonText2 = string.Empty;
        public static string Plan1Title = string.Empty;
        public static string Plan2Title = string.Empty;
        public static string Plan3Title = string.Empty;
        public static string PackATitle = string.Empty;
        public static string PackBTitle = string.Empty;
        public static string PackCTitle = string.Empty;
        public static string Plan1 = string.Empty;
        public static string Plan2 = string.Empty;
        public static string Plan3 = string.Empty;
        public static string PackA = string.Empty;
        public static string PackB = string.Empty;
        public static string PackC = string.Empty;
        public static string RestoreTitle = string.Empty;
        public static string Restore = string.Empty;
        /// <summary>
        /// ChargeManger.CompleteCharge shows this as the toast after a purchase completes; it
        /// appears empty if not yet set.
        /// </summary>
        public static string SuccessCharge = string.Empty;
        public static string AlreadyBuy = string.Empty;
        public static string CantBuy = string.Empty;
    }

    // UIの文言 (LocalizeTextが言語ごとに設定)
    public static class UITEXT
    {
        public static string Finish = string.Empty;
        public static string Load = string.Empty;
        public static string Save = string.Empty;
        public static string SaveUptoThisPoint = string.Empty;
        public static string SkipAds = string.Empty;
        public static string Mail1 = string.Empty;
        public static string Mail2 = string.Empty;
        public static string Mail3 = string.Empty;
        public static string Qinteresting1 = string.Empty;
        public static string Qinteresting2 = string.Empty;
        public static string Qinteresting3 = string.Empty;
        public static string QReview1 = string.Empty;
        public static string QReview2 = string.Empty;
        public static string QReview3 = string.Empty;
        public static string QMail1 = string.Empty;
        public static string QMail2 = string.Empty;
        public static string QMail3 = string.Empty;
        public static string GameClear1 = string.Empty;
        public static string GameClear2 = string.Empty;
        public static string GameClear3 = string.Empty;
        public static string Language1 = string.Empty;
        public static string Language2 = string.Empty;
        public static string Language3 = string.Empty;
        public static string UseCoin1 = string.Empty;
        public static string UseCoin2 = string.Empty;
        public static string UseCoin3 = string.Empty;
        public static string ChackEncyclopedia1 = string.Empty;
        public static string ChackEncyclopedia2 = string.Empty;
        public static string ChackEncyclopedia3 = string.Empty;
    }

    // シェアの文言 (LocalizeTextが言語ごとに設定)
    public static class Share
    {
        public static string SNSBody = string.Empty;
        public static string Success = string.Empty;
        public static string ErrorAuth = string.Empty;
        /// <summary>
        /// This is the only Share text with a non-empty default, so a share error can show a word
        /// before localization runs.
        /// </summary>
        public static string Error = "Error";
    }

    // エラーの文言 (LocalizeTextが言語ごとに設定)
    public static class Error
    {
        /// <summary>
        /// These start empty, so an error raised before localization shows a blank message.
        /// </summary>
        public static string NetworkError = string.Empty;
        public static string PurchaserError = string.Empty;
        public static string PurchaserConnectError = string.Empty;
    }

    // 広告の文言 (LocalizeTextが言語ごとに設定)
    public static class Ads
    {
        /// <summary>
        /// These start empty, so an ad message raised before localization shows blank text.
        /// </summary>
        public static string LoadError = string.Empty;
        public static string SuccessReward = string.Empty;
    }
    // アプリの定数 (ストア関連は未確定のため仮の値)
    public static class Game
    {
        /// <summary>
        /// These are file names. DataManager's progress file uses its own name, PlayerData.json,
        /// and neither of these.
        /// </summary>
        public const string DB_NAME = "SaveData.db";			// セーブデータ
        public const string ORIGIN_DB_NAME = "MasterData.db";	// マスターデータ

        public const string APP_TITLE = "7YearsFromNow";
        public const string APP_VER = "1.0.0";

        public const string APP_IOS_URL = "YOUR_APP_IOS_URL";
        public const string APP_ARD_URL = "YOUR_APP_ARD_URL";
        public const string APP_IOS_MARKET_URL = "YOUR_APP_IOS_MARKET_URL";
        public const string APP_ARD_MARKET_URL = "YOUR_APP_ARD_MARKET_URL";
        public const string PRODUCT_MAIL = "mailto:YOUR_PRODUCT_MAIL";
    }

    // サウンドモードの曲情報 (BGM 0～19、ボタンiはi-1番目)。曲は仮のため文言も仮
    public static class BGM
    {
        /// <summary>
        /// BGM_ARTIST, BGM_TITLE and BGM_LICENSE_INT are parallel arrays of 20 entries indexed by
        /// BGM number 0–19. Adding or reordering a track means changing all three together.
        /// </summary>
        public static readonly string[] BGM_ARTIST = {
            "Artist 1", "Artist 2", "Artist 3", "Artist 4", "Artist 5",
            "Artist 6", "Artist 7", "Artist 8", "Artist 9", "Artist 10",
            "Artist 11", "Artist 12", "Artist 13", "Artist 14", "Artist 15",
            "Artist 16", "Artist 17", "Artist 18", "Artist 19", "Artist 20"
        };

        public static readonly string[] BGM_TITLE = {
            "Track 1", "Track 2", "Track 3", "Track 4", "Track 5",
            "Track 6", "Track 7", "Track 8", "Track 9", "Track 10",
            "Track 11", "Track 12", "Track 13", "Track 14", "Track 15",
            "Track 16", "Track 17", "Track 18", "Track 19", "Track 20"
        };

        // BGM_LICENSE_STRINGの添え字
        public static readonly int[] BGM_LICENSE_INT = {
            0, 0, 0, 0, 0,
            1, 1, 1, 1, 1,
            0, 0, 0, 0, 0,
            1, 1, 1, 1, 1
        };

        /// <summary>
        /// Each BGM_LICENSE_INT value indexes this array, so values must stay within 0–1 unless
        /// entries are added here. For example, BGM 5 has value 1 and shows the second text.
        /// </summary>
        public static readonly string[] BGM_LICENSE_STRING = {
            "CC BY 4.0 (placeholder)",
            "Original (placeholder)"
        };
    }
}
