/*
 * Holds only an empty constructor and keeps no state.
 */
using UnityEngine;

public class VirtualUserPlatformDAO
{
    public VirtualUserPlatformDAO()
    {
        
    }
}
