/*
 * Nudges an NGUI widget once at Start, on devices that AppController reports as having an Android
 * notch. It adds m_offset to the local position, shifts the absolute offsets of the bottom and top
 * anchors, and multiplies the scale. Zero anchor offsets and a non-positive scale leave those
 * parts untouched.
 */
using UnityEngine;

public class SyncAndroidNotchPosition : MonoBehaviour
{
    public Vector3 m_offset = Vector3.zero;
    public float m_anchorBottomOffset;
    public float m_anchorTopOffset;
    public float m_scale;

    void Start()
    {
        if (SingletonMonoBehaviour<AppController>.Instance.isAndroidNotch())
        {
            syncPosition();
            syncAnchor();
            syncScale();
        }
    }

    private void syncPosition()
    {
        Vector3 position = transform.localPosition;
        position += m_offset;
        transform.localPosition = position;
    }

    private void syncAnchor()
    {
        bool needResetAndUpdateAnchors = false;
        UIRect uiRect = GetComponent<UIRect>();
        // Only non-zero offsets touch the anchors, so a widget without a UIRect works as long as
        // both offsets are zero.
        if (0f < Mathf.Abs(m_anchorBottomOffset))
        {
            needResetAndUpdateAnchors = true;
            setAnchor(uiRect.bottomAnchor, m_anchorBottomOffset);
        }

        if (0f < Mathf.Abs(m_anchorTopOffset))
        {
            needResetAndUpdateAnchors = true;
            setAnchor(uiRect.topAnchor, m_anchorTopOffset);
        }

        if (needResetAndUpdateAnchors)
        {
            // Anchors are recalculated once, after both edits.
            uiRect.ResetAndUpdateAnchors();
        }
    }

    private void syncScale()
    {
        if (0f < m_scale)
        {
            Vector3 scale = transform.localScale;
            scale*=m_scale;
            transform.localScale = scale;
        }
    }

    private void setAnchor(UIRect.AnchorPoint anchor, float offset)
    {
        // Keeps the anchor's relative point and moves its pixel offset; for example, absolute 20
        // with offset -40 becomes -20.
        var absolute = anchor.absolute + offset;
        anchor.Set(anchor.relative, absolute);
    }
}
