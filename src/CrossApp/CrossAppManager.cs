/*
 * Serves cross-app data and icons from Resources and sends the player to another app or its store
 * page. The lazily created instance holds appData, which RequestAppData fills from the
 * CrossApp/AppData text asset. StartApp reads appData, so it should run after RequestAppData;
 * otherwise every app counts as not installed. Images come either from Resources or from a URL
 * through a coroutine on this object.
 */
using System;
using System.Collections;
using UnityEngine;

namespace CrossApp
{
    /// <summary>
    /// The cross-app data and icons: from the local file Resources/CrossApp/AppData (the local build
    /// type) or by address (the normal one), and the store or launch of another app.
    /// </summary>
    public class CrossAppManager : MonoBehaviour
    {
        public enum BuildType
        {
            Normal,
            Local,
        }

        private static CrossAppManager m_instance;

        public static CrossAppManager instance
        {
            get
            {
                // The first access creates a new GameObject carrying the component, so the
                // instance exists on demand without a scene object.
                if (null == m_instance)
                {
                    m_instance = new GameObject("CrossAppManager").AddComponent<CrossAppManager>();
                }
                return m_instance;
            }
        }

        public BuildType buildType = BuildType.Local;

        public AppData appData { get; private set; }

        public void RequestAppData(Action<bool> callback)
        {
            TextAsset data = Resources.Load<TextAsset>("CrossApp/AppData");
            // A missing asset leaves appData null, and the callback then gets false; otherwise
            // JsonUtility parses the asset's text.
            appData = null == data ? null : JsonUtility.FromJson<AppData>(data.text);
            callback(null != appData);
        }

        public void RequestImage(string url, Action<bool, Texture2D> callback)
        {
            StartCoroutine(coRequestImage(url, callback));
        }

        private IEnumerator coRequestImage(string url, Action<bool, Texture2D> callback)
        {
            WWW www = new WWW(url);
            yield return www;
            // A failed download leaves a non-empty error, and the callback then gets false and a
            // null texture.
            bool success = string.IsNullOrEmpty(www.error);
            callback(success, success ? www.texture : null);
        }

        public void RequestLocalImage(string fileName, Action<bool, Texture2D> callback)
        {
            // Looks only under Resources/CrossApp; a missing file gives false with a null texture.
            Texture2D texture = Resources.Load<Texture2D>("CrossApp/" + fileName);
            callback(null != texture, texture);
        }

        public void StartStore(string packageName)
        {
            Application.OpenURL("market://details?id=" + packageName);
        }

        /// <summary>
        /// Launches the app when the data says it is installed, else opens its store page.
        /// </summary>
        public void StartApp(string packageName, out bool installed)
        {
            // With no appData, or no entry whose package matches, normalData is null and the app
            // counts as not installed, so the store page opens.
            NormalData normalData = null == appData ? null : appData.normalDatas.Find(data => data.package == packageName);
            installed = null != normalData && normalData.installed;
            if (installed)
            {
                Application.OpenURL("app://" + packageName);
            }
            else
            {
                StartStore(packageName);
            }
        }
    }
}
