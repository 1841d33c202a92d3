// Stand-in for Unity's inspector attributes (the Unity engine can't be had here).
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }
}
