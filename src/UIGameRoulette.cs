using UnityEngine;

/// <summary>
/// The ad roulette, put on the UI camera.
/// </summary>
public class UIGameRoulette : MonoBehaviour
{
    public static UIGameRoulette create(GameObject parent)
    {
        return NGUITools.AddChild(parent, Resources.Load<GameObject>("UI/UIGameRoulette")).GetComponent<UIGameRoulette>();
    }
}
