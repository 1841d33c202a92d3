/*
 * Locks the game button while the player's level is below event map 101's entrance level. Awake
 * disables the button, hides the lock and writes the "LV" label once. refresh() then re-runs the
 * level check, which sets both the button and the lock.
 */
using UnityEngine;

public class UIFirebaseRankingGameButton : MonoBehaviour
{
    [SerializeField] UIButton m_button;
    [SerializeField] GameObject m_lock;
    [SerializeField] UILabel m_lockLevel;

    void Awake()
    {
        m_button.isEnabled = false;
        m_lock.gameObject.SetActive(false);
        setLockLevel();
    }

    public void refresh()
    {
        checkLevel();
    }

    void checkLevel()
    {
        var isLocked = false;
        var tbevent = SingletonMonoBehaviour<TableManager>.Instance.GetEventMap(101L);
        if (SingletonMonoBehaviour<AppController>.Instance.Level < tbevent.EntranceLevel)
        {
            isLocked = true;
        }

        m_button.isEnabled = !isLocked;
        m_lock.SetActive(isLocked);
    }

    void setLockLevel()
    {
        var tbevent = SingletonMonoBehaviour<TableManager>.Instance.GetEventMap(101L);
        m_lockLevel.text = string.Format("LV{0}", tbevent.EntranceLevel);
    }
}
