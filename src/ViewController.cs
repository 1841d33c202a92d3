using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Base of the popups that ViewControllerManager opens: Intent is what the opener hands in,
/// IntentReturn what reaches the opener's callback when the popup closes.
/// </summary>
public class ViewController : MonoBehaviour
{
    public delegate void OnIntentCallBack(Dictionary<string, object> intentReturn);

    public Dictionary<string, object> Intent { get; set; }

    public Dictionary<string, object> IntentReturn { get; set; }

    public virtual void CreateContents()
    {
    }

    public virtual void DestroyContents()
    {
    }
}
