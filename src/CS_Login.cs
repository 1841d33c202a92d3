using System;

/// <summary>
/// Login request: the device language and, for a signed-in player, the platform account.
/// </summary>
[Serializable]
public class CS_Login : CS_Base
{
    public string lang;
    public string platform;
    public int platform_id;
    public string pf_name;
    public string pf_img;
}
