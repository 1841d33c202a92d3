/*
 * Tracks the purchase and display state of each store package for a user, keyed by the package
 * index from TableManager. checkLogin adds table packages that have no prevPackageIdx and advances
 * the cool-down counters. checkLobby turns packages on or off by the user's level, and setPurchase
 * records a buy and unlocks the next package in the chain. getSCPackages runs checkLobby first,
 * then copies the active packages that can still be bought into SC_Base.Package objects.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;

#endregion

[Serializable]
public class VirtualPackageDB : VirtualDB
{
	public List<Package> packages = new List<Package>();

	public override string dbKey
	{
		get { return "PackageDB"; }
	}

	public static VirtualPackageDB create(int uidx)
	{
		var db = new VirtualPackageDB();

		create(db);

		return db;
	}

	public static VirtualPackageDB get()
	{
		return get<VirtualPackageDB>("PackageDB");
	}

	public void checkLogin()
	{
		checkExist();
		checkReactiveLoginCount();
	}

	private void checkExist()
	{
		// Table packages with a nonzero prevPackageIdx are skipped here; they enter the list
		// through setPurchase or addNextPackage.
		var item = TableManager.Instance.getPackageEnumerator();
		while (item.MoveNext())
		{
			var tbPackage = item.Current.Value;
			var _package = getPackage(tbPackage.packageIdx);
			if (null == _package)
			{
				if (0 == tbPackage.prevPackageIdx)
				{
					addPackage(tbPackage.packageIdx);
				}
			}
		}
	}

	private void checkReactiveLoginCount()
	{
		foreach (var package in packages)
		{
			var tbPackage = TableManager.Instance.getPackage((int) package.idx);

			if (null == tbPackage)
			{
				continue;
			}

			if (true == package.isPurchase)
			{
				// A purchased package is skipped when maxBuyCount is negative or the limit is
				// reached; for example, maxBuyCount 3 with buyCount 3 skips it.
				if (0 > tbPackage.maxBuyCount)
				{
					continue;
				}

				if (tbPackage.maxBuyCount <= package.buyCount)
				{
					continue;
				}
			}

			if (0 < tbPackage.coolTime)
			{
				var curDateTime = DateTime.Now;

				var endDateTime = new DateTime(package.endCoolTimeTick);

				// Once the cool-down has ended, each login adds one to curReactiveLoginCount. When
				// the count reaches reactiveCount, for example on the third login with
				// reactiveCount 3, it returns to 0 and a new cool-down of coolTime seconds starts.
				// With reactiveCount 0 the new cool-down starts on the first login.
				if (endDateTime <= curDateTime)
				{
					if (0 < tbPackage.reactiveCount)
					{
						package.curReactiveLoginCount++;
						if (tbPackage.reactiveCount <= package.curReactiveLoginCount)
						{
							package.curReactiveLoginCount = 0;
							package.endCoolTimeTick = curDateTime.AddSeconds(tbPackage.coolTime).Ticks;
						}
					}
					else
					{
						package.endCoolTimeTick = curDateTime.AddSeconds(tbPackage.coolTime).Ticks;
					}

					// Runs once for each package whose cool-down had ended, so one login can call
					// update several times.
					update(this);
				}
			}
		}
	}

	public void checkLobby(int uidx)
	{
		var daoUserGame = new VirtualUserGameDAO();
		var db_user_game = daoUserGame.readUserGame(uidx);
		var level = db_user_game.level;

		foreach (var package in packages)
		{
			var tbPackage = TableManager.Instance.getPackage((int) package.idx);

			if (null == tbPackage)
			{
				continue;
			}

			if (true == package.isPurchase)
			{
				if (0 > tbPackage.maxBuyCount)
				{
					continue;
				}

				if (tbPackage.maxBuyCount <= package.buyCount)
				{
					continue;
				}
			}

			// Only a package that is newly becoming active starts its cool-down, so a package that
			// stays valid keeps its existing end time, and leaving the level range only clears
			// isActive.
			if (tbPackage.isValidLevel(level))
			{
				if (false == package.isActive)
				{
					package.isActive = true;
					if (0 < tbPackage.coolTime)
					{
						var endDateTime = DateTime.Now.AddSeconds(tbPackage.coolTime);
						package.endCoolTimeTick = endDateTime.Ticks;
					}
				}
			}
			else
			{
				package.isActive = false;
			}
		}

		update(this);
	}

	private Package getPackage(long packageIdx)
	{
		return packages.Where(p => p.idx == packageIdx).FirstOrDefault();
	}

	/// <summary>
	/// Also adds the next package in the chain, if the table defines one and it is not there yet.
	/// </summary>
	public void setPurchase(long packageIdx)
	{
		// A purchase of a package not yet in the list adds it, so this does not depend on
		// checkExist having run.
		var package = getPackage(packageIdx);
		if (null == package)
		{
			package = new Package();
			package.idx = packageIdx;
			packages.Add(package);
		}

		package.isPurchase = true;
		package.buyCount++;
		addNextPackage(packageIdx);
	}

	private void addPackage(long packageIdx)
	{
		var package = new Package();
		package.idx = packageIdx;
		packages.Add(package);

		update(this);
	}

	private void addNextPackage(long packageIdx)
	{
		var tbPackage = TableManager.Instance.getPackage(packageIdx);
		if (null == tbPackage)
		{
			return;
		}

		// Stops when the chain ends with nextPackageIdx 0 or when the next package is already
		// listed, so repeated purchases add no duplicates.
		if (0 == tbPackage.nextPackageIdx || null != getPackage(tbPackage.nextPackageIdx))
		{
			return;
		}

		addPackage(tbPackage.nextPackageIdx);
	}

	public List<SC_Base.Package> getSCPackages(int uidx)
	{
		// Runs checkLobby first so that isActive reflects the current level before filtering.
		checkLobby(uidx);

		var packs = new List<SC_Base.Package>();

		foreach (var p in packages)
		{
			if (false == p.isActive)
			{
				continue;
			}

			// Repeats the purchase filter because checkLobby skips sold-out packages without
			// clearing isActive.
			if (true == p.isPurchase)
			{
				var tbPackage = TableManager.Instance.getPackage((int) p.idx);

				if (null == tbPackage)
				{
					continue;
				}

				if (0 > tbPackage.maxBuyCount)
				{
					continue;
				}

				if (tbPackage.maxBuyCount <= p.buyCount)
				{
					continue;
				}
			}

			var pack = new SC_Base.Package();
			pack.idx = p.idx;
			pack.isPurchase = p.isPurchase;
			pack.endCoolTimeTick = p.endCoolTimeTick;
			pack.buyCount = p.buyCount;
			packs.Add(pack);
		}

		return packs;
	}

	[Serializable]
	public class Package
	{
		public bool isPurchase;
		public bool isActive;
		public long idx;
		public long endCoolTimeTick;
		public int curReactiveLoginCount;
		public int buyCount;
	}
}
