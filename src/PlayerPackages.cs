using System.Collections;
using System.Collections.Generic;

/// <summary>
/// The package offers of the player as the lobby reply listed them.
/// </summary>
public class PlayerPackages
{
    private readonly List<SC_Base.Package> m_packages = new List<SC_Base.Package>();

    public void setPackages(IList packages)
    {
        m_packages.Clear();
        foreach (IDictionary package in packages)
        {
            m_packages.Add(new SC_Base.Package
            {
                idx = (long) package["idx"],
                isPurchase = (bool) package["isPurchase"],
                endCoolTimeTick = (long) package["endCoolTimeTick"],
                buyCount = System.Convert.ToInt32(package["buyCount"]),
            });
        }
    }

    /// <summary>
    /// Null when the player has no such offer.
    /// </summary>
    public SC_Base.Package getPackage(long packageIdx)
    {
        return m_packages.Find(package => package.idx == packageIdx);
    }

    public void setPurchase(long packageIdx)
    {
        SC_Base.Package package = getPackage(packageIdx);
        if (null != package)
        {
            package.isPurchase = true;
            package.buyCount++;
        }
    }
}
