using System.Text.RegularExpressions;
using Xunit;

/// <summary>Issue 15: the smaller components the scenes carry, where a player reaches them.</summary>
[Collection("game")]
public class ComponentsTests
{
    [Fact]
    public void APlayerSeesTheTrialPacketCracksAnEggAndDragsTheMap()
    {
        int from = Server.Log.Length;
        // Next to store 1 (考拉咖啡); stores 2 and 3 are 320 m and 450 m away.
        using var s = new Session("--dev --lat 23.1512 --lon 113.3235");
        var map = Steps.NewPlayerToMap(s, Server.NewPhone());

        // NewUserRedBagController: the new player's trial packet page showed the 10.00 yuan, and it closes.
        Assert.Matches("Component NewUserRedBag\\s+Text MoneyLabel \"10.00\"", s.Output);
        Assert.DoesNotContain("Component NewUserRedBag", map);

        // QuickTapTest: tapping the avatar shows a tip with its name.
        Assert.Contains("tip: 触摸Figure", s.Do("tap Figure"));

        // JiDanClickController + BrokenEgg: in the AR view of the store, the tapped egg cracks when its "Move" state ends.
        s.Play("tap StoreFloor(Clone)#1", "pick RedBagList 0", "click ButtonRedBagGet");
        Assert.Contains("tap: Koala, EggMid, EggLeft, EggRight", Steps.Until(s, "scenes: MapScene, GameHUD, ARScene"));
        Assert.Contains("tap: Koala, EggMid, EggLeft (cracked), EggRight", s.Do("tap EggLeft"));

        // ImageDownHelper: the store's avatar (map floors, floor list, AR view) and the player's own avatar
        // (map HUD, AR HUD) are each downloaded once.
        string log = Server.Log.Substring(from);
        Assert.Single(Regex.Matches(log, @"GET /avatar/store-1\.png!60x60 -> 200"));
        Assert.Single(Regex.Matches(log, @"GET /avatar/u\d+\.png -> 200"));

        // DragEventControll: back on the map, a drag 700 m west moves the position, the places are fetched
        // there, and those over 500 m from it (stores 1 and 2) leave the map.
        s.Do("click ButtonBack");
        var dragged = s.Do("drag -700 0");
        Assert.Contains("map: 23.151199,113.316663", dragged);
        Assert.Contains("Location \"珠江面包房附近 23.1512,113.3167\"", Steps.Until(s, "113.3167\""));
        Assert.Matches("GetStorePackList uid=\\d+ \\{\"latitude\":23\\.1511\\d+,\"longitude\":113\\.31666", Server.Log.Substring(from));
        Assert.Contains("Panel Place(Clone) (23.152991,113.319489)", s.Screen);
        Assert.DoesNotContain("(23.151191,113.323489)", s.Screen);
        Assert.DoesNotContain("(23.148891,113.321489)", s.Screen);
    }
}
