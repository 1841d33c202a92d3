/*
 * Lays out a row of buttons so that active ones close up leftward into gaps left by inactive ones.
 * Start records each object's design local position once, and sortHorizontalObjects uses those as
 * fixed slots, so sorting needs Start to have run first. When ads are removed, the whole row moves
 * to a placeholder's world position.
 */
using UnityEngine;
using System.Collections.Generic;

public class UILobbyLeftButtons : MonoBehaviour
{
    [SerializeField]
    private GameObject m_noAdsGameObject;
    [SerializeField]
    private List<GameObject> m_horizontalObjects = new List<GameObject>();

    private List<Vector3> m_horizontalObjectLocalPositions = new List<Vector3>();

    void Start()
    {
        checkNoAds();

        setHorizontalObjectLocalPositions();
    }

    public void checkNoAds()
    {
        // Without a placeholder the row keeps its scene position.
        if ( null == m_noAdsGameObject )
        {
            return;
        }

        if ( AdManager.Instance.removeAds )
        {
            this.transform.position = m_noAdsGameObject.transform.position;
        }
    }

    private void setHorizontalObjectLocalPositions()
    {
        m_horizontalObjectLocalPositions.Clear();
        foreach (var horizontalObject in m_horizontalObjects)
        {
            m_horizontalObjectLocalPositions.Add(horizontalObject.transform.localPosition);
        }
    }

    /// <summary>
    /// Each active object takes the earliest free slot before it, else its own; its old slot then
    /// becomes free for later objects.
    /// </summary>
    public void sortHorizontalObjects()
    {
        List<bool> emptyStatus = new List<bool>();
        foreach (var horizontalObject in m_horizontalObjects)
        {
            emptyStatus.Add(!horizontalObject.activeSelf);
        }

        // Example with A, B, C, D and B inactive: A finds free slot 1 at or after itself and
        // stays; C takes slot 1, freeing slot 2 and moving the search start to 2; D then takes
        // slot 2, leaving A, C, D contiguous.
        int sortStartIndex = 0;
        for (int index = 0; index < m_horizontalObjects.Count; ++index)
        {
            GameObject gameObject = m_horizontalObjects[index];
            if (!gameObject.activeSelf)
            {
                continue;
            }

            int emptyIndex = searchEmptyHorizontalObjectPosition(sortStartIndex, emptyStatus);
            if (0 > emptyIndex)
            {
                // With no free slot left, the object returns to its recorded position, undoing any
                // shift from an earlier sort.
                gameObject.transform.localPosition = m_horizontalObjectLocalPositions[index];
                continue;
            }

            // A free slot at or after this object would move it rightward, so it takes its own slot.
            if (index <= emptyIndex)
            {
                gameObject.transform.localPosition = m_horizontalObjectLocalPositions[index];
                continue;
            }

            emptyStatus[emptyIndex] = false;
            emptyStatus[index] = true;
            sortStartIndex = emptyIndex + 1;
            gameObject.transform.localPosition = m_horizontalObjectLocalPositions[emptyIndex];
        }
    }

    private int searchEmptyHorizontalObjectPosition(int startIndex, List<bool> emptyStatus)
    {
        for (int index = startIndex; index < emptyStatus.Count; ++index)
        {
            if (emptyStatus[index])
            {
                return index;
            }
        }

        return -1;
    }
}
