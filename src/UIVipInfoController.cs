/*
 * Displays a VIP info popup. Start fills in the player's level, experience gauge and percentage,
 * and toggles a language-specific model. CreateContents opens the paged info view at level 0. The
 * prev and next handlers move the page between 0 and 10 and hide the arrow at either end.
 * DestroyContents hands a check_return flag back through IntentReturn.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class UIVipInfoController : ViewController
{
    public UILabel m_uiTitle;
    public UIButton m_uiLeftButton;
    public UIButton m_uiRightButton;

    public UILabel m_uiVipInfo;

    public UILabel m_uiVipLevel;
    public UISprite m_uiVipGauage;
    public UILabel m_uiVipGauagePercent;
    public UILabel m_uiClose;

    public GameObject m_koreaModel;

    private int m_showPageCount;

    private bool m_isCheckIntentReturn;

    private bool m_isCheckCreateContents = true;

    // Use this for initialization
    void Start()
    {
        m_uiClose.text = TableManager.Instance.GetString("ingame_ui_message_03");
        m_uiVipLevel.text = TableManager.Instance.GetString("lobby_vip_text") + " " + AppController.Instance.VipLevel.ToString();
        // Both values are cast to float so the ratio keeps its fraction: 250 of 1000 exp gives a
        // fill of 0.25 and a label of "25.0" plus the percent string.
        m_uiVipGauage.fillAmount = (float)AppController.Instance.VipExp / (float)AppController.Instance.VipMaxExp;
        m_uiVipGauagePercent.text = (m_uiVipGauage.fillAmount * 100).ToString("f1") + TableManager.Instance.GetString("system_font_percent");

        SetModel();
    }

    void SetModel()
    {
        // The language enum's name is lowercased before it is compared with the name of
        // SupportLanguage.kr, and the model shows only on a match.
        string language = AppSettings.Instance.Language.ToString().ToLower();

        if(language == SupportLanguage.kr.ToString())
        {
            m_koreaModel.SetActive(true);
        }
        else
        {
            m_koreaModel.SetActive(false);
        }
    }

    public override void CreateContents()
    {
        // The flag starts true, so the first call shows page 0; a false value skips one refresh
        // and sets the flag back to true.
        if (!m_isCheckCreateContents)
        {
            m_isCheckCreateContents = true;
            return;
        }
        SetVipInfo();
    }

    public override void DestroyContents()
    {
        Dictionary<string, object> dic = new Dictionary<string, object>();
        // The flag is returned to the caller through IntentReturn under the "check_return" key.
        dic.Add("check_return", m_isCheckIntentReturn);
        IntentReturn = dic;
    }

    void SetVipInfo(long vipLevel = 0)
    {
        m_uiTitle.text = TableManager.Instance.GetString("lobby_vip_text") + " " + vipLevel.ToString();
        m_showPageCount = (int)vipLevel;

        // Page 0 hides the left arrow and page 10 hides the right, so OnVipInfoNextClick, which
        // has no upper clamp, depends on the hidden right arrow to stay within 10.
        if (m_showPageCount == 0)
        {
            m_uiLeftButton.gameObject.SetActive(false);
            m_uiRightButton.gameObject.SetActive(true);
        }
        else if(m_showPageCount == 10)
        {
            m_uiLeftButton.gameObject.SetActive(true);
            m_uiRightButton.gameObject.SetActive(false);
        }
        else
        {
            m_uiLeftButton.gameObject.SetActive(true);
            m_uiRightButton.gameObject.SetActive(true);
        }

        m_uiVipInfo.text = string.Empty;
        string message = string.Empty;
        m_uiVipInfo.text = message;
    }

    public void OnVipInfoPrevClick()
    {
        // Clamped at 0 so repeated prev taps stay on the first page.
        m_showPageCount--;
        if (m_showPageCount < 0)
        {
            m_showPageCount = 0;
        }

        SetVipInfo(m_showPageCount);
    }

    public void OnVipInfoNextClick()
    {
        m_showPageCount++;
        SetVipInfo(m_showPageCount);
    }

    public void OnVipInfoCloseClick()
    {
        ViewControllerManager.Instance.RemoveViewController(this);
    }
}
