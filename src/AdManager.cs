using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Makes the ad clients and shows an ad through the first one that has one loaded.
/// </summary>
public class AdManager : SingletonMonoBehaviour<AdManager>
{
    public enum eResult
    {
        Success,
        Exhausted,
        InternetNotRechable,
    }

    private readonly List<AdCom> m_clients = new List<AdCom>();

    /// <summary>
    /// The player bought the removal of ads (the login reply's remove_ads).
    /// </summary>
    public bool removeAds;

    /// <summary>
    /// Keeps the ad that a return from the background shows away while a purchase is under way.
    /// </summary>
    public bool tempHidePauseAds;

    private void Awake()
    {
        m_clients.Add(createClient<AdMobClient>());
        m_clients.Add(createClient<AdFacebookClient>());
        m_clients.Add(createClient<AppLovinClient>());
    }

    private AdCom createClient<T>() where T : AdCom
    {
        GameObject obj = new GameObject(typeof(T).Name);
        obj.transform.SetParent(transform, false);
        T client = obj.AddComponent<T>();
        client.initialize(false);
        return client;
    }

    /// <summary>
    /// Exhausted when no client has an ad of the type loaded; the result of the ad shown reaches
    /// callback.
    /// </summary>
    public eResult showPackage(AdCom.eAdType type, Action<AdCom.eCallBackResult, AdCom.eAdCom> callback)
    {
        foreach (AdCom client in m_clients)
        {
            if (client.show(type, callback))
            {
                return eResult.Success;
            }
        }

        return eResult.Exhausted;
    }
}
