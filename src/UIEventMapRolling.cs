/*
 * Runs a rolling bar of event-map buttons. Start records each button's local position as a slot
 * and initializes the buttons. initialize() shows the bar only when the app level is at least 3,
 * then starts a loop. Every three seconds the loop refreshes the second button, slides all buttons
 * down by the gap between the first two slots, swaps the first two list entries and snaps each
 * button back to the slot matching its new index. The list order, not the transforms, decides
 * which button sits in which slot.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UIEventMapRolling : MonoBehaviour{

    [SerializeField]
    private List<UIEventMapRollingButton> m_buttons = new List<UIEventMapRollingButton>();

    /// <summary>
    /// Slot positions captured once in Start, indexed like m_buttons; setDefaultButtonPositions
    /// reads one entry per button.
    /// </summary>
    private List<Vector3> m_localPositions = new List<Vector3>();

    void Start() {

        initPositions();

        m_buttons.ForEach(x => x.initialize());
    }

    public void initialize() {

        checkUserLevel();

        startRolling();
    } 

    private void initPositions() {

        foreach (var entry in m_buttons) {
            m_localPositions.Add(entry.transform.localPosition);
        }
    }

    private void startRolling() {

        // StartCoroutine cannot run on an inactive object, so a bar hidden by checkUserLevel never
        // starts rolling.
        if ( false == gameObject.activeSelf ) {
            return;
        }

        // Stops any earlier loop so repeated initialize calls leave only one loop running.
        StopAllCoroutines();

        StartCoroutine(coRollingLoop());
    }

    private IEnumerator coRollingLoop() {

        setDefaultButtonPositions();

        m_buttons.ForEach(x => x.refresh());

        while (true) {

            yield return new WaitForSeconds(3f);

            yield return StartCoroutine(coRolling());
        }
    }

    private IEnumerator coRolling() {

        // 다음 버튼의 정보로 갱신.
        m_buttons[1].refresh();

        // Distance of one step, e.g. slots at y 0 and -60 give 60, covered at 170 units per second
        // in about 0.35 seconds.
        float rollingLength = Mathf.Abs(m_localPositions[0].y - m_localPositions[1].y);

        var speed = 170f;
        float elapsedLength = 0f;
        while ( elapsedLength < rollingLength ) {

            float length = speed * Time.deltaTime;
            // Clamps the last frame's move so the total distance equals rollingLength exactly.
            if ( elapsedLength + length > rollingLength ) {
                length = rollingLength - elapsedLength;
            }

            elapsedLength += length;

            foreach ( var entry in m_buttons) {
                var localPos = entry.transform.localPosition;
                localPos.y -= length;
                entry.transform.localPosition = localPos;
            }

            yield return null;
        }

        // Swapping before the reset makes the former second button index 0, so it snaps into the
        // first slot and the former first button moves into the second, where it is refreshed on
        // the next cycle.
        swapButton();
        
        setDefaultButtonPositions();
    }

    private void swapButton() {

        var curButton = m_buttons[0];
        m_buttons[0] = m_buttons[1];
        m_buttons[1] = curButton;
    }

    private void setDefaultButtonPositions() {

        for ( int i = 0; i < m_buttons.Count; ++i ) {
            m_buttons[i].transform.localPosition = m_localPositions[i];
        }
    }

    private void checkUserLevel() {

        if (3 <= SingletonMonoBehaviour<AppController>.Instance.Level) {
            gameObject.SetActive(true);
        } else {
            gameObject.SetActive(false);
        }
    }
}
