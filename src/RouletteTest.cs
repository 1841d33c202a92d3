/*
 * Creates the roulette UI under the UICamera beneath the Uiroot-tagged object.
 */
using UnityEngine;

public class RouletteTest : MonoBehaviour 
{
    public void onStart()
    {
		GameObject parent = GameObject.FindGameObjectWithTag("Uiroot").GetComponentInChildren<UICamera>().gameObject;
        UIGameRoulette.create(parent);
    }
}
