using System;

/// <summary>
/// Lists the package offers.
/// </summary>
[Serializable]
public class CS_Package : CS_Base
{
}
