/*
 * Fills a message box from its Intent values (title, text, type and, for a cash box, value1), then
 * waits for OK or cancel. setDelegate stores the two callbacks and shows the cancel button only
 * when a cancel callback is given. CreateContents always hides the ads button, so setActiveAds has
 * an effect only when called after it. Each click first removes the box through
 * ViewControllerManager and then runs its stored callback, if there is one.
 */
using UnityEngine;

/// <summary>
/// A message with OK and cancel: the title, the text, and for a cash message the amount with an ad
/// button when asked for.
/// </summary>
public class UIMessageBoxController : ViewController
{
    public delegate void DelegateOk();

    public delegate void DelegateCancel();

    [SerializeField]
    private UILabel m_title;

    [SerializeField]
    private UILabel m_text;

    [SerializeField]
    private UILabel m_value;

    [SerializeField]
    private GameObject m_cancelButton;

    [SerializeField]
    private GameObject m_adsButton;

    private DelegateOk m_ok;
    private DelegateCancel m_cancel;

    public override void CreateContents()
    {
        m_title.text = (string) Intent["title"];
        m_text.text = (string) Intent["text"];
        // Intent["type"] must hold a Global.MessageBoxType. Only message_cash shows the value
        // label; every other type hides it.
        bool isCash = Global.MessageBoxType.message_cash == (Global.MessageBoxType) Intent["type"];
        m_value.gameObject.SetActive(isCash);
        // For a cash box, value1 must be a boxed long or the cast throws. Other types leave the
        // label text empty.
        m_value.text = isCash ? Util.GetComma((long) Intent["value1"]) : string.Empty;
        m_adsButton.SetActive(false);
    }

    public void setDelegate(DelegateOk ok, DelegateCancel cancel)
    {
        m_ok = ok;
        m_cancel = cancel;
        // Passing a null cancel callback hides the cancel button, which leaves OK as the only
        // choice.
        m_cancelButton.SetActive(null != cancel);
    }

    public void setActiveAds(bool isActive)
    {
        m_adsButton.SetActive(isActive);
    }

    public void onOkClick()
    {
        // The box is removed before the callback runs, so it is already closed even if the
        // callback throws.
        SingletonMonoBehaviour<ViewControllerManager>.Instance.RemoveViewController(this);
        if (null != m_ok)
        {
            m_ok();
        }
    }

    public void onCancelClick()
    {
        SingletonMonoBehaviour<ViewControllerManager>.Instance.RemoveViewController(this);
        if (null != m_cancel)
        {
            m_cancel();
        }
    }
}
