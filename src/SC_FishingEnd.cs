using System;

/// <summary>
/// Fishing end reply.
/// </summary>
[Serializable]
public class SC_FishingEnd : SC_Base
{
}
