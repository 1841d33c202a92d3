/*
 * Shows a popup with a friend's name and level and lets the player move on to removing that
 * friend. CreateContents takes the friend record and a type string from the intent, fills the
 * labels, and picks one of two button panels. From the panel shown for the "myfriend" type,
 * OnFriendRemovePopupOpenClick opens the remove popup and passes this same friend record.
 * FriendRemovePopupCallBack reads that popup's reply, and if the friend was removed it closes this
 * popup as well. DestroyContents reports under "check_return" whether a removal happened, so the
 * opener can act on it.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Text;

public class UIFriendInfoPopupController : ViewController {

    /// <summary>
    /// Friend record taken from the intent's "friend_data". It stays null until CreateContents
    /// receives one, and while it is null the remove button does nothing.
    /// </summary>
    [SerializeField] private UIFriendsData m_uiFriendsData = null;

    public UILabel m_uiTitle;
    public UILabel m_uiName;
    public UILabel m_uiLevel;

    public GameObject m_friendInfoReject;
    public GameObject m_friendInfo;

    /// <summary>
    /// Only "myfriend" and "recommend" switch panels. Any other value leaves both panels in their
    /// prefab state.
    /// </summary>
    private string m_typeData = string.Empty;

    /// <summary>
    /// Copied into "check_return" by DestroyContents. It is true only after the remove popup has
    /// reported a removal.
    /// </summary>
    private bool m_isCheckIntentReturn = false;
    private bool m_isCheckCreateContents = true;

    private void Start()
    {
        m_uiTitle.text = SingletonMonoBehaviour<TableManager>.Instance.GetString("friend_ui_17");
    }

    /*
     * 친구목록 팝업 - 팝업 Remove
    */ 
    private void FriendRemovePopupCallBack(Dictionary<string, object> dic)
    {
        // A null reply, a missing key or a false value leaves this popup open. Only a true
        // "friend_remove" closes it.
        if (dic != null && dic.ContainsKey("friend_remove")) {
            bool isFriendRemove = (bool)dic["friend_remove"];
            if (isFriendRemove) {
                // Set before removal so the value is already in place when DestroyContents copies
                // it into IntentReturn.
                m_isCheckIntentReturn = true;
                SingletonMonoBehaviour<ViewControllerManager>.Instance.RemoveViewController(this);
            }
        }
    }

    public override void CreateContents()
    {
        if (Intent != null) {
            // Both keys are required. If either one is missing, nothing is filled in and the
            // labels stay as they were.
            if (Intent.ContainsKey("friend_data") && Intent.ContainsKey("type_data")) {
                m_uiFriendsData = (UIFriendsData)Intent["friend_data"];
                m_typeData = (string)Intent["type_data"];

                SetFriendInfoPopup(m_typeData);
                // Clearing Intent keeps a later CreateContents call from filling the popup again
                // from the same data.
                Intent = null;
            }
        }

        if (!m_isCheckCreateContents) {
            m_isCheckCreateContents = true;
            return;
        }
    }

    public override void DestroyContents()
    {
        Dictionary<string, object> dic = new Dictionary<string, object>();
        dic.Add("check_return", m_isCheckIntentReturn);
        IntentReturn = dic;
    }

    private void SetFriendInfoPopup(string typeData)
    {
        // Assumes the record is non-null. It is only called right after CreateContents has
        // assigned it.
        long level = m_uiFriendsData.m_level; 
        string pfName = m_uiFriendsData.m_pfName;

        m_uiName.text = pfName; 
        m_uiLevel.text = level.ToString();

        // For example, "myfriend" shows the reject panel with its remove and close labels, while
        // "recommend" shows the info panel with only a close label.
        if (typeData == "myfriend") {
            m_friendInfoReject.SetActive(true);
            m_friendInfo.SetActive(false);

            // Labels are found by child object name under the active panel.
            UILabel title = Util.GetComponentInChildren<UILabel>(m_friendInfoReject, "Label(Reject)");
            UILabel titleClose = Util.GetComponentInChildren<UILabel>(m_friendInfoReject, "Label(RejectClose)");
            title.text = SingletonMonoBehaviour<TableManager>.Instance.GetString("friend_ui_05");
            titleClose.text = SingletonMonoBehaviour<TableManager>.Instance.GetString("friend_ui_18");

        } else if (typeData == "recommend") {
            m_friendInfoReject.SetActive(false);
            m_friendInfo.SetActive(true);

            UILabel titleClose = Util.GetComponentInChildren<UILabel>(m_friendInfo, "Label(InfoClose)");
            titleClose.text = SingletonMonoBehaviour<TableManager>.Instance.GetString("friend_ui_18");
        }
    }

    #region UIEvent

    public void OnFriendInfoPopupCloseClick()
    {
        // Closing explicitly reports that no friend was removed.
        m_isCheckIntentReturn = false;
        SingletonMonoBehaviour<ViewControllerManager>.Instance.RemoveViewController(this);
    }

    public void OnFriendRemovePopupOpenClick()
    {
        /*
         * 친구목록 팝업 - "Panel(FriendRemovePopup)" 오픈
         */ 
        if (m_uiFriendsData != null) {  
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("friend_data", m_uiFriendsData);
            // False makes the remove popup hide its block object, because that popup passes this
            // value straight to SetActive.
            dic.Add("ischeck_block", false);
            // The callback receives the remove popup's IntentReturn, whose "friend_remove" entry
            // is read in FriendRemovePopupCallBack.
            SingletonMonoBehaviour<ViewControllerManager>.Instance.CreateViewController("Panel(FriendRemovePopup)", dic, new ViewController.OnIntentCallBack(FriendRemovePopupCallBack));
        } 
    }
    #endregion
}
