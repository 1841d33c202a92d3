/*
 * Hides its own game object on Awake; Start and Update do nothing.
 */
using UnityEngine;

public class SafeAreaOutPut : MonoBehaviour
{
    [SerializeField] UILabel m_output;

    void Awake()
    {
        gameObject.SetActive(false);
    }

    void Start()
    {
    }

    void Update()
    {
    }
}
