/// <summary>
/// Text row loaded by TableManager: a string key and its text, with {0}-style places for arguments.
/// </summary>
public class TBString
{
    public string Key { get; set; }
    public string Text { get; set; }
}
