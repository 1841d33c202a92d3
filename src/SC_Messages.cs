using System;

/// <summary>
/// Messages reply.
/// </summary>
[Serializable]
public class SC_Messages : SC_Base
{
}
