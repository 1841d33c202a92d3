using System;
using System.Collections.Generic;

/// <summary>
/// The package offers of the player.
/// </summary>
[Serializable]
public class SC_Package : SC_Base
{
    public List<Package> packages = new List<Package>();
}
