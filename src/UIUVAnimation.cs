/*
 * Scrolls a texture's UV rectangle horizontally from x -1 until it passes 1, moving at animRate.x
 * per second. It waits one second between sweeps and repeats while the coroutine runs.
 * startAnimation shows the object and restarts the loop, and stopAnimation stops it and hides the
 * object. The loop does nothing unless the texture uses clamp wrapping. A mask name can be loaded
 * as the panel's clip texture.
 */
using UnityEngine;

using System.Collections;
using System.Collections.Generic;

/*
            // event 맵에 쓸 uv animation 스크립트.
            // uv 텍스쳐의 wrapmode 는 clamp 이어야 함.. .
*/

public class UIUVAnimation : MonoBehaviour {

    [SerializeField]
    private UITexture       m_texture;
    [SerializeField]
    private Vector2         animRate = new Vector2(1f, 0f);

    /// <summary>
    /// Handle of the running sweep loop, cleared by stopCoroutine so a null check shows whether one
    /// runs.
    /// </summary>
    private Coroutine       m_coAnimation;

    private void stopCoroutine() {

        if ( null == m_coAnimation ) {
            return;
        }

        StopCoroutine(m_coAnimation);

        m_coAnimation = null;
    }

    public void startAnimation() {
        
        stopCoroutine();

        // The object is activated before StartCoroutine, which cannot start on an inactive object.
        gameObject.SetActive(true);

        m_coAnimation = StartCoroutine(coAnimation());
    }

    public void stopAnimation() {
                
        stopCoroutine();

        gameObject.SetActive(false);
    }

    private IEnumerator coAnimation () {

        // clamp 형만 체크함..
        if ( TextureWrapMode.Clamp != m_texture.mainTexture.wrapMode) {
            Debug.LogError("Wrap mode must be clamp");
            yield break;
        }

        while (true) {

            // Each sweep restarts at -1, shifting the image a full width to one side and ending a
            // full width to the other.
            float uv_x = -1f;

            while ( 1f > uv_x ) {

                uv_x += animRate.x * Time.deltaTime;
                var rect = m_texture.uvRect;
                rect.x = uv_x;
                m_texture.uvRect = rect;

                yield return null;
            }
            
            yield return new WaitForSeconds(1f);
        }
    }

    public void setMaskTexture(string maskName) {

        if ( string.IsNullOrEmpty(maskName) ) { 
            return;
        }

        var panel = GetComponent<UIPanel>();
        // Loads from Resources under UI/Package/Mask; a missing asset, or one that is not a
        // Texture2D, leaves the clip texture null.
        panel.clipTexture = Resources.Load("UI/Package/Mask/" + maskName) as Texture2D;
    }
}
