/*
 * Answers the notification message request with an empty SC_Messages and does not parse the
 * request.
 */
using UnityEngine;                          // JsonUtility 사용 시 이거

// 알림 메시지 조회
public class VirtualServerPostMessages : VirtualServerPost
{
    public override string post(string sendPacket)
    {
        SC_Messages sc = new SC_Messages();

        return toJson(sc);
    }
}
