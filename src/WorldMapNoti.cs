/*
 * Shows or hides this game object based on the world-map notice flags on AppController, turning it
 * on if any of three flags is set.
 */
using UnityEngine;

public class WorldMapNoti : MonoBehaviour
{
	public void check()
	{
		bool bVisible = false;

		if ((AppController.Instance.worldMapNoti & Global.eWorldMapNoti.WeeklyFish) == Global.eWorldMapNoti.WeeklyFish) {
			bVisible = true;
		} else if ((AppController.Instance.worldMapNoti & Global.eWorldMapNoti.OpenEventMap) == Global.eWorldMapNoti.OpenEventMap) {
			bVisible = true;
		} else if ((AppController.Instance.worldMapNoti & Global.eWorldMapNoti.OpenMapByLevelUp) == Global.eWorldMapNoti.OpenMapByLevelUp) {
			bVisible = true;
		}

		// If only other flags are set, the object is hidden.
		gameObject.SetActive (bVisible);
	}
};
