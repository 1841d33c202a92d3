/*
 * Tracks open state for each event map. Entries are seeded from the event map table, setOpen
 * starts a timed window, and checkCloseTick ends it once the stored close tick has passed, saving
 * the change through update. Lookups by map index go through findInfo, which logs an error when no
 * entry exists.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using System.Linq;

[Serializable]
public class VirtualEventMapDB : VirtualDB
{
	[SerializeField]
	List<EventMapInfo> m_infos = new List<EventMapInfo>();

	public override string dbKey { get { return VirtualDBKeys.EventMapDB; } }

	// create
	public static VirtualEventMapDB get() { return get<VirtualEventMapDB>(VirtualDBKeys.EventMapDB); }

	public static VirtualEventMapDB create(int uidx)
	{
		VirtualEventMapDB db = new VirtualEventMapDB();

		db.initInfos();

		create<VirtualEventMapDB>(db);
		return db;
	}
	void initInfos()
	{
		m_infos.Clear();

		var itor = TableManager.Instance.getEventMapEnumerator();

		while (itor.MoveNext())
		{
			EventMapInfo info = new EventMapInfo();

			info.mapIdx = itor.Current.Value.MapIdx;

			m_infos.Add(info);
		}
	}

	/// <summary>
	/// Returns null after logging an error when the map has no entry. isEventMap repeats the same
	/// lookup without the log, so it suits checking whether an index is an event map.
	/// </summary>
	EventMapInfo findInfo(long mapIdx)
	{
		EventMapInfo info = m_infos.Where(i => i.mapIdx == mapIdx).FirstOrDefault();

		if (info == null)
		{
			CDebug.errorFormat("Failed find event map info, map idx {0}", mapIdx);
		}

		return info;
	}

	public bool isEventMap(long mapIdx)
	{
		var info = m_infos.Where(i => i.mapIdx == mapIdx).FirstOrDefault();
		return info != null ? true : false;
	}

	public long getCloseTick(long mapIdx)
	{
		EventMapInfo info = findInfo(mapIdx);

		if (info != null)
			return info.closeTick;

		return 0;
	}

	/// <summary>
	/// Returns true only on the call that closes the window. Example: a map opened at 10:00 with
	/// activeTime 3600 gets a closeTick of 11:00. A call at 11:00:01 sets isOpen false, saves and
	/// returns true. Later calls return false because isOpen is already false.
	/// </summary>
	public bool checkCloseTick(long mapIdx)
	{
		EventMapInfo info = findInfo(mapIdx);

		if (info == null)
			return false;

		if (info.isOpen == false)
			return false;

		DateTime closeTime = new DateTime(info.closeTick);

		if (closeTime < DateTime.Now)
		{
			info.isOpen = false;

			update(this);
			return true;
		}

		return false;
	}

	public bool isOpen(long mapIdx)
	{
		EventMapInfo info = findInfo(mapIdx);

		if (info == null)
		{
			return false;
		}

		return info.isOpen;
	}

	public bool setOpen(long mapIdx, int activeTime)
	{
		EventMapInfo info = findInfo(mapIdx);

		if (info == null)
			return false;

		info.setOpen(DateTime.Now, activeTime);

		return true;
	}

	[Serializable]
	public class EventMapInfo
	{
		public long mapIdx;
		public string openDate;
		public long closeTick;
		public bool isOpen;

		public void setOpen(DateTime date, int activeTime)
		{
			isOpen = true;

			openDate = date.ToString();
			closeTick = date.AddSeconds(activeTime).Ticks;
		}
	}
}
