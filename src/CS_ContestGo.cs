using System;

/// <summary>
/// Contest entry request.
/// </summary>
[Serializable]
public class CS_ContestGo : CS_Base
{
}
