/*
 * Persisted record holding a single payment_class value, left at its default of 0 by create and
 * loaded by its key through get.
 */
using System;

[Serializable]
public class VirtualUserTotalPaymentClassDB  : VirtualDB
{
	public int payment_class;
	
	public override string dbKey => "UserTotalPaymentClassDB";

	public static VirtualUserTotalPaymentClassDB create(int uidx)
	{
		var db = new VirtualUserTotalPaymentClassDB();
		create(db);
		return db;
	}

	public static VirtualUserTotalPaymentClassDB get()
	{
		return get<VirtualUserTotalPaymentClassDB>("UserTotalPaymentClassDB"); 
	}
}
