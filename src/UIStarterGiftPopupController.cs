/*
 * Popup that shows the starter gift item and lets the player claim it. While the end time passed
 * in the intent is still ahead, it offers the ad button; once that time has passed, it offers the
 * free button. Both buttons first ask the server whether the bag has room. If it does, the ad
 * plays or the claim is sent directly; if the bag is full, the player is offered a bag extension
 * instead. A successful claim sets m_isReceive and closes the popup, and DestroyContents returns
 * that flag to the opener under "isReceive".
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Zenderex;

public class UIStarterGiftPopupController : ViewController
{
    // 아이템 아이콘
    [SerializeField] UITexture m_itemIcon;
    // 아이템 이름
    [SerializeField] UILabel m_itemName;
    // 물고기 길이
    [SerializeField] UILabel m_length;
    // 등급 별
    [SerializeField] List<GameObject> m_gradeStars = new List<GameObject>();
    // 쿨 타임 있을때 표시할 부분 (광고 받기)
    [SerializeField] UIButton m_adsButton;
    // 쿨 타임 없을때 표시할 부분 (무료 받기)
    [SerializeField] UIButton m_normalButton;
    // 쿨타임 표시
    [SerializeField] UILabel m_coolTimeText;

    // 아이템 갯수
    private int m_itemCount;
    // 아이템 타입
    private string m_itemType;
    // 아이템 인덱스
    private long m_itemIdx;
    // 수령 버튼이 눌러졌는지 상태 저장
    private bool m_isReceive = false;

    /// <summary>
    /// setButtonStatus is reached only through setCoolTime, so if the intent has no "coolTime"
    /// entry, this class sets neither button. If the intent is null, the item fields stay unset
    /// too.
    /// </summary>
    public override void CreateContents()
    {
        if (Intent != null)
        {
            if (Intent.ContainsKey("coolTime"))
            {
                string coolTime = (string)Intent["coolTime"];
                setCoolTime(coolTime);
            }

            setItem();
        }
    }

    // 아이템 세팅
    private void setItem()
    {
        TBStarterGift tbStarterGift = SingletonMonoBehaviour<TableManager>.Instance.getStarterGift();
        m_itemIcon.mainTexture = SingletonMonoBehaviour<ResourceManager>.Instance.LoadItemIcon(
            tbStarterGift.ItemType, tbStarterGift.ItemIdx
        );

        m_itemName.text = Util.GetItemName(tbStarterGift.ItemType, tbStarterGift.ItemIdx);
        // The gift's ItemIdx is also used as the fish line index, so its rarity and length come
        // from the fish line table.
        TBFishLine tbFishLine = SingletonMonoBehaviour<TableManager>.Instance.GetFishLine(tbStarterGift.ItemIdx);
        setGradeStar(tbFishLine.Rare);
        m_length.text = Util.fishLineToStandardUnit(tbFishLine.Length);

        // These are cached for the bag-space request and the claim message.
        m_itemCount = tbStarterGift.ItemCount;
        m_itemType = tbStarterGift.ItemType;
        m_itemIdx = tbStarterGift.ItemIdx;
    }

    // 등급 표시
    private void setGradeStar(int grade)
    {
        // All stars are cleared first. A grade of 3 then lights indices 0 to 2, a grade of 0 or
        // below lights none, and a grade larger than the list throws ArgumentOutOfRangeException.
        m_gradeStars.ForEach(x => {
            x.SetActive(false);
        });

        for (int i = 0; i < grade; ++i)
        {
            m_gradeStars[i].SetActive(true);
        }
    }

    /// <summary>
    /// Both buttons are hidden first, so exactly one ends up visible.
    /// </summary>
    private void setButtonStatus(bool isCoolTime)
    {
        m_adsButton.gameObject.SetActive(false);
        m_normalButton.gameObject.SetActive(false);

        if (isCoolTime)
        {
            m_adsButton.gameObject.SetActive(true);
        }
        else
        {
            m_normalButton.gameObject.SetActive(true);
        }
    }
    
    // 쿨타임 표시
    private void setCoolTime(string coolTime)
    {
        // A string that does not parse throws FormatException. An end time already past goes
        // straight to the free button with the countdown text hidden.
        DateTime coolDateTime = DateTime.Parse(coolTime);
        if (coolDateTime < DateTime.Now)
        {
            setButtonStatus(false);
            m_coolTimeText.gameObject.SetActive(false);
            return;
        }

        // When the countdown reports its end, the popup switches to the free button. The formatter
        // pads each part to two digits, so 1 h 5 m 9 s becomes "01:05:09" inside the
        // "starter_gift_cooltime" string.
        StartCoroutine(Util.coRemainTimeCheck(coolTime, m_coolTimeText, 60
                                              , (isEnd) => { 
                if(isEnd)
                {
                    setButtonStatus(false);
                    m_coolTimeText.gameObject.SetActive(false);
                }}
                , (h, m, s) => {
                    string hms = String.Format("{0:d2}:{1:d2}:{2:d2}", h, m, s); 
                    return SingletonMonoBehaviour<TableManager>.Instance.GetString(
                        "starter_gift_cooltime", new object[] { hms }
                    );
                }
        ));
    }

    public void onAdsClick()
    {
        requestEnoughInventoryFreeSpace(true);
    }

    public void onNormalClick()
    {
        requestEnoughInventoryFreeSpace(false);
    }

    private void showAds()
    {
        // The claim is sent only from adsCallback. An Exhausted result shows a message, an
        // InternetNotRechable result shows a toast, and any other result does nothing here.
        var result = SingletonMonoBehaviour<AdManager>.Instance.showPackage(AdCom.eAdType.Reward, adsCallback);
        if (result == AdManager.eResult.Exhausted)
        {
            MessageBoxHelper.ShowAdsExhaustedMessage(gameObject);
            return;
        }

        if (result == AdManager.eResult.InternetNotRechable)
        {
            string message = SingletonMonoBehaviour<TableManager>.Instance.GetDefaultOrString("Ads_nonetwork");
            SingletonMonoBehaviour<ViewControllerManager>.Instance.ShowToast(message, Global.ToastType.toast_default, 1f, 0f, null, true, 0.1f, true, string.Empty);
        }
    }

    private void adsCallback(AdCom.eCallBackResult result, AdCom.eAdCom adCom)
    {
        // Only Success sends the claim. Stop shows a toast, and other results are ignored.
        if (result == AdCom.eCallBackResult.Success)
        {            
            requestGetItem();
        }
        else if (result == AdCom.eCallBackResult.Stop)
        {
            string message = SingletonMonoBehaviour<TableManager>.Instance.GetDefaultOrString("reward_05");
            SingletonMonoBehaviour<ViewControllerManager>.Instance.ShowToast(message, Global.ToastType.toast_default, 1f, 0f, null, true, 0.5f, true, string.Empty);
        }
    }

    private void requestEnoughInventoryFreeSpace(bool isShowAds)
    {
        // The packet asks about a single entry, the gift's type and index, without its count.
        CS_EnoughInventoryFreeSpaceItems packet = new CS_EnoughInventoryFreeSpaceItems();
        CS_EnoughInventoryFreeSpaceItems.Item fishLine = new CS_EnoughInventoryFreeSpaceItems.Item();
        fishLine.itemType = m_itemType;
        fishLine.itemIdx = m_itemIdx;

        packet.items.Add(fishLine);
        
        long uidx = AppController.Instance.UIdx;
        string admitCode = AppController.Instance.AdmitCode;
        Zenderex.Network.Packet.EnoughInventoryFreeSpace(
            uidx, admitCode, packet, gameObject,
            (json) =>
            {
                // An OK reply goes on to the ad or the direct claim. A full bag leads to the
                // extension prompt with nothing claimed. Any other code goes to the default error
                // handler.
                long code = (long)json["code"];
                if (code == (long) eServerError.ERR_NONE)
                {
                    if (isShowAds)
                    {
                        showAds();
                        return;
                    }
                    else
                    {
                        requestGetItem();
                    }
                }
                else if (code == (long) eServerError.ERR_NOT_ENOUGH_BAG_SIZE)
                {
                    GoBagSizeExtend();
                    return;
                }
                else
                {
                    AppController.Instance.DefaultErrorHandler(json);
                }
            }
        );
    }

    private void GoBagSizeExtend()
    {
        string message = SingletonMonoBehaviour<TableManager>.Instance.GetString("ingame_ui_ready_05");
        string title = SingletonMonoBehaviour<TableManager>.Instance.GetString("store_button_01_popup_06");
        UIMessageBoxController.DelegateOk delOk = () =>
        {
            // OK opens the bag view with the "message_check_extend" flag. Cancel just closes the
            // message box.
            SingletonMonoBehaviour<ViewControllerManager>.Instance.IsCheckDontCreateContents = true;
            Dictionary<string, object> createParameter = new Dictionary<string, object>();
            createParameter.Add("message_check_extend", true);
            SingletonMonoBehaviour<ViewControllerManager>.Instance.CreateViewController
                            ("Panel(UIMyBag)", createParameter, null);
        };

        UIMessageBoxController.DelegateCancel delCancel = () =>
        {
            return;
        };

        SingletonMonoBehaviour<ViewControllerManager>.Instance.ShowMessageBox(message, title, gameObject
                                              , delOk, delCancel
                                              , Global.MessageBoxType.message_default);
    }

    // 서버에 선물 받기 요청.
    private void requestGetItem()
    {
        long uidx = AppController.Instance.UIdx;
        string admitCode = AppController.Instance.AdmitCode;
        Zenderex.Network.Packet.GetStarterGiftItem(
            uidx, admitCode, this.gameObject
            , this.callbackGetItem
        );
    }

    // 선물 받은 이후 콜백.
    private void callbackGetItem(IDictionary json)
    {
        // On failure m_isReceive stays false and the popup stays open, so the player can try
        // again.
        long resultCode = (long)json["code"];
        if (resultCode == (long) eServerError.ERR_NONE)
        {
            // 받았음을 인지.
            m_isReceive = true;

            // 보너스 받은 메시지 보여줌.
            string message = SingletonMonoBehaviour<TableManager>.Instance.GetString(
                "bomulbox_ui_text_05", new object[] { m_itemName.text, Util.GetComma(m_itemCount) }
            );
            // The message takes the item name and the comma-formatted count cached by setItem.
            SingletonMonoBehaviour<ViewControllerManager>.Instance.requestAllGifts(json, message);
            
            onClose();
        }
        else
        {
            AppController.Instance.DefaultErrorHandler(json);
        }
    }

    public void onClose()
    {
        SingletonMonoBehaviour<ViewControllerManager>.Instance.RemoveViewController(this);
    }

    // 팝업 닫을 때, 수령 버튼 눌렀는지 메인으로 전달함.
    public override void DestroyContents()
    {
        // The "isReceive" key matches what UIStarterGiftButton.StarterGiftPopupCallback reads. It
        // stays false if the popup closes without a claim.
        Dictionary<string, object> parameters = new Dictionary<string, object>();
        parameters.Add("isReceive", m_isReceive);
        IntentReturn = parameters;
    }
}
