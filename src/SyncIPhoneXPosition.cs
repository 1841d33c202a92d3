/*
 * Holds two anchor offsets, a scale and a vector offset, with no behaviour.
 */
using UnityEngine;

public class SyncIPhoneXPosition : MonoBehaviour
{   
    public float m_anchorBottomOffset = 0;
    public float m_anchorTopOffset = 0;
    public float m_scale = 0;
    public Vector3 m_offset = Vector3.zero;
}
