#region

using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Zenderex.Network;

#endregion

/// <summary>
/// The start: loads the tables, logs in, enters the lobby, and keeps the player state the replies
/// carry.
/// </summary>
public class AppController : SingletonMonoBehaviour<AppController>
{
    public long UIdx { get; set; }
    public string AdmitCode { get; set; }
    public string PFName { get; set; }
    public string PFImg { get; set; }
    public int Level { get; set; }
    public long Exp { get; set; }
    public long MaxExp { get; set; }
    public int VipLevel { get; set; }
    public long VipExp { get; set; }
    public long VipMaxExp { get; set; }
    public long Gold { get; set; }
    public int Cash { get; set; }
    public int Hook { get; set; }
    public int MaxHook { get; set; }

    /// <summary>
    /// The player's package offers.
    /// </summary>
    public PlayerPackages package { get; } = new PlayerPackages();

    private readonly Dictionary<string, long> m_equipped = new Dictionary<string, long>();

    /// <summary>
    /// Set when a map is entered, so the packages of the map show.
    /// </summary>
    public bool IsStartPackage { get; set; }

    /// <summary>
    /// The map being fished, how, and how often the line was thrown there.
    /// </summary>
    public long PlayMapIdx { get; set; }
    public GameMode GameMode { get; set; }
    public int ThrowCount { get; set; }
    public long AutoCount { get; set; }
    public long RetryCount { get; set; }

    /// <summary>
    /// What the world map marks as new.
    /// </summary>
    public Global.eWorldMapNoti worldMapNoti { get; set; }

    /// <summary>
    /// The device's country, as the ranking rows carry it.
    /// </summary>
    public string pluginCountryCode
    {
        get { return System.Globalization.RegionInfo.CurrentRegion.TwoLetterISORegionName.ToLower(); }
    }

    private void Awake()
    {
        DontDestroyOnLoad(gameObject);
        // Wakes the services the game runs beside its screens; each loads itself on waking.
        SingletonMonoBehaviour<TableManager>.Instance.enabled = true;
        SingletonMonoBehaviour<GameNotificationManager>.Instance.enabled = true;
        SA_Singleton<FirebaseDatabaseManager>.Instance.initialize();
    }

    private void Start()
    {
        Packet.Login(SystemInfo.deviceUniqueIdentifier, "n", null, null, null, gameObject, OnLogin);
    }

    private void OnLogin(IDictionary json)
    {
        if ((long) eServerError.ERR_NONE != (long) json["code"])
        {
            DefaultErrorHandler(json);
            return;
        }

        UIdx = (long) json["uidx"];
        AdmitCode = (string) json["admit_code"];
        PFName = (string) json["pf_name"];
        PFImg = (string) json["pf_img"];
        SingletonMonoBehaviour<AdManager>.Instance.removeAds = 1 == (long) json["remove_ads"];

        Packet.Lobby(UIdx, AdmitCode, gameObject, OnLobby);
    }

    private void OnLobby(IDictionary json)
    {
        if ((long) eServerError.ERR_NONE != (long) json["code"])
        {
            DefaultErrorHandler(json);
            return;
        }

        IDictionary game = (IDictionary) json["game"];
        Level = Convert.ToInt32(game["level"]);
        Exp = (long) game["exp"];
        MaxExp = (long) game["max_exp"];
        VipLevel = Convert.ToInt32(game["vip_level"]);
        VipExp = (long) game["vip_exp"];
        VipMaxExp = (long) game["vip_max_exp"];
        MaxHook = Convert.ToInt32(game["max_hook"]);
        RecvCommonCurrency(game);
        package.setPackages((IList) json["packages"]);
        m_equipped.Clear();
        foreach (IDictionary equipped in (IList) json["equipped"])
        {
            m_equipped[(string) equipped["item_type"]] = (long) equipped["item_idx"];
        }

        CDebug.logFormat("Lobby: {0} level {1}, gold {2}, cash {3}, hooks {4}/{5}", PFName, Level, Gold, Cash, Hook, MaxHook);
    }

    /// <summary>
    /// Takes the entered map's counts from the /fishing/ground reply.
    /// </summary>
    public void RecvFishingGround(IDictionary json)
    {
        PlayMapIdx = (long) json["map_idx"];
        AutoCount = (long) json["auto_count"];
        RetryCount = (long) json["retry_count"];
    }

    /// <summary>
    /// The equipped tool of a type (rod, reel) as the lobby reply listed it.
    /// </summary>
    public EquipTool GetEquipTool(string itemType)
    {
        long itemIdx;
        return new EquipTool { IsUse = m_equipped.TryGetValue(itemType, out itemIdx), ItemIdx = itemIdx };
    }

    /// <summary>
    /// The equipped item of a type (fish_line, ...) as the lobby reply listed it.
    /// </summary>
    public EquipItem GetEquipItem(string itemType)
    {
        long itemIdx;
        return new EquipItem { IsUse = m_equipped.TryGetValue(itemType, out itemIdx), ItemIdx = itemIdx };
    }

    /// <summary>
    /// Whether the screen has a cutout: the safe area is shorter than the screen.
    /// </summary>
    public bool isAndroidNotch()
    {
        return Screen.safeArea.height < Screen.height;
    }

    public void LoadLevel(string sceneName)
    {
        SceneManager.LoadScene(sceneName);
    }

    /// <summary>
    /// Takes the balances a reply carries.
    /// </summary>
    public void RecvCommonCurrency(IDictionary json)
    {
        if (json.Contains("gold"))
        {
            Gold = Convert.ToInt64(json["gold"]);
        }
        if (json.Contains("cash"))
        {
            Cash = Convert.ToInt32(json["cash"]);
        }
        if (json.Contains("hook"))
        {
            Hook = Convert.ToInt32(json["hook"]);
        }
    }

    /// <summary>
    /// A message box with the error code of the reply.
    /// </summary>
    public void DefaultErrorHandler(IDictionary json)
    {
        CDebug.errorFormat("Server error {0}", json["code"]);
        SingletonMonoBehaviour<ViewControllerManager>.Instance.ShowMessageBox(
            SingletonMonoBehaviour<TableManager>.Instance.GetString("common_error"),
            SingletonMonoBehaviour<TableManager>.Instance.GetString("common_error_code", json["code"]),
            gameObject, null, null);
    }
}
