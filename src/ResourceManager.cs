/*
 * Loads icon textures from Resources by building their path from a type and an index; a missing
 * icon gives null.
 */
using UnityEngine;

/// <summary>
/// Loads the game's art from Resources.
/// </summary>
public class ResourceManager : SingletonMonoBehaviour<ResourceManager>
{
    public Texture LoadItemIcon(string itemType, long itemIdx)
    {
        // For example, item type rod with index 3 loads Icon/Item/rod_3.
        return Resources.Load<Texture>(string.Format("Icon/Item/{0}_{1}", itemType, itemIdx));
    }

    public Texture LoadFishUIIcon(long fishIdx)
    {
        return Resources.Load<Texture>(string.Format("Icon/Fish/{0}", fishIdx));
    }
}
