using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The lobby's bottom bar.
/// </summary>
public class UILobbyBottomController : MonoBehaviour
{
    /// <summary>
    /// Opens a luxury chest (the free open first) and shows what it gave with the luxury keys left.
    /// </summary>
    public void OnTresureBoxClick()
    {
        AppController app = SingletonMonoBehaviour<AppController>.Instance;
        Zenderex.Network.Packet.ChestLuxury(app.UIdx, app.AdmitCode, gameObject, json =>
        {
            if ((long) eServerError.ERR_NONE != (long) json["code"])
            {
                app.DefaultErrorHandler(json);
                return;
            }

            Dictionary<string, object> item = new Dictionary<string, object>();
            item.Add("item_type", json["type"]);
            item.Add("item_idx", json["idx"]);
            item.Add("item_count", json["count"]);
            Dictionary<string, object> result = new Dictionary<string, object>();
            result.Add("items", new List<object> { item });

            Dictionary<string, object> intent = new Dictionary<string, object>();
            intent.Add("result_dic", result);
            // The luxury keys left after the open, as /chest/enter reports them.
            Zenderex.Network.Packet.ChestEnter(app.UIdx, app.AdmitCode, gameObject, keys => intent.Add("key_count", (int) (long) keys["luxury"]));
            SingletonMonoBehaviour<ViewControllerManager>.Instance.CreateViewController("Panel(UITreasureInfoPopup)", intent);
            SingletonMonoBehaviour<ViewControllerManager>.Instance.requestAllGifts(json, SingletonMonoBehaviour<TableManager>.Instance.GetString("bomulbox_ui_text_05", Util.GetItemName((string) json["type"], (long) json["idx"]), json["count"]));
        });
    }
}
