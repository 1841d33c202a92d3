/*
 * Declares an empty serializable CS_Base subclass; only its type distinguishes it.
 */
using System;

[Serializable]
public class CS_AdsGold : CS_Base
{
}
