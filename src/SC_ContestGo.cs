using System;

/// <summary>
/// Contest entry reply.
/// </summary>
[Serializable]
public class SC_ContestGo : SC_Base
{
}
