/*
 * Loops a horizontal sweep of a UITexture's uvRect.x from -1 to 1 at animRate.x per second,
 * pausing one second between sweeps; startAnimation restarts it.
 */
using System.Collections;
using UnityEngine;

public class UIBoosterUVAnimation : MonoBehaviour
{
	private Coroutine m_coAnimation;
	[SerializeField] private Vector2 animRate = new Vector2(1.0f, 0.0f);
	
	private void stopCoroutine()
	{
		if (null == m_coAnimation)
		{
			return;
		}
		StopCoroutine(m_coAnimation);
		m_coAnimation = null;
	}

	public void startAnimation()
	{
		stopCoroutine();
		// The object must be active before StartCoroutine, since Unity cannot start coroutines on
		// inactive objects.
		gameObject.SetActive(true);
		m_coAnimation = StartCoroutine(coAnimation());
	}

	public void stopAnimation()
	{
		stopCoroutine();
		gameObject.SetActive(false);
	}
	
	private IEnumerator coAnimation()
	{
		UITexture tex = GetComponent<UITexture>();
		if (null == tex)
		{
			Debug.LogError("tex is null");
			yield break;
		}
		// The sweep moves UVs outside 0..1, which Clamp keeps from tiling.
		if (TextureWrapMode.Clamp != tex.mainTexture.wrapMode)
		{
			Debug.LogError("Wrap mode must be clamp");
			yield break;
		}
		while (true)
		{
			float uv_x = -1.0f;
			// With animRate.x of 1, a sweep takes about two seconds.
			while (1.0f > uv_x)
			{
				uv_x += animRate.x * Time.deltaTime;
				Rect rect = tex.uvRect;
				rect.x = uv_x;
				tex.uvRect = rect;
                yield return null;
			}
			yield return new WaitForSeconds(1.0f);
		}
	}
}
