/*
 * Adds a single isRetry flag to CS_Base; it defaults to false.
 */
using System;

[Serializable]
public class CS_AdsRoulette : CS_Base
{
    public bool isRetry;
}
