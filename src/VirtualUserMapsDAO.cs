/// <summary>
/// Answers map-entry questions from one local user record and the table manager. It finds the map a
/// level can enter, checks the user's level against a map's limit, and records or reads the entered
/// map.
/// </summary>
public class VirtualUserMapsDAO
{
    public VirtualUserMapsDAO()
    {
        
    }

    //.入場できるDungeonを取得する
    public int readCanEnterMapByLevel(int uidx, int level)
    {
        return SingletonMonoBehaviour<TableManager>.Instance.firstCanEnterMapOrderByDesc(level);
    }

    public bool checkUserCanEnterMap(int uidx, int mapIdx)
    {
        
        var userData = VirtualUserGameDB.get();
        var mapData = SingletonMonoBehaviour<TableManager>.Instance.GetMap(mapIdx);

        //.Check Limit Level
        if(userData.level >= mapData.LimitLevel)
        {
            return true;
        }

        return false;
    }

    //@return true: done, false: failed.
    public bool createUserEnteredMap(int uidx, int mapIdx, bool isEventMap)
    {
        var eventMapDB = VirtualEventMapDB.get();

        // Event maps only report whether the event is open and leave entered_map_idx unchanged.
        if(isEventMap == true)
        {
            if(true == eventMapDB.isOpen(mapIdx))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        var userData = VirtualUserGameDB.get();

        userData.entered_map_idx = mapIdx;

        // Persisting here is what lets readUserEnteredMap return mapIdx later.
        VirtualDB.update(userData);

        return true;
    }


    //.ユーザーがエンターしたdungeon IDを読む
    public int readUserEnteredMap(int uidx)
    {
        var userData = VirtualUserGameDB.get();

        return userData.entered_map_idx;
    }
}
