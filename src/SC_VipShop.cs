/*
 * Extends SC_Base with an initially empty list of rows reusing SC_Shop.Shop.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class SC_VipShop : SC_Base
{
    public List<SC_Shop.Shop> shop = new List<SC_Shop.Shop>();
}
