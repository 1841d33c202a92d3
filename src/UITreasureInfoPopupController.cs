/*
 * Runs a treasure-box reward popup in three phases: a closed box with pulsing "touch to open" text
 * and a glowing box, an opening burst after the touch, and a reveal of the rewarded items before
 * the popup closes itself. CreateContents reads the reward list and key count from Intent into
 * fields, then resets the view to the closed state. onTouchToOpen starts coOpenState, which after
 * 0.3 s picks the single-item or many-item reveal. Each reveal schedules coClose, which stops the
 * coroutines and removes the controller. The endless pulse and glow loops end only through
 * StopCoroutine or StopAllCoroutines.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UITreasureInfoPopupController : ViewController
{
    public UILabel m_uiBonus;
    public List<GameObject> m_treasureRepeatItemList;

    [SerializeField] private GameObject m_touchToOpen;
    [SerializeField] private UILabel m_touchToOpenText;
    [SerializeField] private GameObject m_manyItems;
    [SerializeField] private GameObject m_singleItem;
    [SerializeField] private UISprite m_treasureBox;
    [SerializeField] private UILabel m_keyCount;
    [SerializeField] private UITexture m_singleItemIcon;
    [SerializeField] private UILabel m_singleItemText;
    [SerializeField] private Animator m_animator;
    [SerializeField] private UITexture m_treasureBoxGlow;
    [SerializeField] private GameObject m_exploreParticle;
    [SerializeField] private GameObject m_smallParticle;

    /// <summary>
    /// Reward entries copied from the Intent's "items" list; the reveal methods read "item_idx" and
    /// "item_count" from each as long and "item_type" as string.
    /// </summary>
    private List<IDictionary> m_resultItemDic = new List<IDictionary>();
    /// <summary>
    /// When false, the next CreateContents call sets it back to true and skips resetting the
    /// closed-box view for that call.
    /// </summary>
    private bool m_isCheckCreateContents = true;

    /// <summary>
    /// Handle of the glow loop, kept so stopTreasureBoxGlow can end that loop without also stopping
    /// the text pulse.
    /// </summary>
    private Coroutine m_coTreasureBoxGlow = null;

    void Start()
    {
        m_uiBonus.text = TableManager.Instance.GetString("event_text_02");
    }

    public override void CreateContents()
    {
        // Intent is cleared after reading, so a later CreateContents keeps the stored rewards
        // instead of reading the same data again.
        if(Intent != null) 
        {
            if (Intent.ContainsKey("result_dic")) 
            {
                IDictionary resultDic = (IDictionary)Intent["result_dic"];
                SetTreasureRepeatItemDic(resultDic);
            }

            if (Intent.ContainsKey("key_count"))
            {
                setKeyCount((int)Intent["key_count"]);
            }

            Intent = null;
        }

        if (!m_isCheckCreateContents)
        {
            m_isCheckCreateContents = true;
            return;
        }

        setTouchState();
    }

    public override void DestroyContents()
    {
        StopAllCoroutines();
        ViewControllerManager.Instance.IsCheckDontCreateContents = true;
    }

    void SetTreasureRepeatItemDic(IDictionary dic)
    {
        IList itemList = (IList)dic["items"];

        // The list is cleared before copying so rewards from an earlier opening never mix in; an
        // empty "items" list leaves nothing to reveal.
        m_resultItemDic.Clear();

        if(itemList.Count > 0)
        {
            for (int i = 0; i < itemList.Count; i++)
            {
                IDictionary item = (IDictionary)itemList[i];
                m_resultItemDic.Add(item);
            }
        }
    }
    
    /// <summary>
    /// Hides every slot so that only the ones scheduled by showManyItems reappear.
    /// </summary>
    void SetDefaultItem()
    {
        if (m_treasureRepeatItemList.Count > 0)
        {
            for (int i = 0; i < m_treasureRepeatItemList.Count; i++)
            {
                m_treasureRepeatItemList[i].SetActive(false);
            }
        }
    }

    void SetTreasureRepeatItemList()
    {
        int itemCount = m_resultItemDic.Count;

        // With zero entries nothing is revealed and no coClose starts, so the popup stays on the
        // opened box.
        if (itemCount > 0)
        {
            if (itemCount == 1)
            {
                showSingleItems();
                return;
            }

            showManyItems();
        }
    }

    void showManyItems()
    {
        m_manyItems.SetActive(true);

        // Entry i fills slot i of m_treasureRepeatItemList, so there must be at least as many
        // slots as reward entries.
        for (int i = 0; i < m_resultItemDic.Count; i++)
        {
            IDictionary treasureItem = m_resultItemDic[i];

            long itemIdx = (long)treasureItem["item_idx"];
            string itemType = (string)treasureItem["item_type"];
            long itemCount = (long)treasureItem["item_count"];

            GameObject itemObject = m_treasureRepeatItemList[i];

            UITexture itemIcon = Util.GetComponentInChildren<UITexture>(itemObject, "Texture(Icon)");
            UILabel itemCountLabel = Util.GetComponentInChildren<UILabel>(itemObject, "Label(ItemCount)");

            itemIcon.mainTexture = ResourceManager.Instance.LoadItemIcon(itemType, itemIdx);
            itemCountLabel.text = "x " + Util.GetComma(itemCount);
        }

        float delay = 0.0f;

        for (int i = 0; i < m_resultItemDic.Count; i++)
        {
            GameObject itemObject = m_treasureRepeatItemList[i];

            // The delay grows by 0.1 s per item, so with three items the slots pop in at 0.1, 0.2
            // and 0.3 s.
            delay += 0.1f;
            StartCoroutine(coContinuousEffect(delay, itemObject));
        }

        // Closing waits for the last slot plus 2 s: three items give 3 × 0.1 + 2 = 2.3 s.
        float closeDelay = m_resultItemDic.Count * 0.1f;
        closeDelay += 2.0f;
        StartCoroutine(coClose(closeDelay));
    }

    void showSingleItems()
    {
        m_singleItem.SetActive(true);

        IDictionary treasureItem = m_resultItemDic[0];

        long itemIdx = (long)treasureItem["item_idx"];
        string itemType = (string)treasureItem["item_type"];
        long itemCount = (long)treasureItem["item_count"];

        m_singleItemIcon.mainTexture = ResourceManager.Instance.LoadItemIcon(itemType, itemIdx);

        string itemName = Util.GetItemName(itemType, itemIdx);

        m_singleItemText.text = TableManager.Instance.GetString("bomulbox_ui_text_05", itemName, itemCount);

        SoundManager.Instance.PlayOneShot("item_get");
        m_animator.Play("TreasureInfoPopupSingle");

        // The single-item reveal closes 2 s after the TreasureInfoPopupSingle clip's length has
        // passed.
        float closeDelay = Util.getAnimationLength(m_animator, "TreasureInfoPopupSingle");
        closeDelay += 2.0f;
        StartCoroutine(coClose(closeDelay));
    }

    IEnumerator coContinuousEffect(float waitTime, GameObject itemObject)
    {
        yield return new WaitForSeconds(waitTime);

        itemObject.SetActive(true);

        // The slot starts at 7% size and bounces up to full size over 0.7 s.
        itemObject.transform.localScale = Vector3.one * 0.07f;

        Hashtable ht = new Hashtable();
        ht.Add("scale", Vector3.one);
        ht.Add("time", 0.7f);
        ht.Add("easetype", iTween.EaseType.easeOutBounce);
        ht.Add("looptype", iTween.LoopType.none);

        iTween.ScaleTo(itemObject, ht);

        SoundManager.Instance.PlayOneShot("item_get");
    }

    void setKeyCount(int keyCount)
    {
        m_keyCount.text = string.Format("x {0}", keyCount);
    }

    void setTouchState()
    {
        // Restores the closed-box look: item slots hidden, both reveal panels and both particles
        // off, and the closed sprite set.
        m_animator.Play("TreasureInfoPopupIdle");

        SetDefaultItem();
        m_touchToOpen.SetActive(true);
        m_manyItems.SetActive(false);
        m_singleItem.SetActive(false);
        m_exploreParticle.SetActive(false);
        m_smallParticle.SetActive(false);
        m_treasureBox.spriteName = "icon_treasurebox_04";

        StartCoroutine(coTouchToOpenAnimation());
        m_coTreasureBoxGlow = StartCoroutine(coTreasureBoxGlow());
    }

    IEnumerator coTouchToOpenAnimation()
    {
        float maxScale = 0.1f;
        float animationDelta = maxScale;
        float time = 0.0f;

        while(true)
        {
            // Time advances 0.1 per second and PingPong bounces it between 0 and 0.1, so the text
            // scale swings between 1.0 and 1.1, taking about 1 s each way.
            time += animationDelta * Time.smoothDeltaTime;
            float scale = 1.0f + Mathf.PingPong(time, maxScale);
            m_touchToOpenText.transform.localScale = new Vector3(scale, scale, scale);

            yield return null;
        }
    }

    void setOpenState()
    {
        m_touchToOpen.SetActive(false);
        StartCoroutine(coOpenState());
    }

    public void onTouchToOpen()
    {
        setOpenState();
    }

    void stopTreasureBoxGlow()
    {
        m_treasureBoxGlow.gameObject.SetActive(false);

        if (m_coTreasureBoxGlow != null)
        {
            StopCoroutine(m_coTreasureBoxGlow);
            m_coTreasureBoxGlow = null;
        }
    }

    IEnumerator coTreasureBoxGlow()
    {
        m_treasureBoxGlow.gameObject.SetActive(true);

        Color color = m_treasureBoxGlow.color;
        // The peak alpha comes from the texture's current color in 0–255 units, and time advances
        // by that peak per second, so each fade takes about 1 s whatever the peak; alpha 0.8 gives
        // 204, and dividing by 255 keeps alpha between 0 and 0.8.
        float maxAlpha = color.a * 255.0f;

        float animationDelta = maxAlpha;
        float time = 0.0f;

        while (true)
        {
            time += animationDelta * Time.smoothDeltaTime;
            color.a = Mathf.PingPong(time, maxAlpha) / 255.0f;
            m_treasureBoxGlow.color = color;

            yield return null;
        }
    }

    IEnumerator coOpenState()
    {
        // The glow is stopped and hidden first so the opened box does not keep pulsing.
        stopTreasureBoxGlow();

        m_exploreParticle.gameObject.SetActive(true);
        m_smallParticle.gameObject.SetActive(true);
        m_treasureBox.spriteName = "icon_treasurebox_05";

        // The 0.3 s pause lets the burst play before the items appear.
        yield return new WaitForSeconds(0.3f);

        SetTreasureRepeatItemList();
    }

    IEnumerator coClose(float delay)
    {
        yield return new WaitForSeconds(delay);
        // DestroyContents runs before removal so the looping coroutines stop and the manager flag
        // is set.
        DestroyContents();
        ViewControllerManager.Instance.RemoveViewController(this);
    }
}
