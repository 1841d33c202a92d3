using System;

/// <summary>
/// Asks for the week's attendance.
/// </summary>
[Serializable]
public class CS_Attendance : CS_Base
{
}
