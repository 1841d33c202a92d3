/*
 * Acts as an event-map button that, when clicked, shows a level-lock message, requests the fishing
 * ground or shows the open message, depending on the lock and open flags it inherits. refresh
 * recomputes the lock and requests the map status only when the map is unlocked. When a boost
 * label is assigned, a coroutine checks once per second whether the map has a boost event. It then
 * shows the gold weight in the label, or hides the label when there is no event.
 */
using System.Collections;
using UnityEngine;

public class UIEventMapRollingButton : UIWorldEventMap {

    [SerializeField]
    private UILabel m_boost;

    /// <summary>
    /// Handle of the running boost poll, kept so startBoost can stop it before starting another.
    /// </summary>
    private Coroutine m_coBoost;

    void Start() {

        if ( null != m_boost ) {
            m_boost.text = string.Empty;
        }
    }
	
    public override void initialize() {
        base.initialize();

        startBoost();
    }

    void OnEnable() {
        // Unity stops a component's coroutines when its object is disabled, so the poll is
        // restarted on every enable.
        startBoost();    
    }

    public void refresh() {

        setLock();

        if (false == m_isLocked) {
            requestEventMapStatus();
        }
    }

    public override void onClick() {

        if (m_isLocked) {
            openLockedMessageBox();
        }
        else if (m_isOpen) {
            reqFishingGround();
        }
        else {
            showOpenMessageBox();
        }
    }

    private void openLockedMessageBox () {

        // The OK handler is empty, so the box only informs and changes nothing.
        UIMessageBoxController.DelegateOk ok = () => {           
        };
        
        string message_title = SingletonMonoBehaviour<TableManager>.Instance.GetString("messagebox_information");

        var content = SingletonMonoBehaviour<TableManager>.Instance.GetString("name_map_event_not_enough_level");
        
        SingletonMonoBehaviour<ViewControllerManager>.Instance.ShowMessageBox(message_title, content, gameObject, ok, null, Global.MessageBoxType.message_default);        
    }

    private void startBoost() {

        if ( null == m_boost ) {
            return;
        }

        // initialize and OnEnable can both call this, so an earlier poll is stopped to keep a
        // single one running.
        if (null != m_coBoost) {
            StopCoroutine(m_coBoost);
            m_coBoost = null;
        }
        
        m_coBoost = StartCoroutine(coBoost());
    }

    private IEnumerator coBoost() {

        while (true) {

            int goldWeight;
            if (Util.isMonsterMapBoostEvent(this.mapIdx, out goldWeight)) {
                // activeSelf is checked first, so an object already in the right state is not
                // toggled every second.
                if(false == m_boost.gameObject.activeSelf ) {
                    m_boost.gameObject.SetActive(true);
                }

                // The gold weight filled in by the out parameter is passed into the localized
                // format string.
                m_boost.text = SingletonMonoBehaviour<TableManager>.Instance.GetString("mybag_item_reel_des_01", goldWeight);
            }
            else {
                if (true == m_boost.gameObject.activeSelf) {
                    m_boost.gameObject.SetActive(false);
                }
            }

            yield return new WaitForSeconds(1f);
        }      
    }

}
