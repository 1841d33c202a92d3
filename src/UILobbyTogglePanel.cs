/*
 * Slides a panel in or out with a position tween and shows whichever of the show or hide buttons
 * applies. The flag starts true so that Awake's hide passes the guard and plays the tween in
 * reverse; repeated requests for the current state do nothing.
 */
using UnityEngine;

public class UILobbyTogglePanel : MonoBehaviour
{
    [SerializeField]
    private TweenPosition m_tweenPosition;
    [SerializeField]
    private GameObject m_showButton;
    [SerializeField]
    private GameObject m_hideButton;

    private bool m_isShow = true;

    void Awake()
    {
        setToggle(false);
    }

    public void onShow()
    {
        setToggle(true);
    }

    public void onHide()
    {
        setToggle(false);
    }

    private void setToggle(bool isShow)
    {
        if (m_isShow == isShow)
        {
            return;
        }
        m_isShow = isShow;

        m_showButton.SetActive(false);
        m_hideButton.SetActive(false);

        if (isShow)
        {
            m_hideButton.SetActive(true);

            m_tweenPosition.PlayForward();
        }
        else
        {
            m_showButton.SetActive(true);

            m_tweenPosition.PlayReverse();
        }
    }
}
