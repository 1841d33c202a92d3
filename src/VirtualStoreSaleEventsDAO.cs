/// <summary>
/// The store's sale event.
/// </summary>
public class VirtualStoreSaleEventsDAO
{
	/// <summary>
	/// The sale in percent, from the global store_sale_point.
	/// </summary>
	public int readSalePoint(int uidx)
	{
		return TableManager.Instance.GetGlobalInt("store_sale_point");
	}
}
