/*
 * Fills one row of the purchase panel's item list: setData picks a table lookup by the item type
 * string, writes the name, and either shows grade and damage or hides them and centres the name
 * vertically. Count and icon are set for every type, even one that matches no case.
 */
using System;
using UnityEngine;

public class UIPurchasePackageScrollItem : MonoBehaviour
{
    [SerializeField] UITexture m_icon;
    [SerializeField] UILabel m_name;
    [SerializeField] UILabel m_grade;
    [SerializeField] UILabel m_damage;
    [SerializeField] UILabel m_count;

    /// <summary>
    /// An unknown type leaves name, grade and damage as the prefab has them.
    /// </summary>
    public void setData(long itemIdx, string itemType, long itemCount)
    {
        switch (itemType)
        {
            case "reel":
                {
                    setReel(itemIdx);
                }
                break;

            case "rod":
                {
                    setRod(itemIdx);
                }
                break;

            case "fish_line":
                {
                    setFishLine(itemIdx);
                }
                break;

            case "fish_bait":
                {
                    setFishBait(itemIdx);
                }
                break;

            case "ticket":
                {
                    setTicket(itemIdx);
                }
                break;

            case "currency":
                {
                    setCurrency(itemIdx);
                }
                break;
        }

        setCount(itemCount);
        setIcon(itemIdx, itemType);
    }

    /// <summary>
    /// itemIdx indexes the enchant table, whose row points at the base reel; the name gets the
    /// enchant level as a prefix, e.g. level 5 gives "+5" before the localized name. A missing row
    /// at either step leaves the labels untouched.
    /// </summary>
    void setReel(long itemIdx)
    {
        TBReelEnchant tbReelEnchant = SingletonMonoBehaviour<TableManager>.Instance.GetReelEnchant(itemIdx);
        if (null == tbReelEnchant)
            return;

        TBReel tbReel = SingletonMonoBehaviour<TableManager>.Instance.GetReel(tbReelEnchant.ReelIdx);
        if (null == tbReel)
            return;

        m_name.text = "+" + tbReelEnchant.Level.ToString() + SingletonMonoBehaviour<TableManager>.Instance.GetString(tbReel.NameCode);
        setGrade(tbReel.Rare);
        setDamage(tbReelEnchant.Damage);
    }

    /// <summary>
    /// Same two-step lookup as setReel, through the rod enchant table.
    /// </summary>
    void setRod(long itemIdx)
    {
        TBRodEnchant tbRodEnchant = SingletonMonoBehaviour<TableManager>.Instance.GetRodEnchant(itemIdx);
        if (null == tbRodEnchant)
            return;

        TBRod tbRod = SingletonMonoBehaviour<TableManager>.Instance.GetRod(tbRodEnchant.RodIdx);
        if (null == tbRod)
            return;

        m_name.text = "+" + tbRodEnchant.Level.ToString() + SingletonMonoBehaviour<TableManager>.Instance.GetString(tbRod.NameCode);
        setGrade(tbRod.Rare);
        setDamage(tbRodEnchant.Damage);
    }

    /// <summary>
    /// Looked up directly by itemIdx, with no enchant level prefix.
    /// </summary>
    void setFishLine(long itemIdx)
    {
        TBFishLine tbFishLine = SingletonMonoBehaviour<TableManager>.Instance.GetFishLine(itemIdx);
        if (null == tbFishLine)
            return;

        m_name.text = SingletonMonoBehaviour<TableManager>.Instance.GetString(tbFishLine.NameCode);
        setGrade(tbFishLine.Rare);
        setDamage(tbFishLine.Damage);
    }

    void setFishBait(long itemIdx)
    {
        TBFishBait tbFishBait = SingletonMonoBehaviour<TableManager>.Instance.GetFishBait(itemIdx);
        if (null == tbFishBait)
            return;

        m_name.text = SingletonMonoBehaviour<TableManager>.Instance.GetString(tbFishBait.NameCode);

        // With grade and damage hidden the name is the only text, so it is moved to y = 0.
        m_grade.gameObject.SetActive(false);
        m_damage.gameObject.SetActive(false);

        nameMoveToCenterY();
    }

    void setTicket(long itemIdx)
    {
        TBTicket tbTicket = SingletonMonoBehaviour<TableManager>.Instance.GetTicket(itemIdx);
        if (null == tbTicket)
            return;

        // Only catch_enchant tickets pass tbTicket.Value to the localized string as a format
        // argument.
        if (tbTicket.Type == (long)Global.eTicketType.catch_enchant)
        {
            m_name.text = SingletonMonoBehaviour<TableManager>.Instance.GetString(tbTicket.NameCode, tbTicket.Value);
        }
        else
        {
            m_name.text = SingletonMonoBehaviour<TableManager>.Instance.GetString(tbTicket.NameCode);
        }

        m_grade.gameObject.SetActive(false);
        m_damage.gameObject.SetActive(false);
        nameMoveToCenterY();
    }

    /// <summary>
    /// Unlike the other setters, a missing currency row still hides grade and damage and centres
    /// the name.
    /// </summary>
    void setCurrency(long itemIdx)
    {
        TBCurrency tbCurrency = SingletonMonoBehaviour<TableManager>.Instance.GetCurrency(itemIdx);
        if (null != tbCurrency)
            m_name.text = SingletonMonoBehaviour<TableManager>.Instance.GetString(tbCurrency.NameCode);

        m_grade.gameObject.SetActive(false);
        m_damage.gameObject.SetActive(false);
        nameMoveToCenterY();
    }

    void setDamage(long damage)
    {
        // A localized label, " : ", then the damage formatted by Util.GetComma.
        m_damage.text = SingletonMonoBehaviour<TableManager>.Instance.GetString("mybag_item_common_des_03") + " : " + Util.GetComma(damage);
    }

    void setGrade(long rare)
    {
        m_grade.text = Util.GetRare((int)rare);
    }

    void setCount(long count)
    {
        m_count.text = string.Format("{0} {1}", count, SingletonMonoBehaviour<TableManager>.Instance.GetString("name_item_ui_common_01"));
    }

    /// <summary>
    /// Keeps x and z and zeroes only the local y, centring the name in the row when it is the sole
    /// label.
    /// </summary>
    void nameMoveToCenterY()
    {
        var pos = m_name.transform.localPosition;
        pos.y = 0.0f;
        m_name.transform.localPosition = pos;
    }

    void setIcon(long itemIdx, string itemType)
    {
        m_icon.mainTexture = SingletonMonoBehaviour<ResourceManager>.Instance.LoadItemIcon(itemType, itemIdx);
    }
}
