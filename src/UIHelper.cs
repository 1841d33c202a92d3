using UnityEngine;

/// <summary>
/// UI헬퍼
/// </summary>
public class UIHelper
{

    /// <summary>
    /// 강화 상세 UI에서 진화가 가능?
    /// </summary>
    /// <param name="enchantLevel">아이템 강화 레벨</param>
    /// <returns>가능 여부</returns>
    public static bool isEnableItemEvolution(long enchantLevel)
    {

        bool isResult = false;

        // Evolution is allowed only for enchant levels 5 through 10 inclusive. Both ends count, so
        // 4 and 11 return false.
        if (5 <= enchantLevel && 10 >= enchantLevel)
        {
            isResult = true;
        }
        return isResult;
    }

    /// <summary>
    /// 호출되는 곳에서 장착하고 있는 킷트의 아이템모델인덱스를 넣어줄수 있으면 그 인덱스를 넣어줄것
    /// 아이템착용에서 강화된정보 넣어줘야할때 장비착용중인 킷트의 강화된 인덱스 넣어줄수 있도록 
    /// 0일경우 AppController 에 장착된 장비정보로 대미지계산
    /// </summary>
    public static long GetItemTotalDamage(long rodItemIdx = 0, long reelItemIdx = 0, long fishLineItemIdx = 0)
    {
        // Sums rod, reel and fish line damage. A non-zero argument overrides the equipped item of
        // that type.
        long damage = 0;

        // AppController 의 EquipTool 정보
        EquipTool nowUse_TBRod = SingletonMonoBehaviour<AppController>.Instance.GetEquipTool(Global.ItemType.rod.ToString());
        EquipTool nowUse_TBReel = SingletonMonoBehaviour<AppController>.Instance.GetEquipTool(Global.ItemType.reel.ToString());
        EquipItem nowUse_TbFishLine = SingletonMonoBehaviour<AppController>.Instance.GetEquipItem(Global.ItemType.fish_line.ToString());

        long idx_rodModel = 0;
        long idx_reelModel = 0;
        long idx_lineModel = 0;

        // An argument of 0 means "use the equipped item", but only if that slot is in use.
        // Otherwise the index stays 0 and that part adds nothing.
        if (nowUse_TBRod.IsUse && rodItemIdx == 0) idx_rodModel = nowUse_TBRod.ItemIdx;
        else idx_rodModel = rodItemIdx;

        if (nowUse_TBReel.IsUse && reelItemIdx == 0) idx_reelModel = nowUse_TBReel.ItemIdx;
        else idx_reelModel = reelItemIdx;

        if (nowUse_TbFishLine.IsUse && fishLineItemIdx == 0) idx_lineModel = nowUse_TbFishLine.ItemIdx;
        else idx_lineModel = fishLineItemIdx;

        // An index of 0 or less, or a missing table row, contributes 0. For example, rod 12 with a
        // reel row of 5 and no line gives 17.
        if (0 < idx_rodModel)
        {
            TBRodEnchant tBRodEnchant = SingletonMonoBehaviour<TableManager>.Instance.GetRodEnchant(idx_rodModel);
            if (tBRodEnchant != null)
            {
                damage += tBRodEnchant.Damage;
            }
        }
        if (0 < idx_reelModel)
        {
            TBReelEnchant tBReelEnchant = SingletonMonoBehaviour<TableManager>.Instance.GetReelEnchant(idx_reelModel);
            if (tBReelEnchant != null)
            {
                damage += tBReelEnchant.Damage;
            }
        }
        if (0 < idx_lineModel)
        {
            TBFishLine tBFishLine = SingletonMonoBehaviour<TableManager>.Instance.GetFishLine(idx_lineModel);
            if (tBFishLine != null)
            {
                damage += tBFishLine.Damage;
            }
        }

        return damage;
    }
}
