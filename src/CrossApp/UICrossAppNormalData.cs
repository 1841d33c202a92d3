/*
 * One row of the cross-app list. UICrossAppController fills its public widgets and onLog, and
 * calls initialize with the row's package. onClick then launches that package through
 * CrossAppManager and logs ClickNI when the app was installed, or ClickNG otherwise.
 */
using System;
using UnityEngine;

namespace CrossApp
{
	public class UICrossAppNormalData : MonoBehaviour 
	{
        public Action<Log, string> onLog;
        public UITexture Icon;

		public GameObject download;
		public GameObject installed;
		public GameObject newUpdate;

		public UILabel title;
		private string m_packageName;
		
		public void initialize(string packageName)
        {
            m_packageName = packageName;
        }
		
		public void onClick()
        {
            bool isInstalledApp = false;
            CrossAppManager.instance.StartApp(m_packageName, out isInstalledApp);
            if (onLog != null)
            {
                if (isInstalledApp)
                {
                    onLog(Log.ClickNI, m_packageName);
                }
                else
                {
                    onLog(Log.ClickNG, m_packageName);
                }
            }
		}
	}
}
