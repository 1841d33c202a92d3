/// <summary>
/// Fixed keys of the game.
/// </summary>
public class KeyDefine
{
    /// <summary>
    /// The web pages the game opens.
    /// </summary>
    public class NET
    {
        public const string URL_FISHING_GUIDE_KR = "https://localhost/guide/kr";
        public const string URL_FISHING_GUIDE_EN = "https://localhost/guide/en";
        public const string URL_NAVER_CAFE_KR = "https://localhost/cafe/kr";
    }
}
