using System;

/// <summary>
/// Store sale reply.
/// </summary>
[Serializable]
public class SC_StoreSale : SC_Base
{
}
