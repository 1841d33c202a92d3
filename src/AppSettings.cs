#region

using System;
using UnityEngine;

#endregion

/// <summary>
/// The build's settings, read once from Resources/AppSettings.
/// </summary>
[Serializable]
public class AppSettings
{
    private static AppSettings m_instance;

    public static AppSettings Instance
    {
        get
        {
            if (null == m_instance)
            {
                m_instance = JsonUtility.FromJson<AppSettings>(Resources.Load<TextAsset>("AppSettings").text);
            }
            return m_instance;
        }
    }

    public BuildSettings CurrentBuild = new BuildSettings();
    public bool IsDebug;
    public SupportLanguage Language = SupportLanguage.en;
    public string firebaseDatabaseUrl;
    public string tipsUrl;
    public RankingServerSettings rankingServer = new RankingServerSettings();

    [Serializable]
    public class BuildSettings
    {
        public string version;
        /// <summary>
        /// Base64 X.509 RSA public key that store receipts are signed against.
        /// </summary>
        public string publicKeyAndroid;

        public string GetPublicKeyAndroid()
        {
            return publicKeyAndroid;
        }
    }

    [Serializable]
    public class RankingServerSettings
    {
        /// <summary>
        /// Where the ranking server listens.
        /// </summary>
        public string url;
        public CryptSettings crypt = new CryptSettings();
    }

    [Serializable]
    public class CryptSettings
    {
        public string iv;
        public string key;
    }
}
