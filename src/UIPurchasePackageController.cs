/*
 * Purchase panel for one package, built from the intent's packageIdx: title with bought/max
 * counts, the list of contained items, store price, countdown and an icon prefab. Pressing
 * purchase first asks the server whether the inventory has room for the package's items; depending
 * on the reply it starts the store purchase, offers the bag-extension screen, or reports the
 * error. A successful purchase requests gifts, marks the package bought in the player's data and
 * closes the panel.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIPurchasePackageController : ViewController
{
    [SerializeField] GameObject m_scrollItemPrefab;
    [SerializeField] UIPanel m_scrollViewPanel;
    [SerializeField] UIGrid m_scrollViewGrid;
    [SerializeField] UILabel m_price;
    [SerializeField] UILabel m_title;
    [SerializeField] GameObject m_block;
    [SerializeField] UILabel m_remainTime;
    [SerializeField] UIButton m_purchase;
    [SerializeField] UILabel m_itemCount;
    [SerializeField] GameObject m_itemIcon;

    long m_storeIdx;
    string m_productIdx;
    long m_packageIdx;

    public override void CreateContents()
    {
        if (null != Intent && Intent.ContainsKey("packageIdx"))
        {
            // The unboxing cast needs a boxed long; a boxed int here would throw
            // InvalidCastException.
            m_packageIdx = (long)Intent["packageIdx"];

            TBPackage tbPackage = SingletonMonoBehaviour<TableManager>.Instance.getPackage(m_packageIdx);
            if (null != tbPackage)
            {
                setTitle(tbPackage);
                setScrollItems(this.m_packageIdx);
                setPrice(tbPackage);
                setRemainTime(m_packageIdx);
                setIcon(tbPackage.iconPrefab);
            }
        }
    }

    void setTitle(TBPackage tbPackage)
    {
        var playerPackage = SingletonMonoBehaviour<AppController>.Instance.package.getPackage(tbPackage.packageIdx);
        var title = SingletonMonoBehaviour<TableManager>.Instance.GetString(tbPackage.nameCode);
        // Counts appear only when more than one buy is allowed; e.g. buyCount 1 and maxBuyCount 3
        // gives the title followed by "(1/3)" inside an NGUI colour tag.
        if ((null == playerPackage) || (1 >= tbPackage.maxBuyCount))
            m_title.text = title;
        else
            m_title.text = string.Format("{0}[FFEE0D]({1}/{2})[-]", title, playerPackage.buyCount, tbPackage.maxBuyCount);
    }

    void setPrice(TBPackage tbPackage)
    {
        m_storeIdx = tbPackage.storeIdx;
        TBStore tbStore = SingletonMonoBehaviour<TableManager>.Instance.GetStore(tbPackage.storeIdx);
        if (null == tbStore)
            return;

        m_productIdx = tbStore.GoogleProductId;
        m_price.text = SingletonMonoBehaviour<PurchaseManager>.Instance.GetPrice(m_storeIdx);
    }

    void setScrollItems(long packageIdx)
    {
        // Old children are removed first so a rebuilt panel does not repeat items; each table row
        // then adds one child, the grid is laid out and the scroll view reset.
        Util.DestroyChildAll(m_scrollViewGrid.gameObject.transform);

        List<TBPackageItem> itemList = SingletonMonoBehaviour<TableManager>.Instance.GetPackageItemList(packageIdx);
        if (null == itemList)
            return;

        foreach (var item in itemList)
        {
            GameObject copy_object = NGUITools.AddChild(m_scrollViewGrid.gameObject, m_scrollItemPrefab);

            var scrollItem = copy_object.GetComponent<UIPurchasePackageScrollItem>();

            scrollItem.setData(item.ItemIdx, item.ItemType, item.ItemCount);
        }

        m_scrollViewGrid.Reposition();

        m_scrollViewPanel.GetComponent<UIScrollView>().ResetPosition();

        // Shows the number of table rows, not the sum of their item counts.
        setCount(itemList.Count);
    }

    /// <summary>
    /// Finds the items through the store row's PackageIdx, not m_packageIdx; a missing store row, a
    /// non-positive package link or an empty item list returns without buying.
    /// </summary>
    void checkEnoughInventoryFreeSpace()
    {
        TBStore tbStore = SingletonMonoBehaviour<TableManager>.Instance.GetStore(this.m_storeIdx);
        if (null == tbStore)
            return;

        if (0 >= tbStore.PackageIdx)
            return;

        List<TBPackageItem> packageItemList = SingletonMonoBehaviour<TableManager>.Instance.GetPackageItemList(tbStore.PackageIdx);

        if (null == packageItemList || 0 == packageItemList.Count)
            return;

        CS_EnoughInventoryFreeSpaceItems data = new CS_EnoughInventoryFreeSpaceItems();

        foreach (var item in packageItemList)
        {
            var addItem = new CS_EnoughInventoryFreeSpaceItems.Item();
            addItem.itemType = item.ItemType;
            addItem.itemIdx = item.ItemIdx;
            data.items.Add(addItem);
        }

        long uid = SingletonMonoBehaviour<AppController>.Instance.UIdx;
        string admitCode = SingletonMonoBehaviour<AppController>.Instance.AdmitCode;

        // Reply code 1000 raises m_block and starts the store purchase, 2041 opens the bag-extend
        // prompt, and any other code runs the default error handler and then the failure path of
        // CashBuyProductCallBack.
        Zenderex.Network.Packet.EnoughInventoryFreeSpace(uid, admitCode, data, this.gameObject,
            (json) =>
            {
                long json_code = (long)json["code"];

                if (json_code == 1000L)
                {
                    m_block.SetActive(true);
                    SingletonMonoBehaviour<PurchaseManager>.Instance.BuyProduct(m_storeIdx, CashBuyProductCallBack);
                }
                else if (json_code == 2041L)
                {
                    GoBagSizeExtend();
                }
                else
                {
                    SingletonMonoBehaviour<AppController>.Instance.DefaultErrorHandler(json);
                    // Called with false so the block and the pause-ads flag are reset even though
                    // no purchase started.
                    CashBuyProductCallBack(false, 0L);
                }
            });
    }

    private void GoBagSizeExtend()
    {
        string text = SingletonMonoBehaviour<TableManager>.Instance.GetString("ingame_ui_ready_05"); // 확장
        string subText = SingletonMonoBehaviour<TableManager>.Instance.GetString("store_button_01_popup_06"); // 가방이 꽉 차있습니다.내 가방을 확장하시겠습니까 ?

        UIMessageBoxController.DelegateOk delegateOk = () =>
        {
            SingletonMonoBehaviour<ViewControllerManager>.Instance.IsCheckDontCreateContents = true;
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("message_check_extend", true);
            SingletonMonoBehaviour<ViewControllerManager>.Instance.CreateViewController("Panel(UIMyBag)", dic);
        };
        // Cancel does nothing, leaving this purchase panel open.
        UIMessageBoxController.DelegateCancel delegateCancel = () =>
        {

        };
        SingletonMonoBehaviour<ViewControllerManager>.Instance.ShowMessageBox(text, subText, gameObject, delegateOk, delegateCancel);
    }

    void setCount(int count)
    {
        m_itemCount.text = SingletonMonoBehaviour<TableManager>.Instance.GetString("package_item_count", count);
    }

    void setIcon(string iconPrefab)
    {
        // iconPrefab names a prefab under Resources/UI/Package; it is placed under m_itemIcon at
        // its origin with unit scale.
        var path = "UI/Package/" + iconPrefab;
        var prefab = Resources.Load<GameObject>(path);
        var instance = GameObject.Instantiate<GameObject>(prefab);
        instance.transform.parent = m_itemIcon.transform;
        instance.transform.localPosition = Vector3.zero;
        instance.transform.localScale = Vector3.one;

        setUvAnimation(instance);
    }

    void setUvAnimation(GameObject icon)
    {
        var uvAnimation = icon.GetComponentInChildren<UIUVAnimation>();
        if(null != uvAnimation)
            uvAnimation.startAnimation();
    }
    
    public void onPurchase()
    {
        checkEnoughInventoryFreeSpace();        
    }

    public void onClose()
    {
        SingletonMonoBehaviour<ViewControllerManager>.Instance.RemoveViewController(this);
    }

    /// <summary>
    /// Runs for both outcomes; the block and pause-ads flag are reset first so a failed purchase
    /// leaves the panel usable. The storeIdx argument is not read; the success path records the buy
    /// locally before closing.
    /// </summary>
    void CashBuyProductCallBack(bool success, long storeIdx)
    {
        m_block.SetActive(false);
        SingletonMonoBehaviour<AdManager>.Instance.tempHidePauseAds = false;

        //성공
        if (success)
        {
            Dictionary<string, object> messageBoxParams = new Dictionary<string, object>();
            messageBoxParams.Add("isGift", 1L);

            var buyText = SingletonMonoBehaviour<TableManager>.Instance.GetString("common_ui_buy_01");

            SingletonMonoBehaviour<ViewControllerManager>.Instance.requestAllGifts(
                messageBoxParams,
                buyText
            );

            SingletonMonoBehaviour<AppController>.Instance.package.setPurchase(m_packageIdx);

            onClose();
        }
    }

    /// <summary>
    /// Unlike the button, only exactly 0 hides the label here; when the countdown ends the purchase
    /// button is disabled instead of the panel being hidden.
    /// </summary>
    void setRemainTime(long packageIdx)
    {
        var package = SingletonMonoBehaviour<AppController>.Instance.package.getPackage(packageIdx);
        if (null == package)
        {
            m_remainTime.gameObject.SetActive(false);
            return;
        }

        if (0 == package.endCoolTimeTick)
        {
            m_remainTime.gameObject.SetActive(false);
            return;
        }

        var dt = new System.DateTime(package.endCoolTimeTick);

        StartCoroutine(Util.coRemainTimeCheck(dt.ToString(), m_remainTime, 60, (bool isEnd) =>
        {
            if (isEnd)
            {
                m_remainTime.gameObject.SetActive(false);
                m_purchase.isEnabled = false;
            }
            return;
        }, null));
    }
}
