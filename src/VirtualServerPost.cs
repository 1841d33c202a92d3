/*
 * Base for the simulated server handlers: each subclass overrides post to turn a JSON request
 * string into a JSON response string, using these JsonUtility and error helpers.
 */
using UnityEngine;

public class VirtualServerPost 
{
    public class UserInfo
    {
        public int level;
        public int vip_level;
        public int rc;
    }
    
    public virtual string post(string sendPacket){ return null; }

    protected string toJson(SC_Base sc)
    {
        return JsonUtility.ToJson(sc);
    }

    protected string toJson(CS_Base cs)
    {
        return JsonUtility.ToJson(cs);
    }

    protected T fromJson<T>(string sendPacket) where T:class
    {
        return JsonUtility.FromJson<T>(sendPacket);
    }

    protected bool isFail(eServerError error)
    {
        return (eServerError.ERR_NONE == error) ? false : true;
    }
    
    protected string toError(eServerError error)
    {
        // Error replies are a bare SC_Base with only the error code set.
        return toJson(new SC_Base { code = (int) error });
    }
}
