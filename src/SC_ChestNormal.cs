using System;

/// <summary>
/// Normal chest reply.
/// </summary>
[Serializable]
public class SC_ChestNormal : SC_Base
{
}
