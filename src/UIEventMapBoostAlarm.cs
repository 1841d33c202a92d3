/*
 * Shows this object only while the given map has a monster map boost event, putting text built
 * from the boost level into its label.
 */
using UnityEngine;

public class UIEventMapBoostAlarm : MonoBehaviour
{
    [SerializeField]
    private UILabel m_effect;

    public UIEventMapBoostAlarm()
    {
    }

    void Awake()
    {
        // Stays hidden until check finds a boost event.
        gameObject.SetActive(false);
    }

    public void check(long mapIdx)
    {
        int boostLv;
        if (Util.isMonsterMapBoostEvent(mapIdx, out boostLv))
        {
            m_effect.text = SingletonMonoBehaviour<TableManager>.Instance.GetString("mybag_item_reel_des_01", boostLv);
            gameObject.SetActive(true);
        }
        else
        {
            gameObject.SetActive(false);            
        }
    }
}
