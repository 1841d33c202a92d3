/*
 * Handles login. The platform parameter is converted to its stored form, an app start event may be
 * logged, and VirtualDBManager.getAllDB loads the user's databases before any other read. Three
 * consistency checks then run, on water tank fish, caught fish and weekly fish grades. The
 * response is built last, from the user game and platform records, the today gift state and the
 * package login check.
 */
using UnityEngine;                          // JsonUtility 사용 시 이거

//  로그인
public class VirtualServerPostLogin : VirtualServerPost
{
    public override string post(string sendPacket)
    {        
        CS_Login cs = JsonUtility.FromJson<CS_Login>(sendPacket);

        VirtualUserDAO user = new VirtualUserDAO();
        VirtualUserPlatformDAO platform = new VirtualUserPlatformDAO();

        VirtualUserGameDAO game = new VirtualUserGameDAO();

        string platformData = SA_NonMonoSingleton<VirtualServerUtil>.Instance.platformParamToData(cs.platform);

        setFirebaseEvent();

        // db 생성
        SA_NonMonoSingleton<VirtualDBManager>.Instance.getAllDB(cs.uidx,            
                                                                cs.lang,
                                                                platformData,
                                                                cs.platform_id,
                                                                cs.pf_name,
                                                                cs.pf_img
                                                                );

        // 완전히 어항에 보낼 수행을 못했으면 인벤에 증가시키자.
        VirtualUserWaterTanksDAO pluginWaterTank = new VirtualUserWaterTanksDAO();
        pluginWaterTank.checkInvalidAquariumWaterTankFishDB();

        // 완전히 서버에 갔다가 로컬에서 잡힌 물고기로 삭제될 수를 체크 했다면
        VirtualLogUserCaughtFishesDAO pluginCaughtFish = new VirtualLogUserCaughtFishesDAO();
        pluginCaughtFish.checkInvalidCaughtFishDB();
        
        // 10등급 물고기가 개체중에 가장 크다면 적응 시킴
        VirtualWeeklyFishesDB weeklyFishesDB = VirtualWeeklyFishesDB.get();
        weeklyFishesDB.checkFishGrade();

        VirtualUserPlatformDB platformDB = VirtualUserPlatformDB.get();

        SC_Login sc = new SC_Login();

        sc.code = (int) eServerError.ERR_NONE;
        // The response uidx is always 0 in this handler.
        sc.uidx = 0;

        VirtualUserGameDB data = game.readUserGame(cs.uidx);

        sc.tutorial_step = data.tutorial_step;

        //이름.
        sc.pf_name = platformDB.pf_name;  
        sc.pf_img = platformDB.pf_img;

        // admit_code is always sent empty by this handler.
        sc.admit_code = string.Empty;       // enc로 이관

        // 광고제거
        sc.remove_ads = (int)data.remove_ads;

        // 선물상자
        VirtualTodayGiftDB todayGiftDB = VirtualTodayGiftDB.get();
        // checkReceived returns 1 once today's gift has been claimed, which is the value the today
        // gift reward handler rejects. attendance_flag therefore tells the client whether today's
        // gift is already taken.
        sc.attendance_flag = todayGiftDB.checkReceived();

        // 첫구매보상 올클 체크
        VirtualPackageDB package = VirtualPackageDB.get();
        package.checkLogin();

        return JsonUtility.ToJson(sc);
    }

	/// <summary>
	/// Logs app_start only when PlayerPrefs already holds the UserDB key. On a device without that
	/// key, nothing is sent.
	/// </summary>
	private void setFirebaseEvent()
	{
		// 파이어베이스에 온보딩 스탭 보냄.
		if (PlayerPrefs.HasKey("UserDB"))
		{            
			FirebaseAnalytics.logEvent("app_start");
		}
    }
}
