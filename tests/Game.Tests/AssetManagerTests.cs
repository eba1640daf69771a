/*
 * Starts a Player on an empty save so that AssetManager.Instance exists, then checks that loading
 * an address twice gives the same TextAsset, that an unknown sprite address gives null, and that
 * each Instantiate of a prefab address returns a new GameObject named after the address and
 * carrying a ColliderDetection.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// AssetManager's pools as the game's loaders use them.
/// </summary>
public class AssetManagerTests
{
    [Fact]
    public void EachAddressHasOnePoolThatSharesAssetsAndCopiesPrefabs()
    {
        new Player(Play.NewSave(), null).Start();
        AssetManager assets = AssetManager.Instance;

        TextAsset bricks = assets.LoadAsset<TextAsset>("BrickData");
        Assert.Contains("GT_Data_Environment_GoldBrick", bricks.text);
        Assert.Same(bricks, assets.LoadAsset<TextAsset>("BrickData"));
        Assert.Null(assets.LoadAsset<Sprite>("GT_Sprite_Role_Nobody"));

        GameObject first = assets.Instantiate("GT_Prefab_Item_Bullet");
        GameObject second = assets.Instantiate("GT_Prefab_Item_Bullet");
        Assert.NotSame(first, second);
        Assert.Equal("GT_Prefab_Item_Bullet", second.name);
        Assert.NotNull(second.GetComponent<ColliderDetection>());
    }
}
