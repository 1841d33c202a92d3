/*
 * Shows one package entry: initialize reads the table row to set the icon sprite and localized
 * title, starts a countdown when an end tick is given, and turns on a UV-animated mask when the
 * row names one. Clicking opens the purchase panel with the index in the intent dictionary.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIPackageButton : MonoBehaviour
{
    [SerializeField] UISprite m_icon;
    [SerializeField] UILabel m_title;
    [SerializeField] UILabel m_remainTime;
    [SerializeField] UIUVAnimation m_uvAnimation;

    long m_packageIdx;
    public long packageIdx
    {
        get { return m_packageIdx; }
    }

    public void initialize(long packageIdx, long remainTimeTick)
    {
        var tbPackage = SingletonMonoBehaviour<TableManager>.Instance.getPackage(packageIdx);
        if (null == tbPackage)
            return;

        m_packageIdx = packageIdx;
        m_icon.spriteName = tbPackage.spriteName;
        m_title.text = SingletonMonoBehaviour<TableManager>.Instance.GetString(tbPackage.nameCode);
        setRemainTime(remainTimeTick);
        setUvAnimation(tbPackage.maskSpriteName);
    }

    void setRemainTime(long remainTimeTick)
    {
        if (0 >= remainTimeTick)
        {
            m_remainTime.gameObject.SetActive(false);
            return;
        }

        m_remainTime.gameObject.SetActive(true);

        // A coroutine cannot be started on an inactive object, so on a hidden button the label is
        // shown but no countdown runs.
        if (!this.gameObject.activeInHierarchy)
            return;

        var dt = new System.DateTime(remainTimeTick);

        // When the countdown ends, the whole button hides itself and stops its coroutines.
        StartCoroutine(Util.coRemainTimeCheck(dt.ToString(), m_remainTime, 60, (bool isEnd) =>
        {
            if (isEnd)
            {
                StopAllCoroutines();
                gameObject.SetActive(false);
            }
            return;
        }, null));
    }

    void setUvAnimation(string maskSpriteName)
    {
        if (string.IsNullOrEmpty(maskSpriteName))
        {
            m_uvAnimation.gameObject.SetActive(false);
            return;
        }

        m_uvAnimation.gameObject.SetActive(true);
        m_uvAnimation.setMaskTexture(maskSpriteName);
        m_uvAnimation.startAnimation();
    }

    void refreshUvAnimation()
    {
        if (m_uvAnimation.gameObject.activeSelf)
            m_uvAnimation.startAnimation();
    }

    /// <summary>
    /// Restarts the mask animation on each re-enable, only if setUvAnimation left it active.
    /// </summary>
    void OnEnable()
    {
        refreshUvAnimation();
    }

    public void onClick()
    {
        var intent = new System.Collections.Generic.Dictionary<string, object>();
        // Boxed as long; UIPurchasePackageController unboxes it with a (long) cast, so the stored
        // type must stay long.
        intent.Add("packageIdx", m_packageIdx);
        SingletonMonoBehaviour<ViewControllerManager>.Instance.CreateViewController("Panel(PurchasePackage)", intent);
    }
}
