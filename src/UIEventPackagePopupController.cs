/*
 * Shows a popup for one event package from the store table: title, price, sale text, a grid of the
 * package's items and a countdown of remaining time. CreateContents takes the package data from
 * the Intent and fills the labels. The server response handler checks whether the package is still
 * offered, builds the item grid and arms a countdown raised to at least m_defaultEventPackageTime
 * seconds. Update ticks the countdown once per m_time seconds and closes the popup at zero. A
 * purchase pauses the countdown, and a successful one closes the popup.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System;
using UnityEngine;

public class UIEventPackagePopupController : ViewController {

    public UILabel      m_title;
    public UILabel      m_uiBuyItem;
    public UILabel      m_uiClose;
    public UILabel      m_uiSalePrice;
    public UILabel      m_uiSale;
    public UILabel      m_uiPackageInfo01;
    public UILabel      m_uiPackageInfo02;
    public TweenScale   m_uiPackageInfoTweenScale;

    public GameObject   m_EventPackagePrefab;
    public UIScrollView m_uiEventPackagePanel;
    public UIGrid       m_uiEventPackageGrid;
    public UISprite     m_allBlock;

    /// <summary>
    /// Set from the Intent; while it is null the labels keep their defaults and the buy button does
    /// nothing.
    /// </summary>
    private EventPackageData m_eventPackageData;
    [SerializeField]
    private long        m_eventPackageTime;
    /// <summary>
    /// Gate for the countdown; cleared while a purchase is pending and on close or destroy, so
    /// Update stops ticking.
    /// </summary>
    private bool        m_isCheckEventPackageTime;
    /// <summary>
    /// Lower bound in seconds applied to the server's remaining time before the countdown starts.
    /// </summary>
    private long        m_defaultEventPackageTime = 10;
    /// <summary>
    /// Hour count at or above which SetEventPackageTime returns an empty label.
    /// </summary>
    private long        m_showEventPackageTimeLimitDay = 744;

    private float       m_timer;                // 역치로 사용할 타이머.
    /// <summary>
    /// Tick interval in seconds; Update subtracts this value from m_eventPackageTime on each tick.
    /// </summary>
    private float       m_time = 1f;
    
    /// <summary>
    /// When false, the next CreateContents only stores the Intent data and sets this back to true,
    /// skipping label and package setup for that one call.
    /// </summary>
    public bool m_isCheckCreateContents = true;

    void Start()
    {
        m_uiBuyItem.text = SingletonMonoBehaviour<TableManager>.Instance.GetString("store_button_01");       /* 구입하기 */
        m_uiClose.text = SingletonMonoBehaviour<TableManager>.Instance.GetString("lobby_profile_03");        /* 닫기 */
        m_uiPackageInfo01.text = SingletonMonoBehaviour<TableManager>.Instance.GetString("startpackage_item_03"); /* 남은시간 */

        // Leaves the remaining-time tween reset and disabled until SetEventPackageTime starts it
        // under one hour.
        ResetTweenScale(m_uiPackageInfoTweenScale);
    }

    public override void CreateContents()
    {
        // Hides the input blocker that OnBuyEventPackageClick shows, so a reopened popup starts
        // unblocked.
        m_allBlock.gameObject.SetActive(false);

        if (Intent != null && Intent.ContainsKey("event_package"))
        {
            m_eventPackageData = (EventPackageData)Intent["event_package"];
            // The Intent is cleared once read, so a later CreateContents without a new Intent
            // keeps the stored package data.
            Intent = null;
        }

        if(!m_isCheckCreateContents)
        {
            m_isCheckCreateContents = true;
            return;
        }

        SetEventPackageLabel();
        GetEventPackage();
    }

    /// <summary>
    /// 이벤트 패키지 label 세팅
    /// </summary>
    private void SetEventPackageLabel()
    {
        if (m_eventPackageData != null)
        {
            long storeTableIdx = m_eventPackageData.m_storeTableIdx;
            TBStore store = SingletonMonoBehaviour<TableManager>.Instance.GetStore(storeTableIdx);
            if (store != null)
            {
                m_title.text = SingletonMonoBehaviour<TableManager>.Instance.GetString(store.NameCode);
                m_uiSalePrice.text = SingletonMonoBehaviour<PurchaseManager>.Instance.GetPrice(store.Idx);
                m_uiSale.text = SingletonMonoBehaviour<TableManager>.Instance.GetString(store.InfoCode);
            }
        }
    }

    /// <summary>
    /// 이벤트 패키지 조회
    /// </summary>
    private void GetEventPackage()
    {
    }

    /// <summary>
    /// 이벤트 패키지 조회 callback
    /// </summary>
    private void EventPackageCallBack(IDictionary json)
    {
        // The response must hold a code; any value other than ERR_NONE goes to the default error
        // handler and the popup is left as it is.
        long code = (long)json["code"];
        if (code == (long) eServerError.ERR_NONE)
        {
            IList packages = (IList)json["packages"];

            // The defaults assume the package is gone; only a matching entry with a positive
            // diff_time keeps the popup open.
            bool isClose = true;
            long eventPackageTime = 10;
            if (packages.Count > 0 && m_eventPackageData != null)
            {
                long eventPackageIdx = m_eventPackageData.m_storeTableIdx;
                // The search stops at the first entry whose idx equals the store table index, and
                // a match with diff_time 0 or below still ends it and closes the popup.
                for (int i = 0; i < packages.Count; ++i)
                {
                    IDictionary packageData = (IDictionary)packages[i];
                    long idx = (long)packageData["idx"];
                    if(idx == eventPackageIdx)
                    {
                        long diffTime = (long)packageData["diff_time"];
                        if ( diffTime > 0 )
                        {
                            eventPackageTime = diffTime;
                            isClose = false;
                        }                        
                        break;
                    }
                }
            }

            if ( isClose )
            {
                OnCloseEventPackageClick();
            }
            else
            {
                // Builds the item grid before arming the countdown.
                SetEventPackage();

                //이벤트 패키지 기본 10초 설정
                if (eventPackageTime < m_defaultEventPackageTime)
                    m_eventPackageTime = m_defaultEventPackageTime;
                else
                    m_eventPackageTime = eventPackageTime;

                // E.g. a diff_time of 4 is raised to 10 seconds and 7200 is kept; the countdown
                // only runs from this point.
                m_isCheckEventPackageTime = true;
            }
        }
        else
        {
            SingletonMonoBehaviour<AppController>.Instance.DefaultErrorHandler(json);
        }
    }

    public override void DestroyContents()
    {
        // Stops the countdown so Update does not tick or close the popup once its contents are
        // destroyed.
        m_isCheckEventPackageTime = false;
    }

    /// <summary>
    /// 이벤트 패키지 popup 닫기 버튼
    /// </summary>
    public void OnCloseEventPackageClick()
    {
        m_isCheckEventPackageTime = false;
        // Clearing the flag first keeps Update from ticking again or closing the popup a second
        // time.
        SingletonMonoBehaviour<ViewControllerManager>.Instance.RemoveViewController(this);
    }

    /// <summary>
    /// 이벤트 패키지 리스트 세팅
    /// </summary>
    private void SetEventPackage()
    {
        // Removes earlier item rows so repeated calls do not stack them in the grid.
        Util.DestroyChildAll(m_uiEventPackageGrid.transform);

        // Stays empty when the store row is missing, which skips building the grid.
        List<TBPackageItem> package = new List<TBPackageItem>();
        long storeTableIdx = m_eventPackageData.m_storeTableIdx;
        TBStore store = SingletonMonoBehaviour<TableManager>.Instance.GetStore(storeTableIdx);
        if (store != null)
        {
            package = SingletonMonoBehaviour<TableManager>.Instance.GetPackageItemList(store.PackageIdx);
        }

        if (package.Count > 0)
        {
            for (int i = 0; i < package.Count; ++i)
            {
                string itemType = package[i].ItemType;
                long itemIdx = package[i].ItemIdx;
                long count = package[i].ItemCount;

                // Each row is a prefab instance; the child names looked up below must exist in the
                // prefab.
                GameObject itemObj = NGUITools.AddChild(m_uiEventPackageGrid.gameObject, m_EventPackagePrefab);
                UILabel itemValue = Util.GetComponentInChildren<UILabel>(itemObj, "Label(ItemValue)");
                UITexture itemIcon = Util.GetComponentInChildren<UITexture>(itemObj, "Texture(ItemIcon)");
                GameObject tool = Util.GetGameObjectInChildren(itemObj, "Tool");
                UILabel ToolRare = Util.GetComponentInChildren<UILabel>(itemObj, "Label(ToolRare)");
                UILabel ToolName = Util.GetComponentInChildren<UILabel>(itemObj, "Label(ToolName)");
                GameObject item = Util.GetGameObjectInChildren(itemObj, "Item");
                UILabel itemName = Util.GetComponentInChildren<UILabel>(itemObj, "Label(ItemName)");
                // Both sections start hidden. Rod, reel and line rows enable the tool section with
                // rarity and name; bait, ticket, boost and currency rows enable the item section
                // with a plain name.
                tool.SetActive(false);
                item.SetActive(false);

                string name = string.Empty;
                string etc = string.Empty;
                string rare = string.Empty;

                // Every row shows its count through Util.GetComma and an icon loaded by type and
                // index, whatever its type.
                itemValue.text = Util.GetComma(count);
                itemIcon.mainTexture = SingletonMonoBehaviour<ResourceManager>.Instance.LoadItemIcon(itemType, itemIdx);

                if (itemType == Global.ItemType.rod.ToString())
                {
                    tool.SetActive(true);
                    TBRodEnchant rodEnchant = SingletonMonoBehaviour<TableManager>.Instance.GetRodEnchant(itemIdx);
                    if (rodEnchant != null)
                    {
                        TBRod rod = SingletonMonoBehaviour<TableManager>.Instance.GetRod(rodEnchant.RodIdx);
                        if (rod != null)
                        {
                            // The name is "+" and the enchant level followed directly by the rod
                            // name, e.g. level 3 puts "+3" before it; rarity comes from the base
                            // rod.
                            name = "+" + rodEnchant.Level + SingletonMonoBehaviour<TableManager>.Instance.GetString(rod.NameCode);
                            rare = Util.GetRare((int)rod.Rare);
                        }
                    }                   
                }
                else if (itemType == Global.ItemType.reel.ToString())
                {
                    tool.SetActive(true);
                    TBReelEnchant reelEnchant = SingletonMonoBehaviour<TableManager>.Instance.GetReelEnchant(itemIdx);
                    if (reelEnchant != null)
                    {
                        TBReel reel = SingletonMonoBehaviour<TableManager>.Instance.GetReel(reelEnchant.ReelIdx);
                        if (reel != null)
                        {
                            name = "+" + reelEnchant.Level + SingletonMonoBehaviour<TableManager>.Instance.GetString(reel.NameCode);
                            rare = Util.GetRare((int)reel.Rare);
                        }
                    }
                    
                }
                else if (itemType == Global.ItemType.fish_line.ToString())
                {
                    tool.SetActive(true);
                    TBFishLine fish = SingletonMonoBehaviour<TableManager>.Instance.GetFishLine(itemIdx);
                    if (fish != null)
                    {
                        name = SingletonMonoBehaviour<TableManager>.Instance.GetString(fish.NameCode);
                        rare = Util.GetRare((int)fish.Rare);
                    }
                }
                else if (itemType == Global.ItemType.fish_bait.ToString())
                {
                    item.SetActive(true);
                    TBFishBait baitFish = SingletonMonoBehaviour<TableManager>.Instance.GetFishBait(itemIdx);
                    if (baitFish != null)
                    {
                        etc = SingletonMonoBehaviour<TableManager>.Instance.GetString(baitFish.NameCode);
                    }
                }
                else if (itemType == Global.ItemType.ground_bait.ToString())
                {
                    // This branch enables neither section, so the name is set but both the tool
                    // and item sections stay hidden.
                    TBGroundBait baitGround = SingletonMonoBehaviour<TableManager>.Instance.GetGroundBait(itemIdx);
                    if (baitGround != null)
                    {
                        etc = SingletonMonoBehaviour<TableManager>.Instance.GetString(baitGround.NameCode);
                    }
                }
                else if (itemType == Global.ItemType.ticket.ToString())
                {
                    item.SetActive(true);
                    TBTicket tk = SingletonMonoBehaviour<TableManager>.Instance.GetTicket(itemIdx);
                    if (tk != null)
                    {
                        // Reset tickets pass their Value into the name format string; other
                        // tickets use the name alone.
                        if(tk.Type == (long)Global.TicketType.reset)
                        {
                            etc = SingletonMonoBehaviour<TableManager>.Instance.GetString(tk.NameCode, tk.Value);
                        }
                        else
                        {
                            etc = SingletonMonoBehaviour<TableManager>.Instance.GetString(tk.NameCode);
                        }
                    }
                }
                else if (itemType == Global.ItemType.boost.ToString())
                {
                    // Boost rows fill no name, so only the icon and count carry information.
                    item.SetActive(true);                 
                }             

                else if (itemType == Global.ItemType.currency.ToString()) {

                    item.SetActive(true);     
                    
                   var currency = SingletonMonoBehaviour<TableManager>.Instance.GetCurrency(itemIdx);
                   if (currency != null) {
                        etc = SingletonMonoBehaviour<TableManager>.Instance.GetString(currency.NameCode);
                   }                    
                }

                ToolRare.text = rare;
                ToolName.text = name;
                itemName.text = etc;
            }
            // Reposition lays out the new rows and ResetPosition scrolls the panel back to its
            // start.
            m_uiEventPackageGrid.Reposition();
            m_uiEventPackagePanel.GetComponent<UIScrollView>().ResetPosition();
        }
    }

    /// <summary>
    /// 캐시구입
    /// </summary>
    public void OnBuyEventPackageClick()
    {
        // Without package data the click does nothing.
        if (m_eventPackageData != null)
        {
            // The countdown pauses and the blocker covers the popup while the purchase runs;
            // CashBuyProductCallBack undoes both.
            m_isCheckEventPackageTime = false;
            m_allBlock.gameObject.SetActive(true);
            SingletonMonoBehaviour<PurchaseManager>.Instance.BuyProduct(m_eventPackageData.m_storeTableIdx, CashBuyProductCallBack);
        }
    }

    /// <summary>
    /// 캐시구라 패키지 callback
    /// </summary>
    private void CashBuyProductCallBack(bool success, long shopIdx)
    {
        m_allBlock.gameObject.SetActive(false);
        if (success)
        {
            string text = SingletonMonoBehaviour<TableManager>.Instance.GetString("common_ui_buy_01"); /* 구입 완료! */
            SingletonMonoBehaviour<ViewControllerManager>.Instance.ShowToast(text);
            SingletonMonoBehaviour<ViewControllerManager>.Instance.UpdateCash();
            OnCloseEventPackageClick();
        }
        else
        {
            // A failed purchase resumes the countdown from the value it had when paused.
            m_isCheckEventPackageTime = true;
        }
    }

    /// <summary>
    /// TweenScale 초기화
    /// </summary>
    private void ResetTweenScale(TweenScale tweenScale, bool isTweenScale = false)
    {
        // Playing in reverse and then resetting leaves the tween at its beginning; isTweenScale
        // decides whether it then runs.
        tweenScale.PlayReverse();
        tweenScale.ResetToBeginning();
        tweenScale.enabled = isTweenScale;
    }

    private string SetEventPackageTime(long diffTime)
    {
        long hour = 0;
        string time = string.Empty;
        string strTime = string.Empty;
        string strDay = SingletonMonoBehaviour<TableManager>.Instance.GetString("ingame_ui_message_06"); /* 일 */

        // Zero or negative time keeps hour at 0, which falls through to the formatted-clock
        // branch.
        if (diffTime > 0)
        {
            hour = diffTime / 3600;
        }

        // E.g. 90000 seconds is 25 hours, over 24, so the label shows 25 / 24 = 1 followed by the
        // day string. 86400 seconds is exactly 24 hours and goes to the hour branch as "24".
        // Anything under 3600 seconds reaches the final branch.
        if (hour > 24)
        {
            // Hours from m_showEventPackageTimeLimitDay upward produce an empty label.
            if (hour < m_showEventPackageTimeLimitDay)
            {
                time = (hour / 24).ToString();
                strDay = SingletonMonoBehaviour<TableManager>.Instance.GetString("ingame_ui_message_06"); /* 일 */
                strTime = time + strDay;
            }
            else
            {
                strTime = string.Empty;
            }
        }
        else if (hour > 0)
        {
            time = hour.ToString();
            // The hour count is passed into the event_text_03 format string, which alone forms the
            // label.
            strDay = SingletonMonoBehaviour<TableManager>.Instance.GetString("event_text_03", time); /* 시 */
            strTime = strDay;
        }
        else
        {
            // Only times under one hour reach this point, so the int cast keeps the value.
            time = Util.GetFormatTime((int)diffTime);
            strTime = time;

            // Starts the tween only once; later ticks find it enabled and leave it running.
            if(!m_uiPackageInfoTweenScale.enabled)
            {
                ResetTweenScale(m_uiPackageInfoTweenScale, true);
            }
        }
        return strTime;
    }

    void Update()
    {
        //역치 관리
        if (Time.time > m_timer + m_time)
        {
            // Resetting to the current time instead of adding m_time means a long frame delays
            // later ticks rather than catching them up.
            m_timer = Time.time;
            
            if(m_isCheckEventPackageTime)
            {
                // With m_time at 1, a countdown of 10 seconds reaches 0 after ten ticks, when the
                // popup closes.
                m_eventPackageTime -= (long)m_time;
                m_uiPackageInfo02.text = SetEventPackageTime(m_eventPackageTime);

                if(m_eventPackageTime <= 0)
                {
                    m_isCheckEventPackageTime = false;
                    OnCloseEventPackageClick();
                }
            }
           
        }
    }
}
