using System;

/// <summary>
/// EnteredMap request, with no parameters of its own.
/// </summary>
[Serializable]
public class CS_EnteredMap : CS_Base
{
}
