using System;
using System.Collections.Generic;

namespace CrossApp
{
    [Serializable]
    public class AppData {
		/// <summary>
		/// Set to 1 at each release.
		/// </summary>
		public int ver;              //배포 시마다 초기화. [초기값: 1, 바뀌는 때: 배포]   
		/// <summary>
		/// Not used by the CA console.
		/// </summary>
		public MainData mainData;      //배포 시 초기화, CA콘솔 사용에서는 사용하지 않음. [바뀌는 때: 배포]
		/// <summary>
		/// Changed by CA console live updates.
		/// </summary>
		public List<NormalData> normalDatas;   //CA콘솔 이상에서 사용, CA콘솔 실시간 업데이트에서 변경.  
    }    
	
}
