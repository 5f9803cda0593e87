/*
 * Maps text keys to display strings in English or Turkish. The public constants are the keys that
 * callers pass to GetString, and two static tables hold the text for each key. InitLanguageStrings
 * reads the saved language from PlayerPrefs and points the shared dict field at one of the tables.
 * SetLanguage saves a new choice and then reapplies it. Either InitLanguageStrings or SetLanguage
 * must run before the first GetString call, because dict stays null until one of them does.
 */
using UnityEngine;
using System.Collections.Generic;

public static class Localization
{
    /// <summary>
    /// PlayerPrefs key that holds the chosen language name. InitLanguageStrings compares the stored
    /// value with "Turkish".
    /// </summary>
    const string languageKey = "language";

    // Homepage Panel
    public const string fullU = "fullU";
    /// <summary>
    /// Lookups use each constant's string value, not its field name. Both tables need an entry for
    /// every constant passed to GetString, because an absent key makes the lookup throw.
    /// </summary>
    public const string scoreU = "scoreU";
    public const string levelU = "levelU";
    public const string tapToPlayA = "tapToPlayU";

    // Setting Panel
    public const string settingsU = "settingsU";
    public const string removeAdsU = "removeAdsU";
    public const string restorePurchaseU = "restorePurchaseU";
    public const string soundOnU = "soundOnU";
    public const string soundOffU = "soundOffU";
    public const string connectedU = "connectedU";
    public const string disconnectedU = "disconnectedU";

    // Language Panel
    public const string languageU = "languageU";
    public const string langU = "langU";

    // Level Select Panel
    public const string selectLevelU = "selectLevelU";
    public const string comingSoonA = "comingSoonA";

    // Energy Panel
    public const string outOfEnergyU = "outOfEnergyU";
    public const string nextEnergyTimeA = "nextEnergyTimeA";
    public const string unlimitedA = "unlimitedA";
    public const string fullEnergyA = "fullEnergyA";
    public const string tenVideoA = "tenVideoA";

    // Result Panel
    public const string levelFailedU = "levelFailedU";
    public const string levelCompletedU = "levelCompletedU";
    public const string attemptsU = "attemptsU";
    public const string bestAttemptsU = "bestAttemptsU";
    public const string bestScoreU = "bestScoreU";
    public const string rateU = "rateU";
    public const string continueU = "continueU";
    public const string skipLevelU = "skipLevelU";
    public const string replayU = "replayU";
    public const string shareU = "shareU";

    // Share
    public const string shareA = "shareA";
    public const string shareTextLevelCompleteA = "shareTextLevelCompleteA";
    public const string shareTextCongratsA = "shareTextCongratsA";

    // Congrats Panel
    public const string totalScoreU = "totalScoreU";
    public const string youCompletedAllLevelsA = "youCompletedAllLevelsA";
    public const string moreLevelsComingSoonL = "moreLevelsComingSoonL";

    // Some OK buttons
    public const string okU = "okU";

    // Others
    public const string adsRemovedA = "adsRemovedA";
    public const string levelSkippedA = "levelSkippedA";

    #region ENGLISH DICT
    /// <summary>
    /// Entries containing {0} are templates. GetString returns them unfilled, so the caller must
    /// insert the number, as in "LEVEL {0} FAILED" with 3 giving "LEVEL 3 FAILED".
    /// </summary>
    static Dictionary<string, string> dictEN = new Dictionary<string, string>()
    {
        {fullU, "FULL" },
        {scoreU, "SCORE" },
        {levelU, "LEVEL" },
        {tapToPlayA, "Tap to play"},

        {settingsU, "SETTINGS" },
        {soundOnU, "Sound On" },
        {soundOffU, "Sound Off" },
        {connectedU, "CONNECTED" },
        {disconnectedU, "DISCONNECTED" },
        {removeAdsU, "REMOVE ADS" },
        {restorePurchaseU, "RESTORE PURCHASE" },

        {languageU, "LANGUAGE" },
        {langU, "ENGLISH" },

        {selectLevelU, "SELECT LEVEL" },
        {comingSoonA, "Coming soon"},

        {outOfEnergyU, "OUT OF ENERGY" },
        {nextEnergyTimeA, "Next Energy in {0} min"},
        {unlimitedA, "Unlimited\n$4.99"},
        {fullEnergyA, "Full energy\n$0.99" },
        {tenVideoA, "10 Energy" },
 
        {levelFailedU, "LEVEL {0} FAILED" },
        {levelCompletedU, "LEVEL {0} COMPLETED" },
        {attemptsU, "ATTEMPTS" },
        {bestAttemptsU, "BEST ATTEMPTS" },
        {bestScoreU, "BEST SCORE" },
        {rateU, "RATE" },
        {continueU, "CONTINUE" },
        {replayU, "REPLAY" },
        {shareU, "SHARE" },
        {skipLevelU, "SKIP LEVEL" },

        {shareA, "Share" },
        {shareTextLevelCompleteA, "I completed level {0} in Mars Challenge! #marschallenge" },
        {shareTextCongratsA, "I completed {0} levels in Mars Challenge! #marschallenge" },

        {totalScoreU, "TOTAL SCORE" },
        {youCompletedAllLevelsA, "You completed 30 levels" },
        {moreLevelsComingSoonL, "(more levels coming soon)" },

        {okU, "OK" },

        {adsRemovedA, "Ads removed" },
        {levelSkippedA, "Level {0} skipped" }
    };
    #endregion

