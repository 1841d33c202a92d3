/*
 * Stores the user's water tanks as a list of WaterTank entries; create starts with an empty list
 * and get loads the record by its key.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class VirtualUserWaterTankDB  : VirtualDB
{
	public List<WaterTank> waterTanks;
	
	public override string dbKey => "UserWaterTankDB";

	public static VirtualUserWaterTankDB create(int uidx)
	{
		var db = new VirtualUserWaterTankDB();
		db.waterTanks = new List<WaterTank>();
		create(db);
		return db;
	}

	public static VirtualUserWaterTankDB get()
	{
		return get<VirtualUserWaterTankDB>("UserWaterTankDB"); 
	}

	/// <summary>
	/// Only builds an entry with a new index and a local-time creation string; it is not added to
	/// waterTanks or saved here.
	/// </summary>
	public static WaterTank createWaterTank()
	{
		WaterTank db = new WaterTank();
		
		db.idx = VirtualDBManager.Instance.makeWaterTankIdx();
		db.created = DateTime.Now.ToString();
		
		return db;
	}
	
	[Serializable]
	public class WaterTank
	{
		public int user_idx;
		/// <summary>
		/// The default of 1 is replaced by createWaterTank.
		/// </summary>
		public long idx = 1;														// 시퀀스
		public long user_aquarium_idx;												// 사용자의 수족관 DB의 idx
		public long fish_grade_idx;
		public long fish_idx;
		public long grade;															// 등급
		public long exp;															// 경험치
		public int size;															// 크기
		public long speed;															// 속도
		public long map_idx;														// 지도번호
		public int contest_group_idx;												// 출품그룹
		public string max_date;														// 확장일자
		public string deleted;														// 삭제 여부
		public string created;														// 생성일
	}
}
