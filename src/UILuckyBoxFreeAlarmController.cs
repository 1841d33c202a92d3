/*
 * Either button closes this alarm popup; OK then also triggers the lobby bottom bar's treasure-box
 * click if a lobby controller exists.
 */
using UnityEngine;

public class UILuckyBoxFreeAlarmController : ViewController
{
    public void onOk()
    {
        onCancel();

        LobbyRootViewController lobbyViewController = ViewControllerManager.Instance.GetLobbyViewController();
        if (null != lobbyViewController)
        {
            lobbyViewController.m_uiLobbyBottomController.OnTresureBoxClick();
        }
    }

    public void onCancel()
    {
        ViewControllerManager.Instance.RemoveViewController( this );
    }
}
