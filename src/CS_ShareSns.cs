using System;

/// <summary>
/// Reports a share.
/// </summary>
[Serializable]
public class CS_ShareSns : CS_Base
{
}
