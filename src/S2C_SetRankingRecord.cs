/*
 * Empty server response packet acknowledging a ranking record save.
 */
using System;

[Serializable]
public class S2C_SetRankingRecord : SC_Base
{
}
