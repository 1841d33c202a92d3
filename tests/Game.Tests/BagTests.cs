/*
 * Tests for the bag and tool inventory. Each test talks to the running game through Packet
 * requests and checks either the reply dictionary or the virtual DB singletons, which the tests
 * also edit directly to set up a case. The asserted numbers imply a start of 1000 gold and four
 * bag entries. A reply code of 1000 is what every passing request here is checked against.
 */
using System;
using System.Collections;
using System.Linq;
using Xunit;
using Zenderex.Network;

public class BagTests : GameTest
{
    /// <summary>
    /// xUnit builds a fresh class instance for every test, so StartGame runs once per test and each
    /// test starts from its own game.
    /// </summary>
    readonly AppController m_app;

    public BagTests()
    {
        m_app = StartGame();
    }

    /// <summary>
    /// Sends ItemBag and turns the reply's "items" list into dictionaries, in the order the server
    /// sent them.
    /// </summary>
    IDictionary[] Bag() => ((IList)Reply(cb => Packet.ItemBag(m_app.UIdx, m_app.AdmitCode, m_app.gameObject, cb))["items"]).Cast<IDictionary>().ToArray();

    /// <summary>
    /// Adds a stack straight into the item inventory. The returned number is the new entry's
    /// user_item_idx, which later requests use to address it.
    /// </summary>
    static long Give(string type, long idx, int count) => VirtualUserItemInventoryDB.get().addItem(type, idx, count, "n");

    /// <summary>
    /// Single throws unless the tool inventory holds exactly one rod, so every test that calls this
    /// depends on the starting game owning one rod.
    /// </summary>
    static VirtualInventoryItem Rod() => VirtualUserToolInventoryDB.get().items.Single(i => i.item_type == "rod");

    [Fact]
    public void TheBagListsItemsThenTools()
    {
        // Items come before tools, so the rod is listed after the reel even though it was not
        // added last.
        Assert.Equal(new[] { "fish_line", "fish_bait", "reel", "rod" }, Bag().Select(i => (string)i["item_type"]));
    }

    [Fact]
    public void ExtendingTheBagTakesItsPriceUpToTheMaximum()
    {
        // One extension brings the bag to 25 and costs 300 gold (1000 − 300 = 700).
        Assert.Equal(25L, Reply(cb => Packet.BagExtend(m_app.UIdx, m_app.AdmitCode, m_app.gameObject, cb))["bag_size"]);
        Assert.Equal(700, VirtualUserGameDB.get().gold);

        // 299 is one gold short of the 300 price.
        VirtualUserGameDB.get().gold = 299;
        Assert.Equal((long)eServerError.ERR_NOT_ENOUGH_GOLD, Code(Reply(cb => Packet.BagExtend(m_app.UIdx, m_app.AdmitCode, m_app.gameObject, cb))));
        // A size of 40 is refused before any price check.
        VirtualUserGameDB.get().bag_size = 40;
        Assert.Equal((long)eServerError.ERR_CAN_NOT_MORE_EXTEND_BAG_SIZE, Code(Reply(cb => Packet.BagExtend(m_app.UIdx, m_app.AdmitCode, m_app.gameObject, cb))));
    }

