using System;

/// <summary>
/// Fishing entry request, with no parameters of its own.
/// </summary>
[Serializable]
public class CS_FishingGo : CS_Base
{
}
