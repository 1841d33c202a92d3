/*
 * Fills a player-profile popup with name, level, experience and VIP gauges, next-level rewards and
 * community links. Start writes the texts, gauge fills and link buttons from AppController,
 * TableManager and AppSettings state. CreateContents hides every reward slot first and then lets
 * SetLevelInfo reveal only the slots it fills, so the two must run in that order.
 */
using UnityEngine;
using System.Collections.Generic;

public class UILevelInfoPopupController : ViewController 
{
    public UILabel     m_uiTitle;
    public UILabel     m_uiName;               // 이름.
    public UILabel     m_uiLevel;              // 레벨.
    public UISprite    m_uiUserExp;            // 현재경험치.
    public UILabel     m_uiGaugePercent;       // 레벨퍼센트.
    public UILabel     m_uiVipLevel;           // VIP레벨
    public UISprite    m_uiVipExp;             // 현재Vip경험치.
    public UILabel     m_uiVipGaugePercent;    // vip레벨퍼센트.
    public UILabel     m_uiNext;               // 다음레벨 라벨.
    public UILabel     m_uiClose;              // 닫기 라벨.

    public List<GameObject>   m_levelUpRewardList;
    public GameObject         m_naverCafe;    
    public UILabel            m_uiNaverCafe;

    public GameObject         m_uiGuide;
    public UILabel            m_uiFishingGuide;

    public GameObject    m_uiMoreGameButton;
    public UILabel       m_uiMoreGameLabel;

    public GameObject    m_uiMaxLevelDesc;

    /// <summary>
    /// Starts true, so the first CreateContents builds the content; when it is false, one call is
    /// skipped and the flag goes back to true.
    /// </summary>
    private bool      m_isCheckCreateContents = true;

    void Start()
    {
        m_uiTitle.text   = TableManager.Instance.GetString("lobby_profile_01");
        m_uiName.text    = AppController.Instance.PFName;                                           
        m_uiLevel.text   = AppController.Instance.Level.ToString();                                    
        m_uiNext.text    = TableManager.Instance.GetString("lobby_profile_02"); 
        m_uiClose.text   = TableManager.Instance.GetString("lobby_profile_03");

        // Fraction of the way through the current level, used directly as the sprite fill; a
        // MaxExp of 0 gives a float Infinity or NaN rather than an exception.
        m_uiUserExp.fillAmount = (float)AppController.Instance.Exp / (float)AppController.Instance.MaxExp;                        
        // Truncates to one decimal instead of rounding: a fill of 0.4567 becomes 456.7, floors to
        // 456, then 45.6, followed by the percent text from the string table.
        m_uiGaugePercent.text = (Mathf.Floor(m_uiUserExp.fillAmount * 1000f) / 10f).ToString() + TableManager.Instance.GetString("system_font_percent");

        m_uiVipLevel.text = TableManager.Instance.GetString("lobby_vip_text") + " " + AppController.Instance.VipLevel.ToString();
        m_uiVipExp.fillAmount = (float)AppController.Instance.VipExp / (float)AppController.Instance.VipMaxExp;
        m_uiVipGaugePercent.text = (Mathf.Floor(m_uiVipExp.fillAmount * 1000f) / 10f).ToString() + TableManager.Instance.GetString("system_font_percent");

        ShowUrlLinkButton();
    }

    public override void CreateContents()
    {
        if( m_isCheckCreateContents == false )
        {
            m_isCheckCreateContents = true;
            return;
        }


        SetRewardList();
        SetLevelInfo();
    }

    public override void DestroyContents()
    {
        // Teardown only raises the manager-wide IsCheckDontCreateContents flag; this view releases
        // nothing itself.
        ViewControllerManager.Instance.IsCheckDontCreateContents = true;
    }

    public void OnLevelInfoPopupCloseClick()
    {
        ViewControllerManager.Instance.RemoveViewController(this);
    }
    
    private void SetRewardList()
    {
        for(int i = 0; i < m_levelUpRewardList.Count; ++i )
        {
            m_levelUpRewardList[i].SetActive(false);
        }
    }

