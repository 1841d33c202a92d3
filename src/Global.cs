/// <summary>
/// Game-wide enums shared by the records, the handlers and the screens.
/// </summary>
public class Global
{
    /// <summary>
    /// Item type codes; the names are the strings the tables and packets carry.
    /// </summary>
    public enum ItemType
    {
        rod,
        reel,
        fish_line,
        fish_bait,
        ground_bait,
        boost,
        ticket,
        currency,
    }

    public enum goodsType
    {
        g,
        c,
        h,
    }

    /// <summary>
    /// Sent as its number by Packet.ApplyBooster.
    /// </summary>
    public enum eBooster
    {
        Exp = 1,
        Gold = 2,
    }

    public enum eWeeklyFishesStatus
    {
        unaccomplished = 0,
        accomplished = 1,
        rewardCompleted = 2,
    }

    public enum eAdsIsGiftCode
    {
        no = 0,
        yes = 1,
    }

    /// <summary>
    /// Event map indexes of the map table.
    /// </summary>
    public enum eEventMapIdx
    {
        Material = 101,
    }

    public enum TicketType
    {
        reset = 1,
    }

    public enum eTicketType
    {
        catch_enchant = 2,
    }

    [System.Flags]
    public enum eWorldMapNoti
    {
        None = 0,
        WeeklyFish = 1,
        OpenEventMap = 2,
        OpenMapByLevelUp = 4,
    }

    public enum MessageBoxType
    {
        message_default,
        message_cash,
    }

    public enum ToastType
    {
        toast_default,
        two_msg,
    }

    /// <summary>
    /// How Util.coRemainTimeCheck shows a countdown; the screens also pass it as its number.
    /// </summary>
    public enum REMAIN_STYLE
    {
        NORMAL = -1,
    }
}
