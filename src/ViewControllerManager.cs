using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Opens popups from their views (Resources/UI/&lt;panel&gt;) one above the other, closes them handing
/// IntentReturn back to the opener, and shows message boxes and toasts.
/// </summary>
public class ViewControllerManager : SingletonMonoBehaviour<ViewControllerManager>
{
    private readonly List<KeyValuePair<ViewController, ViewController.OnIntentCallBack>> m_viewControllers = new List<KeyValuePair<ViewController, ViewController.OnIntentCallBack>>();

    /// <summary>
    /// When set, the popup that comes back on top after the next close does not build its contents
    /// again.
    /// </summary>
    public bool IsCheckDontCreateContents { get; set; }

    /// <summary>
    /// Set while an ad plays, so the return from the ad asks nothing.
    /// </summary>
    public bool isDontShowApplicationPauseMessageBox { get; set; }

    public ViewController CreateViewController(string panel, Dictionary<string, object> intent, ViewController.OnIntentCallBack callBack = null)
    {
        GameObject view = Instantiate(Resources.Load<GameObject>("UI/" + panel), transform);
        view.name = panel;
        ViewController viewController = view.GetComponent<ViewController>();
        viewController.Intent = intent;
        m_viewControllers.Add(new KeyValuePair<ViewController, ViewController.OnIntentCallBack>(viewController, callBack));
        viewController.CreateContents();
        return viewController;
    }

    public void RemoveViewController(ViewController viewController)
    {
        int index = m_viewControllers.FindIndex(pair => pair.Key == viewController);
        if (0 > index)
        {
            return;
        }

        ViewController.OnIntentCallBack callBack = m_viewControllers[index].Value;
        m_viewControllers.RemoveAt(index);
        viewController.DestroyContents();
        if (null != callBack)
        {
            callBack(viewController.IntentReturn);
        }
        Destroy(viewController.gameObject);

        if (0 < m_viewControllers.Count && false == IsCheckDontCreateContents)
        {
            m_viewControllers[m_viewControllers.Count - 1].Key.CreateContents();
        }
        IsCheckDontCreateContents = false;
    }

    public UIMessageBoxController ShowMessageBox(string title, string text, GameObject owner, UIMessageBoxController.DelegateOk ok, UIMessageBoxController.DelegateCancel cancel,
        Global.MessageBoxType type = Global.MessageBoxType.message_default, long value1 = 0, long value2 = 0, string panel = "Panel(MessageBox)")
    {
        Dictionary<string, object> intent = new Dictionary<string, object>();
        intent.Add("title", title);
        intent.Add("text", text);
        intent.Add("type", type);
        intent.Add("value1", value1);
        intent.Add("value2", value2);

        UIMessageBoxController messageBox = (UIMessageBoxController) CreateViewController(panel, intent);
        messageBox.setDelegate(ok, cancel);
        return messageBox;
    }

    /// <summary>
    /// A toast shows its message after delay for duration seconds, then calls callBack.
    /// </summary>
    public void ShowToast(string message, Global.ToastType type = Global.ToastType.toast_default, float duration = 1f, float delay = 0f, Delegate0 callBack = null,
        bool isResetCount = true, float deleteTime = 0.5f, bool isAddQueue = true, string subMessage = "")
    {
        StartCoroutine(coToast(message, type, duration, delay, callBack));
    }

    private IEnumerator coToast(string message, Global.ToastType type, float duration, float delay, Delegate0 callBack)
    {
        if (0f < delay)
        {
            yield return new WaitForSeconds(delay);
        }

        GameObject toast = Instantiate(Resources.Load<GameObject>("UI/Panel(Toast)"), transform);
        toast.name = "Panel(Toast)";
        toast.GetComponent<UILabel>().text = message;
        yield return new WaitForSeconds(duration);

        Destroy(toast);
        if (null != callBack)
        {
            callBack();
        }
    }

    /// <summary>
    /// The balances on the screen follow AppController's.
    /// </summary>
    public void UpdateCash()
    {
        AppController app = SingletonMonoBehaviour<AppController>.Instance;
        CDebug.logFormat("Gold {0}, cash {1}, hooks {2}", app.Gold, app.Cash, app.Hook);
    }

    /// <summary>
    /// A reply whose rewards went to the gift box (isGift 1): the gifts are taken into the player's
    /// bag and balances, and the message shows.
    /// </summary>
    public void requestAllGifts(IDictionary json, string message)
    {
        if (json.Contains("isGift") && 1L == System.Convert.ToInt64(json["isGift"]))
        {
            AppController app = SingletonMonoBehaviour<AppController>.Instance;
            new VirtualUserGiftBoxesDAO().receiveAllGifts((int) app.UIdx);
            VirtualDBManager.Instance.saveUpdateDB();

            VirtualUserGameDB game = new VirtualUserGameDAO().readUserGame((int) app.UIdx);
            Dictionary<string, object> balances = new Dictionary<string, object>();
            balances.Add("gold", game.gold);
            balances.Add("cash", game.cash);
            balances.Add("hook", game.hook);
            app.RecvCommonCurrency(balances);
            UpdateCash();
        }

        ShowToast(message);
    }

    /// <summary>
    /// Upgrades the equipped rod one enchant step; callBack gets the result once it is done.
    /// </summary>
    public void openRodUpgrade(ViewController.OnIntentCallBack callBack)
    {
        AppController app = SingletonMonoBehaviour<AppController>.Instance;
        Zenderex.Network.Packet.ItemBag(app.UIdx, app.AdmitCode, gameObject, bag =>
        {
            foreach (IDictionary item in (IList) bag["items"])
            {
                if ("rod" == (string) item["item_type"] && "y" == (string) item["equipped"])
                {
                    Zenderex.Network.Packet.ItemEnchant(app.UIdx, app.AdmitCode, VirtualConfigGame.ENCHANT_TYPE.NORMAL, (long) item["user_item_idx"], "rod", gameObject, json =>
                    {
                        if ((long) eServerError.ERR_NONE != (long) json["code"])
                        {
                            app.DefaultErrorHandler(json);
                            return;
                        }

                        Dictionary<string, object> result = new Dictionary<string, object>();
                        result.Add("enchant", json["enchant"]);
                        callBack(result);
                    });
                    return;
                }
            }
        });
    }

    /// <summary>
    /// The lobby's root view, opened as the lobby scene would hold it.
    /// </summary>
    public LobbyRootViewController GetLobbyViewController()
    {
        LobbyRootViewController lobby = FindObjectOfType<LobbyRootViewController>();
        if (null == lobby)
        {
            lobby = Instantiate(Resources.Load<GameObject>("UI/Panel(LobbyRoot)")).GetComponent<LobbyRootViewController>();
        }
        return lobby;
    }
}
