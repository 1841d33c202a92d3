/*
 * Spawns the number of FirebaseDatabaseTestWorker child objects requested in a UI count field and
 * tears them down on abort. m_works tracks the live workers so that a new start or an abort can
 * stop and destroy every one of them.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class FirebaseDatabaseTestThread : MonoBehaviour {
    [SerializeField] private InputField m_workCount;

    private List<FirebaseDatabaseTestWorker> m_works = new List<FirebaseDatabaseTestWorker>();

    private void start(int workCount) {
        // Clearing the old workers first means pressing start again replaces the set instead of
        // adding to it.
        destroyWorks();

        for (int i = 0; i < workCount; ++i) {
            var obj = new GameObject();
            obj.transform.parent = this.transform;
            obj.transform.localPosition = Vector3.zero;
            obj.transform.localScale = Vector3.one;
            obj.transform.localRotation = Quaternion.identity;
            obj.name = "T_" + i;

            var work = obj.AddComponent<FirebaseDatabaseTestWorker>();
            m_works.Add(work);
            // Worker ids start at 1 while object names start at T_0, so T_0 holds worker 1.
            work.initialize(i + 1);
        }
    }

    private void destroyWorks() {
        foreach (var work in m_works) {
            work.stopThread();
            GameObject.Destroy(work.gameObject);
        }
        m_works.Clear();
    }

    public void onStart() {
        if (string.IsNullOrEmpty(m_workCount.text)) {
            return;
        }

        var workCount = System.Convert.ToInt32(m_workCount.text);
        // Zero or negative counts are ignored, while non-numeric text throws from Convert.ToInt32.
        if (0 >= workCount) {
            return;
        }

        start(workCount);
    }

    public void onAbort() {
        destroyWorks();
    }
}
