/// <summary>
/// Global setting row loaded by TableManager: a key and its value as text.
/// </summary>
public class TBGlobal
{
    public string Key { get; set; }
    public string Value { get; set; }
}