    [Fact]
    public void AFullBagRefusesNewItemsButNotMoreOfAStackOrACurrency()
    {
        // The request is checked as a whole, and each call resends the list built up so far.
        var items = new CS_EnoughInventoryFreeSpaceItems();
        items.items.Add(new CS_EnoughInventoryFreeSpaceItems.Item { itemType = "fish_line", itemIdx = 1 });
        Assert.Equal(1000L, Code(Reply(cb => Packet.EnoughInventoryFreeSpace(m_app.UIdx, m_app.AdmitCode, items, m_app.gameObject, cb))));

        // Sixteen rod entries of idx 1 still pass alongside the fish line.
        for (int i = 0; i < 16; i++)
            items.items.Add(new CS_EnoughInventoryFreeSpaceItems.Item { itemType = "rod", itemIdx = 1 });
        Assert.Equal(1000L, Code(Reply(cb => Packet.EnoughInventoryFreeSpace(m_app.UIdx, m_app.AdmitCode, items, m_app.gameObject, cb))));
        // A currency entry does not change the result.
        items.items.Add(new CS_EnoughInventoryFreeSpaceItems.Item { itemType = "currency", itemIdx = 1 });
        Assert.Equal(1000L, Code(Reply(cb => Packet.EnoughInventoryFreeSpace(m_app.UIdx, m_app.AdmitCode, items, m_app.gameObject, cb))));

        // A new ticket type is the entry that tips this accumulated request over the free space.
        items.items.Add(new CS_EnoughInventoryFreeSpaceItems.Item { itemType = "ticket", itemIdx = 8 });
        Assert.Equal((long)eServerError.ERR_NOT_ENOUGH_BAG_SIZE, Code(Reply(cb => Packet.EnoughInventoryFreeSpace(m_app.UIdx, m_app.AdmitCode, items, m_app.gameObject, cb))));
    }

    [Fact]
    public void EnchantRaisesTheToolARowForGoldOrATicket()
    {
        // A normal ("n") enchant leaves the rod at item_idx 2 with 150 durability and costs 200
        // gold.
        Assert.Equal("s", Reply(cb => Packet.ItemEnchant(m_app.UIdx, m_app.AdmitCode, "n", Rod().idx, "rod", m_app.gameObject, cb))["enchant"]);
        Assert.Equal(2, Rod().item_idx);
        Assert.Equal(150, Rod().item_count);
        Assert.Equal(800, VirtualUserGameDB.get().gold);

        // A master ("m") enchant needs a ticket of idx 7, and the bag has none yet.
        Assert.Equal((long)eServerError.ERR_NOT_ENOUGH_MASTER_ENCHANT_TICKET, Code(Reply(cb => Packet.ItemEnchant(m_app.UIdx, m_app.AdmitCode, "m", Rod().idx, "rod", m_app.gameObject, cb))));
        Give("ticket", 7, 1);
        // ToolEnchantTicket counts master tickets, and the master enchant below spends the one
        // given here, taking the count back to 0.
        Assert.Equal(1L, Reply(cb => Packet.ToolEnchantTicket(m_app.UIdx, m_app.AdmitCode, m_app.gameObject, cb))["master"]);
        Assert.Equal("s", Reply(cb => Packet.ItemEnchant(m_app.UIdx, m_app.AdmitCode, "m", Rod().idx, "rod", m_app.gameObject, cb))["enchant"]);
        Assert.Equal(0L, Reply(cb => Packet.ToolEnchantTicket(m_app.UIdx, m_app.AdmitCode, m_app.gameObject, cb))["master"]);

        // After a normal and a master enchant, a further normal enchant is refused.
        Assert.Equal((long)eServerError.ERR_CAN_NOT_ENCHANT_ITEM, Code(Reply(cb => Packet.ItemEnchant(m_app.UIdx, m_app.AdmitCode, "n", Rod().idx, "rod", m_app.gameObject, cb))));
        // 99 is a tool index the user does not own.
        Assert.Equal((long)eServerError.ERR_USER_NOT_HAVE_TOOL, Code(Reply(cb => Packet.ItemEnchant(m_app.UIdx, m_app.AdmitCode, "n", 99, "rod", m_app.gameObject, cb))));
    }

