using System;

namespace CrossApp
{
    /// <summary>
    /// The featured app of the cross-app panel.
    /// </summary>
    [Serializable]
    public class MainData
    {
        public string title;
        public string desc;
        public string package;
        public string icon;
        public string iconLocalFileName;
    }
}
