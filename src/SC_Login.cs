using System;

/// <summary>
/// Login reply: the player's name and tutorial step, whether ads are removed and whether today's
/// gift was already taken.
/// </summary>
[Serializable]
public class SC_Login : SC_Base
{
    public int uidx;
    public int tutorial_step;
    public string pf_name;
    public string pf_img;
    public string admit_code;
    public int remove_ads;
    public int attendance_flag;
}
