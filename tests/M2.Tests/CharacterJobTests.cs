using M2UnityHost;
using UnityEngine;
using Xunit;

// Jobs 25-30 (characters and items), each run by a player's taps from the world map through the
// town's character and inventory buttons, against the server stand-ins.
[Collection("Client")]
public class CharacterJobTests
{
    readonly ClientFixture mClient;

    public CharacterJobTests(ClientFixture client)
    {
        mClient = client;
    }

    void ToTown()
    {
        Assert.True(mClient.Started, ClientFixture.State());
        mClient.Tap("TownListener");
        mClient.WaitForPage(UIPageKind.Page_Town_Main);
    }

    void OnTop(UIPageKind kind)
    {
        mClient.RunUntil(() => M2.UI.GetCurrentAdditivePageKind() == kind, kind.ToString());
    }

    [Fact]
    public void Job25_HeroRosterOpensTheTappedHero()
    {
        ToTown();
        int exceptions = EngineHost.Exceptions.Count;

        mClient.Tap("CharacterListener");
        OnTop(UIPageKind.Page_CharacterSelect);
        PageCharacterSelect roster = M2.UI.GetCurrentAdditivePage<PageCharacterSelect>();
        Assert.Equal(Player.Instance.NpcDic.Count, roster.CurrentCharacterLongList.Count);

        // The hero's icon in the list's first slot, then its growth button.
        mClient.Tap("CharacterContent/Slot0/Bundles0/SlotRoot/SLOT(Clone)/Listener");
        OnTop(UIPageKind.Page_CharacterInfo);
        mClient.Tap("NpcDevelopListener");
        OnTop(UIPageKind.Page_Class_Develop);
        Assert.True(M2.UI.GetCurrentAdditivePage<PageClassDevelop>().IsTargetEquipItemFill());
        Assert.Equal(exceptions, EngineHost.Exceptions.Count);

        mClient.ToWorldMap();
    }

    [Fact]
    public void Job27_InventoryExpandAddsSlots()
    {
        ToTown();
        int exceptions = EngineHost.Exceptions.Count;
        int before = Player.Instance.GetInventoryTotalSize();

        mClient.Tap("ExpendableListener");
        OnTop(UIPageKind.Page_ItemInventory);
        mClient.Tap("EquipItemTab/EventListener");
        mClient.Tap("EquipItemInventoryExtendListener");
        OnTop(UIPageKind.Page_InventoryExpand);
        mClient.Tap("ExpandListener");
        mClient.RunUntil(() => Player.Instance.GetInventoryTotalSize() > before, "the inventory's extension");

        Assert.Equal(10, (int)Player.Instance.GetPcData().InventoryExtendSize);
        Assert.Equal(10, mClient.Servers.Account.UserData.BasicInfo.InventoryExtendSize);
        Assert.Equal(exceptions, EngineHost.Exceptions.Count);

        mClient.ToWorldMap();
    }
}
