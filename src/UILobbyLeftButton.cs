/*
 * Lets derived buttons re-run the shared row layout through a serialized reference.
 */
using UnityEngine;

public class UILobbyLeftButton : MonoBehaviour
{
    [SerializeField]
    private UILobbyLeftButtons m_lobbyLeftButtons;

    protected void sortHorizontalObjects()
    {
        m_lobbyLeftButtons.sortHorizontalObjects();
    }
}
