/*
 * Shows a cross-promotion popup with one featured app and a scrolling list of other apps, all
 * fetched through CrossAppManager. RequestAppData hides every section and asks the manager for app
 * data. It then fills the titles and spawns one UICrossAppNormalData row per listed app, skipping
 * this app itself. Each icon is loaded from the network or from local files, depending on the
 * build type. Every successful icon load raises a shared counter, and both sections appear only
 * once that counter reaches the expected total. Clicks launch an app or open its store page, and
 * are reported through onLog.
 */
using System;
using UnityEngine;

namespace CrossApp
{
    public class UICrossAppController : ViewController
    {
        /// <summary>
        /// Optional logging hook; it is handed to every list row, so row clicks report through the
        /// same callback.
        /// </summary>
        public Action<Log, string> onLog;
        public GameObject mainRoot;
        public UIButton mainBtn;
        public UITexture mainIcon;
        public UILabel mainTitle;
        public UILabel mainDesc;

        public GameObject normalRoot;
        public GameObject noNetwork;

        [SerializeField]
        private UIPanel m_normalScrollViewPanel;
        [SerializeField]
        private UIGrid m_normalScrollViewGrid;
        [SerializeField]
        private GameObject m_normalScrollItemPrefab;

        /// <summary>
        /// Package of the featured app, filled when the data request succeeds and read by
        /// OnMainClick.
        /// </summary>
        private string m_mainPackageName;

        override public void CreateContents()
        {
            // Contents are built from a fresh data request rather than from earlier UI state.
            RequestAppData();
        }

        public void RequestAppData()
        {
            // All sections start hidden and the main icon black; setIconTexture turns it white
            // once a texture arrives, and the roots show only after the icons have loaded.
            mainRoot.SetActive(false);
            normalRoot.SetActive(false);
            noNetwork.SetActive(false);
            mainIcon.color = Color.black;

            CrossAppManager.instance.RequestAppData((bool success1) =>
            {
                // The reply is asynchronous, and a destroyed Unity widget compares equal to null,
                // so this stops work on a view closed before the reply arrived.
                if (mainTitle == null)
                {
                    // UI destroy
                    return;
                }

                if (success1)
                {
                    var appData = CrossAppManager.instance.appData;
                    mainTitle.text = appData.mainData.title;
                    mainDesc.text = appData.mainData.desc;
                    m_mainPackageName = appData.mainData.package;

                    // One expected icon for the featured app plus one per list entry; the lambdas
                    // capture these locals, so each callback compares against their values at the
                    // moment it runs.
                    int totalIconLoadingCount = 1 + appData.normalDatas.Count;
                    int currentIconLoadingCount = 0;
                    // Normal builds download icons by URL; other build types read bundled files by
                    // name.
                    if (CrossAppManager.instance.buildType == CrossAppManager.BuildType.Normal)
                    {
                        CrossAppManager.instance.RequestImage(appData.mainData.icon, (bool success2, Texture2D texture) =>
                        {
                            if (success2 && mainIcon != null)
                            {
                                setIconTexture(mainIcon, texture);
                                // Only successful loads are counted, so a failed icon keeps both
                                // roots hidden.
                                checkIconLoadingDone(totalIconLoadingCount, ++currentIconLoadingCount);
                            }
                        });
                    }
                    else
                    {
                        CrossAppManager.instance.RequestLocalImage(appData.mainData.iconLocalFileName, (bool success2, Texture2D texture) =>
                        {
                            if (success2 && mainIcon != null)
                            {
                                setIconTexture(mainIcon, texture);
                                checkIconLoadingDone(totalIconLoadingCount, ++currentIconLoadingCount);
                            }
                        });
                    }

                    // Removes rows left from any earlier request before adding new ones.
                    Util.DestroyChildAll(m_normalScrollViewGrid.gameObject.transform);
                    for (int i = 0; i < appData.normalDatas.Count; ++i)
                    {
                        var normalData = appData.normalDatas[i];
                        // @note 자기 설치 앱은 빼버리고 출력하도록 한다.
                        if (Application.identifier == normalData.package)
                        {
                            // The skipped app gets no row and no icon request, so it is taken out
                            // of the expected total. Example: 4 list entries, one of them this
                            // app, gives 1 + 4 - 1 = 4 icons to wait for.
                            totalIconLoadingCount -= 1;
                            continue;
                        }

                        // The row is created from the prefab under the grid; its labels and badges
                        // are filled right away, while the icon arrives later.
                        GameObject listItem = NGUITools.AddChild(m_normalScrollViewGrid.gameObject, m_normalScrollItemPrefab);
                        UICrossAppNormalData normalDataUi = listItem.GetComponent<UICrossAppNormalData>();
                        normalDataUi.initialize(normalData.package);
                        normalDataUi.onLog = onLog;

                        normalDataUi.newUpdate.SetActive(normalData.newUpdate);
                        normalDataUi.installed.SetActive(normalData.installed);
                        // The download badge is the inverse of the installed badge, so exactly one
                        // of the two shows.
                        normalDataUi.download.SetActive(!normalData.installed);
                        normalDataUi.title.text = normalData.title;

                        if (CrossAppManager.instance.buildType == CrossAppManager.BuildType.Normal)
                        {
                            CrossAppManager.instance.RequestImage(CrossAppManager.instance.appData.normalDatas[i].icon, (bool success2, Texture2D texture) =>
                            {
                                // listItem compares equal to null once the row's GameObject is
                                // destroyed, so late callbacks for removed rows do nothing.
                                if (success2 && listItem != null)
                                {
                                    listItem.SetActive(true);
                                    setIconTexture(normalDataUi.Icon, texture);
                                    checkIconLoadingDone(totalIconLoadingCount, ++currentIconLoadingCount);
                                }
                            });
                        }
                        else
                        {
                            CrossAppManager.instance.RequestLocalImage(CrossAppManager.instance.appData.normalDatas[i].iconLocalFileName, (bool success2, Texture2D texture) =>
                            {
                                if (success2 && listItem != null)
                                {
                                    listItem.SetActive(true);
                                    setIconTexture(normalDataUi.Icon, texture);
                                    checkIconLoadingDone(totalIconLoadingCount, ++currentIconLoadingCount);
                                }
                            });
                        }
                    }
                    // Grid layout runs after all rows are added, and then the scroll view is moved
                    // back to its start.
                    m_normalScrollViewGrid.Reposition();
                    m_normalScrollViewPanel.GetComponent<UIScrollView>().ResetPosition();

                    if (onLog != null)
                    {
                        onLog(Log.Request, "success");
                    }
                }
                else
                {
                    // On failure only the no-network notice shows; both content roots stay hidden.
                    noNetwork.SetActive(true);
                    if (onLog != null)
                    {
                        onLog(Log.Request, "fail");
                    }
                }
            });
        }