    [Fact]
    public void EvolutionTakesTheBreakthroughItemTheMaterialsScreenShows()
    {
        // Row 3 is set so that the next step is an evolution that needs a breakthrough item.
        Rod().item_idx = 3;
        IDictionary materials = Reply(cb => Packet.Materials(m_app.UIdx, m_app.AdmitCode, Rod().idx, m_app.gameObject, cb));
        // The materials screen reports the breakthrough item the player has, and with none the
        // evolution below fails.
        Assert.Equal(0L, ((IDictionary)materials["item"])["count"]);
        Assert.Equal((long)eServerError.ERR_USER_MATERIAL_NOT_ENOUGH, Code(Reply(cb => Packet.ItemEvolution(m_app.UIdx, m_app.AdmitCode, Rod().idx, m_app.gameObject, cb))));

        // A ticket of idx 20 is the item the materials screen counts for this row.
        Give("ticket", 20, 1);
        Assert.Equal(1L, ((IDictionary)Reply(cb => Packet.Materials(m_app.UIdx, m_app.AdmitCode, Rod().idx, m_app.gameObject, cb))["item"])["count"]);
        Assert.Equal(1000L, Code(Reply(cb => Packet.ItemEvolution(m_app.UIdx, m_app.AdmitCode, Rod().idx, m_app.gameObject, cb))));
        // Evolution moves the rod from row 3 to row 10 and sets its durability to 300.
        Assert.Equal(10, Rod().item_idx);
        Assert.Equal(300, Rod().item_count);
        Assert.Equal((long)eServerError.ERR_USER_NOT_HAVE_TOOL, Code(Reply(cb => Packet.Materials(m_app.UIdx, m_app.AdmitCode, 99, m_app.gameObject, cb))));
    }

    [Fact]
    public void RepairRestoresDurabilityForGoldAPoint()
    {
        // From 40 to 100 is 60 points, and the 120 gold paid (1000 − 880) makes it 2 gold a point.
        Rod().item_count = 40;
        IDictionary repaired = Reply(cb => Packet.ToolRepair(m_app.UIdx, m_app.AdmitCode, Rod().idx, "rod", m_app.gameObject, cb));
        Assert.Equal(100L, repaired["item_count"]);
        Assert.Equal(880L, repaired["gold"]);

        // From 0 a full repair needs 100 points × 2 = 200 gold, one more than the 199 left here.
        Rod().item_count = 0;
        VirtualUserGameDB.get().gold = 199;
        Assert.Equal((long)eServerError.ERR_NOT_ENOUGH_GOLD, Code(Reply(cb => Packet.ToolRepair(m_app.UIdx, m_app.AdmitCode, Rod().idx, "rod", m_app.gameObject, cb))));
    }

    [Fact]
    public void EquippingReplacesTheItemOfItsType()
    {
        // A second fish line, idx 2, is added next to the starting one.
        long line = Give("fish_line", 2, 5);
        IDictionary equipped = Reply(cb => Packet.ItemEquip(m_app.UIdx, m_app.AdmitCode, line, "fish_line", m_app.gameObject, cb));
        Assert.Equal(2L, equipped["item_idx"]);
        // After equipping, only the idx 2 line is marked "y", so the starting line lost its mark.
        Assert.Equal(new[] { 2L }, Bag().Where(i => (string)i["item_type"] == "fish_line" && (string)i["equipped"] == "y").Select(i => (long)i["item_idx"]));

        Assert.Equal((long)eServerError.ERR_ALREADY_EQUIPPED_ITEM, Code(Reply(cb => Packet.ItemEquip(m_app.UIdx, m_app.AdmitCode, line, "fish_line", m_app.gameObject, cb))));
        // Tickets are not equippable.
        Assert.Equal((long)eServerError.ERR_CAN_NOT_EQUIP_ITEM, Code(Reply(cb => Packet.ItemEquip(m_app.UIdx, m_app.AdmitCode, Give("ticket", 8, 1), "ticket", m_app.gameObject, cb))));
    }

    [Fact]
    public void SellingAStackPaysItsPriceButNotWhenEquipped()
    {
        // Ten baits of idx 2 sell for 20 gold in total, and the whole stack leaves the bag.
        long baits = Give("fish_bait", 2, 10);
        Assert.Equal(1020L, Reply(cb => Packet.ItemSell(m_app.UIdx, m_app.AdmitCode, baits, "fish_bait", m_app.gameObject, cb))["gold"]);
        Assert.DoesNotContain(Bag(), i => (long)i["user_item_idx"] == baits);

        // The starting rod cannot be sold.
        Assert.Equal((long)eServerError.ERR_CAN_NOT_SELL, Code(Reply(cb => Packet.ItemSell(m_app.UIdx, m_app.AdmitCode, Rod().idx, "rod", m_app.gameObject, cb))));
    }

