/// <summary>
/// Message boxes several screens show alike.
/// </summary>
public static class MessageBoxHelper
{
    /// <summary>
    /// No ad can be shown now.
    /// </summary>
    public static void ShowAdsExhaustedMessage(UnityEngine.GameObject owner)
    {
        TableManager table = SingletonMonoBehaviour<TableManager>.Instance;
        SingletonMonoBehaviour<ViewControllerManager>.Instance.ShowMessageBox(table.GetString("Ads_exhausted_title"), table.GetString("Ads_exhausted"), owner, null, null);
    }
}