        /// <summary>
        /// Builds a sprite covering the whole texture with a centered pivot and puts its texture on
        /// the widget. It then sets the tint to white so the black placeholder color no longer
        /// darkens it.
        /// </summary>
        private void setIconTexture(UITexture icon, Texture2D texture)
        {
            Rect rect = new Rect(0, 0, texture.width, texture.height);
            var testSprite = Sprite.Create(texture, rect, new Vector2(0.5f, 0.5f));
            icon.mainTexture = testSprite.texture;
            icon.color = Color.white;
        }

        /// <summary>
        /// Called after each successful icon load with the running count; it reveals both roots
        /// when the count reaches or passes the expected total.
        /// </summary>
        private void checkIconLoadingDone(int totalIconLoadingCount, int currentIconLoadingCount)
        {
            if (currentIconLoadingCount >= totalIconLoadingCount)
            {
                mainRoot.SetActive(true);
                normalRoot.SetActive(true);
            }
        }

        public void OnMainClick()
        {
            // If the featured app is this app itself, its store page is opened instead of
            // launching it.
            if (Application.identifier == m_mainPackageName)
            {
                CrossAppManager.instance.StartStore(m_mainPackageName);
                return;
            }

            bool isInstalledApp = false;
            // StartApp reports through isInstalledApp whether the target was already installed;
            // the log tag tells the installed case (ClickMI) from the other case (ClickMG).
            CrossAppManager.instance.StartApp(m_mainPackageName, out isInstalledApp);
            if (onLog != null)
            {
                if (isInstalledApp)
                {
                    onLog(Log.ClickMI, m_mainPackageName);
                }
                else
                {
                    onLog(Log.ClickMG, m_mainPackageName);
                }
            }
        }

        public void onClose()
        {
            // Closes the popup by removing this controller from the shared view controller
            // manager.
            SingletonMonoBehaviour<ViewControllerManager>.Instance.RemoveViewController(this);
        }
    }
}
