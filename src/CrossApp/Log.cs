/*
 * Lists five cross-app log event kinds: one request and four click kinds.
 */
using UnityEngine;

namespace CrossApp
{
    public enum Log
    {
        Request,
        ClickMI,
        ClickMG,
        ClickNI,
        ClickNG
    }
}
