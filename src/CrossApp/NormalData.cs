using System;

namespace CrossApp
{
    /// <summary>
    /// One of the other apps of the cross-app panel.
    /// </summary>
    [Serializable]
    public class NormalData
    {
        public string package;
        public string title;
        public string icon;
        public string iconLocalFileName;
        public bool newUpdate;
        public bool installed;
    }
}
