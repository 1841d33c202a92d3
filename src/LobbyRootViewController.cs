/// <summary>
/// The lobby's root view and its parts.
/// </summary>
public class LobbyRootViewController : ViewController
{
    public UILobbyBottomController m_uiLobbyBottomController;
}
