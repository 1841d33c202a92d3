/*
 * Declares an empty serializable SC_Base subclass; only its type distinguishes it.
 */
using System;

[Serializable]
public class SC_TodayGiftReserve : SC_Base
{
}
