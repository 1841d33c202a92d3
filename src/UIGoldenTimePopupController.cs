/*
 * Popup offering a time-limited reward item that the player gets by watching a rewarded ad.
 * CreateContents looks up the golden-time row named by the intent, fills the icon, name, count and
 * detail, and starts a countdown from "remainTime". When the countdown ends it hides the timer and
 * disables the ad button. Pressing the button runs a chain of steps: a server check for bag space,
 * then the ad, then on ad success a server acquire request, then gift handling and close. If the
 * bag is full, a message box offers to open the bag panel in extend mode instead. The item type
 * and index are used by the space check, and the item count and name label text are used in the
 * acquisition message, so CreateContents must fill them before the button is used.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

public class UIGoldenTimePopupController : ViewController
{
    [SerializeField]
    private UITexture m_itemIcon;
    [SerializeField]
    private UILabel m_itemCountText;
    [SerializeField]
    private UILabel m_itemName;
    [SerializeField]
    private UILabel m_remainTimeText;
    [SerializeField]
    private UIButton m_showAds;
    [SerializeField] private UILabel m_itemDetail;

    /// <summary>
    /// Narrowed to int and used only for the acquisition message. The count label is built from the
    /// long value.
    /// </summary>
    private int m_itemCount = 0;

    /// <summary>
    /// Compared with the Global.ItemType names in setItemDetail, and sent together with m_itemIdx
    /// in the space check.
    /// </summary>
    private string m_itemType;
    private long m_itemIdx;

    public override void CreateContents()
    {
        if (Intent != null)
        {
            // If the key is missing or the table has no row for it, the fields stay unset and the
            // labels keep their prefab contents.
            if (Intent.ContainsKey("goldenTimeIdx"))
            {
                long goldenTimeIdx = (long)Intent["goldenTimeIdx"];

                TBGoldenTime goldenTime = SingletonMonoBehaviour<TableManager>.Instance.getGoldenTime(goldenTimeIdx);

                if (goldenTime != null)
                {
                    m_itemType = goldenTime.ItemType;
                    m_itemIdx = goldenTime.ItemIdx;

                    setItemIcon(m_itemType, m_itemIdx);
                    setItemName(m_itemType, m_itemIdx);
                    setItemCount(goldenTime.ItemCount);

                    setItemDetail(m_itemType, m_itemIdx, goldenTime.ItemCount);
                }
            }

            // Handled separately from "goldenTimeIdx", so a countdown can run even when no item
            // was found.
            if (Intent.ContainsKey("remainTime"))
            {
                string remainTime = (string)Intent["remainTime"];

                setRemainTime(remainTime);
            }
        }
    }

    private void setItemIcon(string itemType, long itemIdx)
    {
        m_itemIcon.mainTexture = SingletonMonoBehaviour<ResourceManager>.Instance.LoadItemIcon(itemType, itemIdx);
    }

    private void setItemName(string itemType, long itemIdx)
    {
        m_itemName.text = Util.GetItemName(itemType, itemIdx);
    }

    private void setItemCount(long itemCount)
    {
        m_itemCount = (int)itemCount;
        // The label reads "x " followed by Util.GetComma of the count.
        m_itemCountText.text = string.Format("x {0}", Util.GetComma(itemCount));
    }

    private void setRemainTime(string remainTime)
    {
        // The coroutine runs on this MonoBehaviour. When it reports isEnd true, the timer is
        // hidden and the button is disabled so no ad can start after expiry. A false report
        // changes nothing.
        StartCoroutine(
            Util.coRemainTimeCheck(remainTime, m_remainTimeText, Global.REMAIN_STYLE.NORMAL,
            (bool isEnd) =>
            {
                if (isEnd)
                {
                    m_remainTimeText.gameObject.SetActive(false);
                    m_showAds.isEnabled = false;
                }
            })
        );
    }

    public void onShowAds()
    {
        // The button never shows the ad directly; the bag-space check comes first.
        requestEnoughInventoryFreeSpace();
    }

    void showAds()
    {
        // Exhausted shows a message box and InternetNotRechable shows a toast. Any other result
        // shows nothing here, and the ad's outcome arrives later in adsCallback.
        AdManager.eResult result = SingletonMonoBehaviour<AdManager>.Instance.showPackage(AdCom.eAdType.Reward, adsCallback);
        if (AdManager.eResult.Exhausted == result)
        {
            MessageBoxHelper.ShowAdsExhaustedMessage(gameObject);
        }
        else if (AdManager.eResult.InternetNotRechable == result)
        {
            SingletonMonoBehaviour<ViewControllerManager>.Instance.ShowToast(
                SingletonMonoBehaviour<TableManager>.Instance.GetDefaultOrString("Ads_nonetwork"),
                Global.ToastType.toast_default, 1f);
        }
    }

    private void adsCallback(AdCom.eCallBackResult result, AdCom.eAdCom adCom)
    {
        // Only Success leads to the acquire request, and Stop shows a toast. Any other callback
        // result is ignored.
        if (result == AdCom.eCallBackResult.Success)
        {
            long uidx = SingletonMonoBehaviour<AppController>.Instance.UIdx;
            string admitCode = SingletonMonoBehaviour<AppController>.Instance.AdmitCode;

            requestAcquireItem();
        }
        else if (result == AdCom.eCallBackResult.Stop)
        {
            string message = SingletonMonoBehaviour<TableManager>.Instance.GetDefaultOrString("reward_05");
            SingletonMonoBehaviour<ViewControllerManager>.Instance.ShowToast(
                message, Global.ToastType.toast_default, 1f, 0f, null, true, 0.5f);
        }
    }

    void requestEnoughInventoryFreeSpace()
    {
        // The request lists exactly one item: this popup's item type and index.
        CS_EnoughInventoryFreeSpaceItems csPacket = new CS_EnoughInventoryFreeSpaceItems();

        CS_EnoughInventoryFreeSpaceItems.Item item = new CS_EnoughInventoryFreeSpaceItems.Item();

        item.itemType = m_itemType;
        item.itemIdx = m_itemIdx;

        csPacket.items.Add(item);


        long uidx = SingletonMonoBehaviour<AppController>.Instance.UIdx;
        string admitCode = SingletonMonoBehaviour<AppController>.Instance.AdmitCode;

        // showAds is reached only when the server answers ERR_NONE, so the ad plays only after the
        // space check passes.
        Zenderex.Network.Packet.EnoughInventoryFreeSpace(uidx, admitCode, csPacket, gameObject, (IDictionary json) =>
        {
            long code = (long)json["code"];
            if (code == (long) eServerError.ERR_NONE)
            {
                showAds();
            }
            else if (code == (long) eServerError.ERR_NOT_ENOUGH_BAG_SIZE) // 가방 공간 부족
            {
                // A full bag leads to the message box, and no ad is shown.
                GoBagSizeExtend();
            }
            else
            {
                SingletonMonoBehaviour<AppController>.Instance.DefaultErrorHandler(json);
            }
        });
    }

    void GoBagSizeExtend()
    {
        string message = SingletonMonoBehaviour<TableManager>.Instance.GetString("ingame_ui_ready_05");
        string ok = SingletonMonoBehaviour<TableManager>.Instance.GetString("store_button_01_popup_06");

        UIMessageBoxController.DelegateOk delegateOk = () =>
        {
            SingletonMonoBehaviour<ViewControllerManager>.Instance.IsCheckDontCreateContents = true;

            Dictionary<string, object> intent = new Dictionary<string, object>();
            intent.Add("message_check_extend", true); // 가방 확장 팝업 오픈

            // Reached only from OK. Cancel does nothing and leaves this popup open.
            SingletonMonoBehaviour<ViewControllerManager>.Instance.CreateViewController("Panel(UIMyBag)", intent);
        };

        UIMessageBoxController.DelegateCancel delegateCancel = () =>
        {
            // Nothing
        };

        SingletonMonoBehaviour<ViewControllerManager>.Instance.ShowMessageBox(message, ok, gameObject, delegateOk, delegateCancel, Global.MessageBoxType.message_default, 0L, 0L);
    }

    void requestAcquireItem()
    {
        long uidx = SingletonMonoBehaviour<AppController>.Instance.UIdx;
        string admitCode = SingletonMonoBehaviour<AppController>.Instance.AdmitCode;

        // Only the user index and admit code are sent, with no item data. The reply goes to
        // callbackAcquireItem.
        Zenderex.Network.Packet.GoldenTimeAcquireItem(uidx, admitCode, this.gameObject, new GameServer.OnRecvCallBack(callbackAcquireItem));
    }

    private void callbackAcquireItem(System.Collections.IDictionary json)
    {
        long code = (long)json["code"];
        if (code == (long) eServerError.ERR_NONE)
        {
            // 획득문구 : 팝업 이미지와 같은 아이템 + 개수
            string message = SingletonMonoBehaviour<TableManager>.Instance.GetString("bomulbox_ui_text_05", m_itemName.text, Util.GetComma(m_itemCount));
            // The server reply and a message built from the name label and m_itemCount are passed
            // on, then the popup closes. On an error code the popup stays open.
            SingletonMonoBehaviour<ViewControllerManager>.Instance.requestAllGifts(json, message);
            onClose();
        }
        else
        {
            SingletonMonoBehaviour<AppController>.Instance.DefaultErrorHandler(json);
        }
    }


    private void setItemDetail(string itemType,long itemIdx,long itemCount)
    {
        // Stays empty if the type matches no branch or the table row is missing, which clears the
        // label.
        string itemDetail = string.Empty;

        if (itemType == Global.ItemType.rod.ToString())
        {
            TBRodEnchant rodEnchant = SingletonMonoBehaviour<TableManager>.Instance.GetRodEnchant(itemIdx);
            if (rodEnchant != null)
            {
                // Option lines are joined with "\n" and no trailing newline. For example, explains
                // A and B give "A\nB", and an empty list gives "".
                for (int i = 0; i < rodEnchant.OptionExplainList.Count; ++i)
                {
                    if (i == 0)
                        itemDetail += rodEnchant.OptionExplainList[i].ExplainFullString;
                    else
                        itemDetail += "\n" + rodEnchant.OptionExplainList[i].ExplainFullString;
                }
            }
        }
        else if (itemType == Global.ItemType.reel.ToString())
        {
            TBReelEnchant reelEnchant = SingletonMonoBehaviour<TableManager>.Instance.GetReelEnchant(itemIdx);
            if (reelEnchant != null)
            {
                for (int i = 0; i < reelEnchant.OptionExplainList.Count; ++i)
                {
                    if (i == 0)
                        itemDetail += reelEnchant.OptionExplainList[i].ExplainFullString;
                    else
                        itemDetail += "\n" + reelEnchant.OptionExplainList[i].ExplainFullString;
                }
            }
        }
        else if (itemType == Global.ItemType.fish_line.ToString())
        {
            TBFishLine fishLine = SingletonMonoBehaviour<TableManager>.Instance.GetFishLine(itemIdx);
            if (fishLine != null)
            {
                // The only branch that uses itemCount: one line for the line length and a second
                // line for the count.
                itemDetail = SingletonMonoBehaviour<TableManager>.Instance.GetString("mybag_item_line_des_01", Util.fishLineToStandardUnit(fishLine.Length));
                itemDetail += "\n" + SingletonMonoBehaviour<TableManager>.Instance.GetString("mybag_item_line_des_02", itemCount);
            }
        }
        else if (itemType == Global.ItemType.fish_bait.ToString())
        {
            TBFishBait fishBait = SingletonMonoBehaviour<TableManager>.Instance.GetFishBait(itemIdx);
            if (fishBait != null)
            {
                for (int i = 0; i < fishBait.OptionExplainList.Count; ++i)
                {
                    if (i == 0)
                        itemDetail += fishBait.OptionExplainList[i].ExplainFullString;
                    else
                        itemDetail += "\n" + fishBait.OptionExplainList[i].ExplainFullString;
                }
            }
        }
        else if (itemType == Global.ItemType.ground_bait.ToString())
        {
            TBGroundBait groundBait = SingletonMonoBehaviour<TableManager>.Instance.GetGroundBait(itemIdx);
            if (groundBait != null)
            {
                for (int i = 0; i < groundBait.OptionExplainList.Count; ++i)
                {
                    if (i == 0)
                        itemDetail += groundBait.OptionExplainList[i].ExplainFullString;
                    else
                        itemDetail += "\n" + groundBait.OptionExplainList[i].ExplainFullString;
                }
            }
        }
        else if (itemType == Global.ItemType.ticket.ToString())
        {
            TBTicket ticket = SingletonMonoBehaviour<TableManager>.Instance.GetTicket(itemIdx);
            if (ticket != null)
            {
                // A ticket's detail is the single table string named by its InfoCode.
                itemDetail = SingletonMonoBehaviour<TableManager>.Instance.GetString(ticket.InfoCode);
            }
        }

        m_itemDetail.text = itemDetail;
    }

    public void onClose()
    {
        // Called by the close button handler and also after a successful acquisition.
        SingletonMonoBehaviour<ViewControllerManager>.Instance.RemoveViewController(this);
    }
}