    private void ShowUrlLinkButton()
    {
        m_uiMoreGameButton.SetActive(false);
        m_uiGuide.SetActive(true);
        m_uiFishingGuide.text = TableManager.Instance.GetString("lobby_cafe_text_02");

        // The enum name is lowercased before comparing with the name of SupportLanguage.kr, so
        // only the Korean setting shows the cafe button and every other language hides it.
        string language = AppSettings.Instance.Language.ToString().ToLower();
        if( language == SupportLanguage.kr.ToString() )
        {
            m_naverCafe.SetActive(true);
            m_uiNaverCafe.text = TableManager.Instance.GetString("lobby_cafe_text_01");
        }
        else
        {
            m_naverCafe.SetActive(false);
        }
    }

    private void SetLevelInfo()
    {
        m_uiMaxLevelDesc.SetActive(false);

        // The rewards shown are those for reaching the next level, looked up by the current level
        // plus one.
        long userLevel = AppController.Instance.Level + 1;
        if (TableManager.Instance.ExistGameLevel(userLevel))
        {
            TBGameLevel gameLevelData = TableManager.Instance.GetGameLevel(userLevel);
            List<TBGameLevel.LevelUpReward> levelUpRewardList = gameLevelData.LevelUpRewardList;

            // Reward i goes into slot i, so the scene must provide at least as many slot objects
            // as the table lists rewards for that level.
            for(int i = 0; i < levelUpRewardList.Count; ++i )
            {
                string rewardType    = levelUpRewardList[i].RewardType;
                long   rewardItemIdx = levelUpRewardList[i].RewardIdx;
                long   rewardCount   = levelUpRewardList[i].RewardCount;

                UITexture uiTextureIcon = Util.GetComponentInChildren<UITexture>(m_levelUpRewardList[i], "Texture(Icon)");
                UILabel uiLabelValue    = Util.GetComponentInChildren<UILabel>(m_levelUpRewardList[i], "Label(Value)");

                string rewardItemName = string.Empty;

                // Currency reads as the comma-formatted amount plus the currency's localized name
                // when its row exists; other types read as item name, count and a suffix string.
                if( rewardType == Global.ItemType.currency.ToString() )
                {
                    rewardItemName = Util.GetComma(rewardCount);

                    TBCurrency currency = TableManager.Instance.GetCurrency(rewardItemIdx);
                    if( null != currency )
                    {
                        rewardItemName += " " + TableManager.Instance.GetString(currency.NameCode);
                    }
                }
                else
                {
                    rewardItemName = Util.GetItemName(rewardType, rewardItemIdx) + " " + rewardCount.ToString() + TableManager.Instance.GetString("name_item_ui_common_01");
                }
                
                // Icon and text are set even for entries that fail the check below, but such slots
                // stay hidden from SetRewardList.
                uiTextureIcon.mainTexture = ResourceManager.Instance.LoadItemIcon(rewardType, rewardItemIdx);
                uiLabelValue.text = rewardItemName;

                // A slot is revealed only when the type is non-empty and both index and count are
                // positive.
                if( !string.IsNullOrEmpty(rewardType) && rewardItemIdx > 0 && rewardCount > 0 )
                {
                    m_levelUpRewardList[i].SetActive(true);
                }
            }
        }
        else if (AppController.Instance.Level == TableManager.Instance.GetGameLevelMax())
        {
            m_uiMaxLevelDesc.SetActive(true);
        }
    }

    public void OnMoreGameClick()
    {
    }

    public void OnFishingGuideClick()
    {
        // Korean opens the Korean guide page; any other language falls back to the English one.
        string language = AppSettings.Instance.Language.ToString().ToLower();
        if( language == SupportLanguage.kr.ToString() )
        {
            Application.OpenURL(KeyDefine.NET.URL_FISHING_GUIDE_KR);
        }
        else
        {
            Application.OpenURL(KeyDefine.NET.URL_FISHING_GUIDE_EN);
        }
    }

    public void OnNaverCafeClick()
    {
        Application.OpenURL(KeyDefine.NET.URL_NAVER_CAFE_KR);
    }

    public void OnShowVipInfoClick()
    {   
        ViewControllerManager.Instance.CreateViewController("Panel(UIVipInfo)", null, null);
    }
}
