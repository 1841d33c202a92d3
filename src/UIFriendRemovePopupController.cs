/*
 * Confirmation popup for removing a friend. CreateContents reads the friend record and a
 * block-visibility flag from the intent and shows the friend's name with a table message. OK sends
 * a reject request with the player's credentials and the friend's index. When the server answers
 * without error, a flag is set, a toast is shown and the popup closes. Any other answer goes to
 * the default error handler and the popup stays open. DestroyContents returns the flag as
 * "friend_remove" to whoever opened the popup.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UIFriendRemovePopupController : ViewController 
{
    [SerializeField] private UIFriendsData m_uiFriendsData = null;

    public UILabel m_uiTitle;
    public UILabel m_uiName;
    public UILabel m_uiMessage;
    public UILabel m_uiOk;
    public UILabel m_uiCancel;
    public GameObject m_uiBlock;

    /// <summary>
    /// Becomes true only when the server answers the reject request with ERR_NONE.
    /// </summary>
    private bool m_isCheckFriendRemove = false;
    private bool m_isCheckCreateContents = true;
    
    private void Start()
    {
        m_uiTitle.text = SingletonMonoBehaviour<TableManager>.Instance.GetString("friend_ui_05");
        m_uiOk.text  = SingletonMonoBehaviour<TableManager>.Instance.GetString("ingame_ui_message_03");
        m_uiCancel.text = SingletonMonoBehaviour<TableManager>.Instance.GetString("ingame_ui_message_04");
    }

    public override void CreateContents()
    {
        if (Intent != null) {
            if (Intent.ContainsKey("friend_data")) {
                // Read whenever "friend_data" is present, so callers must always send
                // "ischeck_block" along with it.
                m_uiBlock.SetActive((bool)Intent["ischeck_block"]);

                m_uiFriendsData = (UIFriendsData)Intent["friend_data"];
                SetFriendRemovePopup();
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
        dic.Add("friend_remove", m_isCheckFriendRemove);
        IntentReturn = dic;
    }

    private void SetFriendRemovePopup()
    {
        // Relies on CreateContents having set the record first.
        string pfName = m_uiFriendsData.m_pfName;

        m_uiName.text = pfName; 
        m_uiMessage.text = SingletonMonoBehaviour<TableManager>.Instance.GetString("friend_ui_19");
    }

    #region UIEvent

    public void OnFriendRemovePopupCloseClick()
    {
        // Cancelling reports that no friend was removed.
        m_isCheckFriendRemove = false;
        SingletonMonoBehaviour<ViewControllerManager>.Instance.RemoveViewController(this);
    }

    public void OnFriendRemoveOkClick()
    {
        /*
         * 친구 팝업 - 친구 거절 API 
         */ 
        if (m_uiFriendsData != null) {
            // The request carries the user index and admit code from AppController plus the
            // friend's index. Its reply arrives in FriendRejectCallBack.
            long uidx = SingletonMonoBehaviour<AppController>.Instance.UIdx;
            string admitCode = SingletonMonoBehaviour<AppController>.Instance.AdmitCode;
            long friendIdx = m_uiFriendsData.m_friendIdx;

            Zenderex.Network.Packet.FriendReject(uidx, admitCode, friendIdx, gameObject, new GameServer.OnRecvCallBack(this.FriendRejectCallBack));
        }
    }

    #endregion

    #region packet

    private void FriendRejectCallBack(IDictionary json)
    {
        long code = (long)json["code"];
        if ((long) eServerError.ERR_NONE == code) {

            // Set before RemoveViewController so that DestroyContents hands back true.
            m_isCheckFriendRemove = true; 

            string message = SingletonMonoBehaviour<TableManager>.Instance.GetString("friend_ui_20");
            SingletonMonoBehaviour<ViewControllerManager>.Instance.ShowToast(message, Global.ToastType.toast_default, 1f);

            SingletonMonoBehaviour<ViewControllerManager>.Instance.RemoveViewController(this);
        } else {
            // On failure the flag keeps its value and the popup stays open, so the player can
            // retry or cancel.
            SingletonMonoBehaviour<AppController>.Instance.DefaultErrorHandler(json);
        }
    }

    #endregion
}
