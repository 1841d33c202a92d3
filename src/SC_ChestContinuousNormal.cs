/*
 * Extends SC_Base with an initially empty list reusing SC_ChestContinuousLuxury.PickUpObject
 * entries.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class SC_ChestContinuousNormal : SC_Base
{
    public List<SC_ChestContinuousLuxury.PickUpObject> items = new List<SC_ChestContinuousLuxury.PickUpObject>();
}
