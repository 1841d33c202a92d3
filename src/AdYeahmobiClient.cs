/*
 * Another AdCom subclass whose only member is an empty constructor.
 */
using UnityEngine;

public class AdYeahmobiClient : AdCom
{

    public AdYeahmobiClient()
    {

    }
}
