/*
 * Passes its parameterless onEnd call on to the assigned UIAdsFreeGift.
 */
using UnityEngine;
public class UIAdsFreeGiftButton : MonoBehaviour
{
    [SerializeField] private UIAdsFreeGift m_adsFreeGift;

    public void onEnd()
    {
        m_adsFreeGift.onEnd();
    }
}
