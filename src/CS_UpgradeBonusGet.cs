/*
 * Adds a single isAds flag to CS_Base; it defaults to false.
 */
using System;

[Serializable]
public class CS_UpgradeBonusGet : CS_Base
{
    public bool isAds;
}
