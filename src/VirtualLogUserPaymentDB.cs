/*
 * Records a user's store purchases and, separately, the store indexes of goods that can be bought
 * only once. addPayment copies the purchase details from the store goods into a new Payment and
 * appends it. When only_once is 1 it also adds the goods index to buyOnlyOnces, and it then calls
 * update once for both changes.
 */
#region

using System;
using System.Collections.Generic;

#endregion

[Serializable]
public class VirtualLogUserPaymentDB : VirtualDB
{
	public List<Payment> payments;
	public List<long> buyOnlyOnces;

	public override string dbKey
	{
		get { return "LogUserPaymentDB"; }
	}

	public static VirtualLogUserPaymentDB create(int id)
	{
		var db = new VirtualLogUserPaymentDB();
		db.payments = new List<Payment>();
		db.buyOnlyOnces = new List<long>();

		create(db);

		return db;
	}

	public static VirtualLogUserPaymentDB get()
	{
		return get<VirtualLogUserPaymentDB>("LogUserPaymentDB");
	}

	public void addPayment(int uidx, VirtualStoresDAO.StoreGoods storeInfo)
	{
		var payment = new Payment();
		payment.user_idx = uidx;
		payment.store = storeInfo.store;
		payment.store_idx = storeInfo.idx;
		payment.store_price = storeInfo.store_price;
		payment.payment_id = storeInfo.payment_id;
		payment.receipt = storeInfo.receipt;
		payment.signature = storeInfo.signature;
		payment.region = storeInfo.region;
		payments.Add(payment);

		// Only a value of exactly 1 marks one-time goods; for example, only_once 2 adds nothing to
		// buyOnlyOnces.
		if (1 == storeInfo.only_once)
		{
			if (null == buyOnlyOnces)
			{
				buyOnlyOnces = new List<long>();
			}
			buyOnlyOnces.Add(storeInfo.idx);
		}

		update(this);
	}

	[Serializable]
	public class Payment
	{
		public long user_idx;
		public string store;
		public long store_idx;
		public long store_price;
		public string payment_id;
		public string receipt;
		public string signature;
		public string region;
	}
}
