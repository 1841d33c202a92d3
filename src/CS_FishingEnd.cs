using System;

/// <summary>
/// Ends the fishing in progress.
/// </summary>
[Serializable]
public class CS_FishingEnd : CS_Base
{
}
