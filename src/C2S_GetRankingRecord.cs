/*
 * Empty client request packet asking for the stored ranking record.
 */
using System;

[Serializable]
public class C2S_GetRankingRecord : CS_Base
{
}
