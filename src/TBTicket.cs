/// <summary>
/// Ticket row loaded by TableManager: its type (VirtualConfigGame.TICKET_TYPE) and value (exp for an exp ticket, hours for a grow-up ticket, the material index for a material ticket).
/// </summary>
public class TBTicket
{
    public long Idx { get; set; }
    public string NameCode { get; set; }
    public long Type { get; set; }
    public long Value { get; set; }
    public long SellPrice { get; set; }
    public string InfoCode { get; set; }
}