    [Fact]
    public void AnExpTicketGivesItsExpAndLevelUps()
    {
        // Ticket idx 8 is an exp ticket.
        long ticket = Give("ticket", 8, 1);

        IDictionary used = Reply(cb => Packet.ItemUseExp(m_app.UIdx, m_app.AdmitCode, ticket, m_app.gameObject, cb));

        // Its 200 exp gives level 2 with 100 left over, which matches level 1 needing 100.
        Assert.Equal(2L, used["level"]);
        Assert.Equal(100L, used["exp"]);
        Assert.Equal(1L, used["isGift"]);
        // The single ticket was used up, so a second use finds no item.
        Assert.Equal((long)eServerError.ERR_USER_ITEM_NOT_EXIST, Code(Reply(cb => Packet.ItemUseExp(m_app.UIdx, m_app.AdmitCode, ticket, m_app.gameObject, cb))));
    }

    [Fact]
    public void AGrowUpTicketBringsAKeptFishsDateForward()
    {
        // A kept fish due to finish growing five hours from now.
        VirtualUserWaterTankDB.WaterTank fish = VirtualUserWaterTankDB.createWaterTank();
        DateTime grown = DateTime.Now.AddHours(5);
        fish.max_date = grown.ToString();
        VirtualUserWaterTankDB.get().waterTanks.Add(fish);
        long ticket = Give("ticket", 12, 1);

        Assert.Equal(1000L, Code(Reply(cb => Packet.WaterTankItemUseGrowup(m_app.UIdx, m_app.AdmitCode, ticket, fish.idx, m_app.gameObject, cb))));
        // The grow-up ticket (idx 12) moves the date two hours earlier. Comparing ToString forms
        // ignores sub-second differences.
        Assert.Equal(grown.AddHours(-2).ToString(), fish.max_date);
        // An exp ticket cannot be used on a fish.
        Assert.Equal((long)eServerError.ERR_CAN_NOT_USE_THIS_ITEM, Code(Reply(cb => Packet.WaterTankItemUseGrowup(m_app.UIdx, m_app.AdmitCode, Give("ticket", 8, 1), fish.idx, m_app.gameObject, cb))));
    }

    [Fact]
    public void AMaterialTicketOpensIntoAnEvolutionMaterial()
    {
        // One stack of two material tickets; each use opens one ticket.
        long ticket = Give("ticket", 20, 2);

        Reply(cb => Packet.ItemUseMaterial(m_app.UIdx, m_app.AdmitCode, ticket, m_app.gameObject, cb));
        Reply(cb => Packet.ItemUseMaterial(m_app.UIdx, m_app.AdmitCode, ticket, m_app.gameObject, cb));

        // Both uses land on one material row, idx 1 with count 2, rather than two separate rows.
        IDictionary material = ((IList)Reply(cb => Packet.MaterialsAll(m_app.UIdx, m_app.AdmitCode, m_app.gameObject, cb))["materials"]).Cast<IDictionary>().Single();
        Assert.Equal(1L, material["material_idx"]);
        Assert.Equal(2L, material["material_count"]);
    }

    [Fact]
    public void APotionOfTimeRefillsTheAutoCount()
    {
        // With no potion (ticket idx 1) the request is refused.
        Assert.Equal((long)eServerError.ERR_USER_TICKET_NOT_ENOUGH, Code(Reply(cb => Packet.ItemClearCount(m_app.UIdx, m_app.AdmitCode, m_app.gameObject, cb))));
        Give("ticket", 1, 2);
        VirtualUserGameDB.get().max_auto_count = 10;

        Assert.Equal(1L, Reply(cb => Packet.ItemClearCount(m_app.UIdx, m_app.AdmitCode, m_app.gameObject, cb))["time_pass"]);
        // Using the potion sets auto_count back to max_auto_count.
        Assert.Equal(10, VirtualUserGameDB.get().auto_count);
    }
}
