using System;

public class VirtualServerCrossAppDailyOpen : VirtualServerPost
{
    public VirtualServerCrossAppDailyOpen() : base()
    {
    }

    /// <summary>
    /// Answers whether the daily cross-app popup should be shown, and records today as shown when
    /// it is.
    /// </summary>
    override public string post(string sendPacket)
    {
        C2S_DailyCrossAppOpen req = fromJson<C2S_DailyCrossAppOpen>(sendPacket);

        VirtualUserGameDAO userGameDAO = new VirtualUserGameDAO();
        VirtualUserGameDB userGameDB = userGameDAO.readUserGame(req.uidx);

        bool isOpen = checkOpen(userGameDB.crossAppDailyOpenTime);
        if (isOpen)
        {
            // 마지막으로 팝업 타임을 지금으로 갱신한다.
            userGameDB.crossAppDailyOpenTime = DateTime.Today.Ticks;
            VirtualDB.update(userGameDB);
        }

        S2C_DailyCrossAppOpen res = new S2C_DailyCrossAppOpen();
        res.isOpen = isOpen;
        return toJson(res);
    }

    private bool checkOpen(long lastOpenTime)
    {
        // 0 means the popup was never shown, so it opens.
        if (lastOpenTime == 0L)
        {
            return true;
        }

        DateTime now = DateTime.Today;
        DateTime last = new DateTime(lastOpenTime);

        // @note(!) 팝업 타임 비교시, 연/월/일 단위가 다를 경우 통과시킨다.
        // - 초,분,시 단위까지 비교하는 경우, 시스템 타임을 조작하여 너무 쉽게 해당 타임을 무력화시킬 수 있다.
        if (now.Year != last.Year || now.Month != last.Month || now.Day != last.Day)
        {
            return true;
        }

        return false;
    }

}

// 일일 크로스앱 팝업 정보 체크
[Serializable]
public class C2S_DailyCrossAppOpen : CS_Base { }

[Serializable]
public class S2C_DailyCrossAppOpen : SC_Base
{
    public bool isOpen;
}