    #region TURKISH DICT
    /// <summary>
    /// Holds the same 39 keys as dictEN. Keys must stay distinct in each initializer, since a
    /// repeated key makes Dictionary.Add throw when the class is first touched.
    /// </summary>
    static Dictionary<string, string> dictTR = new Dictionary<string, string>()
    {
        {fullU, "TAM"},
        {scoreU, "PUAN" },
        {levelU, "SEVİYE" },
        {tapToPlayA, "OYUNAMK İÇİN TUŞLAYIN" },

        {settingsU, "AYARLAR" },
        {soundOnU, "SES AÇIK" },
        {soundOffU, "SES KAPAT" },
        {connectedU, "BAĞLANDI" },
        {disconnectedU, "BAĞLANTI KESİLDİ" },
        {removeAdsU, "REKLAM KALDIR" },
        {restorePurchaseU, "SATIŞ GERİ YÜKLEME" },

        {languageU, "DIL"},
        {langU, "TÜRKÇE"},

        {selectLevelU, "SEVIYE SEÇİN"},
        {comingSoonA, "PEK YAKINDA"},

        {outOfEnergyU, "ENERJİ BİTTİ"},
        {nextEnergyTimeA, "SONRAKİ ENERJİ {0} DAKIKA SONRA"},
        {unlimitedA, "Sonsuz\n$4.99"},
        {fullEnergyA, "Tam enerji\n$0.99"},
        {tenVideoA, "10 Enerji"},

        {levelFailedU, "SEVİYE  {0} BAŞARSIZ"},
        {levelCompletedU, "SEVİYE {0} BAŞARLI"},
        {attemptsU, "GİRİŞİM"},
        {bestAttemptsU, "EN İYİ GERİŞİM"},
        {bestScoreU, "EN İYİ PUAN"},
        {rateU, "YORUMLA"},
        {continueU, "DEVAM ET"},
        {replayU, "TEKRAR"},
        {shareU, "PAYLAŞ"},
        {skipLevelU, "SEVİYE ATLA" },

        {shareA, "Paylaş" },
        {shareTextLevelCompleteA, "I completed level {0} in Mars Challenge! #marschallenge" },
        {shareTextCongratsA, "I completed {0} levels in Mars Challenge! #marschallenge" },

        {totalScoreU, "TOPLAM PUAN" },
        {youCompletedAllLevelsA, "Siz 30 seviyeyi tamamladınız" },
        {moreLevelsComingSoonL, "(sonrakı seviyeler pek yakında yüklenecektir)" },

        {okU, "OK" },
        {adsRemovedA, "Ads removed" },
        {levelSkippedA, "Level {0} skipped" }
    };
    #endregion

    /// <summary>
    /// Points at dictEN or dictTR itself, not at a copy. It is null until InitLanguageStrings runs.
    /// </summary>
    static Dictionary<string, string> dict;

    /// <summary>
    /// The stored language picks the table: "Turkish" gives dictTR, anything else or nothing
    /// English.
    /// </summary>
    public static void InitLanguageStrings()
    {
        // The comparison is exact and case-sensitive, so a stored value such as "turkish" falls
        // back to English.
        dict = PlayerPrefs.GetString(languageKey) == "Turkish" ? dictTR : dictEN;
    }

    /// <summary>
    /// Stores the choice and applies it at once.
    /// </summary>
    public static void SetLanguage(string language)
    {
        // The value is stored before InitLanguageStrings runs, so the reinit reads the choice just
        // saved.
        PlayerPrefs.SetString(languageKey, language);
        InitLanguageStrings();
    }

    /// <summary>
    /// Throws KeyNotFoundException for a key missing from the active table, and fails on the null
    /// dict if no language has been applied yet.
    /// </summary>
    public static string GetString(string key)
    {
        return dict[key];
    }
}
