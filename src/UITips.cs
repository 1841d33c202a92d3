/*
 * Click handler that opens the tips address from AppSettings through Application.OpenURL.
 */
using UnityEngine;

public class UITips : MonoBehaviour
{
    public void onClick()
    {
        Application.OpenURL(AppSettings.Instance.tipsUrl);
    }
}
