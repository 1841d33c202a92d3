/*
 * Builds a list of package buttons under this object from the package table. A package gets a
 * button only if it is active, allowed for the given place, valid for the player's level, present
 * in the player's package data, not bought out, and not past its cool-time end. Buttons are laid
 * out at a running offset and kept in a list, which the next check destroys first and autoOpen
 * searches.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIPackage : MonoBehaviour
{
    public enum eBatchDir
    { 
        Down,
        Right
    }

    [System.FlagsAttribute] 
    public enum ePlace
    { 
        Lobby = (1<<0),
        InGame = (1<<1),
        All = (Lobby|InGame)
    }

    List<UIPackageButton> m_packageButtons = new List<UIPackageButton>();

    public void check(long autoOpenPackageIdx, ePlace place, eBatchDir batchDir)
    {
        clearPackages();
        
        long playerPlayerLevel = SingletonMonoBehaviour<AppController>.Instance.Level;

        Vector3 normalInterval, cooltimeInterval;
        getBatchInterval(batchDir, out normalInterval, out cooltimeInterval);

        Vector3 beginPos = Vector3.zero;

        var enumerator = SingletonMonoBehaviour<TableManager>.Instance.getPackageEnumerator();
        while (enumerator.MoveNext())
        {
            TBPackage tbPackage = enumerator.Current.Value;

            if (false == tbPackage.active)
                continue;

            // Bitwise overlap test: place Lobby (1) against a package marked InGame (2) gives 1 &
            // 2 = 0, so it is skipped; a package marked All (3) passes either place.
            if (0 == ((int)place & (int)tbPackage.place))
                continue;

            if (false == tbPackage.isValidLevel(playerPlayerLevel))
                continue;

            SC_Base.Package playerPackage = SingletonMonoBehaviour<AppController>.Instance.package.getPackage(tbPackage.packageIdx);
            if (null == playerPackage)
                continue;

            // Only already-bought packages are limited: a negative maxBuyCount hides them, and so
            // does reaching the cap, e.g. maxBuyCount 3 with buyCount 3 is skipped while buyCount
            // 2 is shown.
            if (playerPackage.isPurchase)
            {
                // 無制限で購入可能.
                if (0 > tbPackage.maxBuyCount)
                    continue;

                // 購入上限.
                if (tbPackage.maxBuyCount <= playerPackage.buyCount)
                    continue;
            }

            // 残り時間なし.
            if (false == isRemainTime(playerPackage.endCoolTimeTick))
                continue;

            var packagePrefab = Resources.Load<GameObject>("UI/Package/UIPackageButton");
            var packageInstance = GameObject.Instantiate<GameObject>(packagePrefab);

            packageInstance.transform.parent = transform;
            packageInstance.transform.localPosition = beginPos;
            packageInstance.transform.localScale = Vector3.one;

            // The next button's offset depends on this package: one with a cool time advances by
            // cooltimeInterval, otherwise normalInterval; going down that is -120 versus -100,
            // going right both are 100.
            beginPos += (0 < tbPackage.coolTime) ? cooltimeInterval : normalInterval;

            var packageButton = packageInstance.GetComponent<UIPackageButton>();
            packageButton.initialize((int)tbPackage.packageIdx, playerPackage.endCoolTimeTick);
            m_packageButtons.Add(packageButton);            
        }

        autoOpen(autoOpenPackageIdx);
    }

    void getBatchInterval(eBatchDir batchDir, out Vector3 normalInterval, out Vector3 cooltimeInterval)
    {
        normalInterval = Vector3.zero;
        cooltimeInterval = Vector3.zero;

        switch (batchDir)
        {
            case eBatchDir.Down:
            {
                normalInterval.y = -100.0f;
                cooltimeInterval.y = -120.0f;
            } break;

            case eBatchDir.Right:
            {
                normalInterval.x = 100.0f;
                cooltimeInterval.x = 100.0f;
            }break;
        }
    }

    /// <summary>
    /// Ticks are compared with local DateTime.Now; zero or negative means no cool time (true), and
    /// a positive end tick already passed returns false.
    /// </summary>
    bool isRemainTime(long coolTimeTick)
    {
        // EndCoolTime = 0 は 今すぐ使用可.
        if (0 < coolTimeTick)
        {
            if (coolTimeTick > System.DateTime.Now.Ticks)
                return true;
            return false; //False = 時間切れ.
        }        
        return true; // True = クールタイムなし.
    }

    /// <summary>
    /// Needs m_packageButtons filled by check; a package filtered out there has no button, so
    /// nothing opens.
    /// </summary>
    void autoOpen(long packageIdx)
    {
        if (0 >= packageIdx)
            return;

        var button = m_packageButtons.Find(x => x.packageIdx == packageIdx);
        if (null == button)
            return;

        button.onClick();
    }

    void clearPackages()
    {
        foreach (var button in m_packageButtons)
            Destroy(button.gameObject);
        m_packageButtons.Clear();        
    }
}
