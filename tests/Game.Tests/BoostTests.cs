/*
 * Tests the boosts and the pickups that refill them. Pressing a boost button spends one from
 * stock. The shield kills a touching minion but not a satellite, then blinks and runs out. The
 * bullet boost fires a burst and a three-way spread. Lightning puts every enemy into pre-death and
 * paralyses pickups. Pickups appear on a timer and are collected by flying into or shooting them,
 * never by enemies. The helpers set stock exactly, press buttons and spawn entities, then wait a
 * few frames so the systems act.
 */
using System;
using System.Linq;
using Boosts;
using UnityEngine;
using Xunit;

public class BoostTests : SceneTest
{
    private static GameEntity Player => Ctx.game.playerEntity;

    [Fact]
    public void ShieldTakesOneFromTheStockAndKillsWhatTouchesThePlayer()
    {
        StartMatch();
        Stock(Constants.ShieldBoostItemId, 1);
        Click(PickupComponent.PickupType.Shield);
        Assert.Equal(0, Scene.ItemStorage.GetItemCount(Constants.ShieldBoostItemId));
        Assert.True(Player.hasShieldBoost);

        // The minion appears 2 units right of the player. Within the three frames Spawn waits, the
        // shield has put it into pre-death, and the player keeps full health and stays in the Game
        // state.
        var minion = Spawn(s => s.AddSpawnMinion(Player.position.value + new Vector2(2, 0)));
        Assert.True(minion.isEnemyInPreDeath);
        Assert.Equal(1f, Player.health.value);
        Assert.Equal(StateComponent.State.Game, State);
    }

    [Fact]
    public void BulletBoostMakesEachShotThreeBullets()
    {
        StartMatch();
        Stock(Constants.BulletBoostItemId, 1);
        Click(PickupComponent.PickupType.Bullet);
        Assert.True(Player.hasBulletBoost);
        var magazine = Ctx.game.bulletCounter.BulletCount;
        // After 40 frames the burst has produced 9 bullets without taking any from the magazine.
        Frames(40);
        // The boost's burst: three shots of three bullets that leave the magazine alone.
        Assert.Equal(9, Bullets().Length);
        Assert.Equal(magazine, Ctx.game.bulletCounter.BulletCount);

        var before = Bullets();
        Shoot();
        var aim = Player.shootBullet.Rotation;
        // Each new bullet's angle is measured from the aim and wrapped into 0 to 360. For example,
        // with aim 90, a bullet at 75 gives (75 - 90 + 360) % 360 = 345, so the spread is the aim
        // plus and minus 15.
        var angles = Bullets().Except(before).Select(b => Math.Round((b.rotation.Value.eulerAngles.z - aim + 360) % 360));
        Assert.Equal(new[] { 0d, 15d, 345d }, angles.OrderBy(z => z));
    }

    [Fact]
    public void LightningSendsEveryEnemyIntoPreDeathAndParalysesPickups()
    {
        StartMatch();
        var minion = Spawn(s => s.AddSpawnMinion(new Vector2(5, 2)));
        var satellite = Spawn(s => s.AddSpawnSatellite(new Vector2(5, -2)));
        var pickup = Spawn(s => s.AddSpawnShieldBoost(new Vector2(3, 0)));
        Stock(Constants.LightningBoostItemId, 1);
        Click(PickupComponent.PickupType.Lightning);
        Frames(1);
        Assert.True(minion.isEnemyInPreDeath);
        Assert.True(satellite.isEnemyInPreDeath);
        Assert.True(pickup.isParalyzeMovement);
        Assert.Equal(0, Scene.ItemStorage.GetItemCount(Constants.LightningBoostItemId));
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void ShieldComesFromTheStockOrTheDebugKeyOnly(bool debugKey)
    {
        StartMatch();
        // With the debug key the stock is 1, and the last assertion shows the key leaves it at 1.
        // Without the key the stock is 0, so the click gives no shield and the count stays 0.
        var stock = debugKey ? 1 : 0;
        Stock(Constants.ShieldBoostItemId, stock);
        if (debugKey)
        {
            EngineHost.PressKey(KeyCode.J);
            Frames(2);
        }
        else
        {
            Click(PickupComponent.PickupType.Shield);
        }

        Assert.Equal(debugKey, Player.hasShieldBoost);
        Assert.Equal(stock, Scene.ItemStorage.GetItemCount(Constants.ShieldBoostItemId));
    }

    [Fact]
    public void ShieldBlinksInItsLastStepsAndRunsOutWithTheClock()
    {
        StartMatch();
        EngineHost.PressKey(KeyCode.J);
        Frames(2);
        // This restarts the shield with 5 from the current clock. The waits of 90, 150 and 390
        // frames then bracket the start of the blinking and the shield's end.
        Player.ReplaceShieldBoost(5, Ctx.time.time.CurrentTime);
        var view = Player.view.gameObject.GetComponent<ShieldBoostView>();
        Frames(90);
        Assert.False(view.IsBlinking);
        Frames(60);
        Assert.True(view.IsBlinking);
        Frames(240);
        Assert.False(Player.hasShieldBoost);
    }

    [Fact]
    public void ShieldLeavesASatelliteAlive()
    {
        StartMatch();
        EngineHost.PressKey(KeyCode.J);
        Frames(2);
        var satellite = Spawn(s => s.AddSpawnSatellite(Player.position.value + new Vector2(2, 0)));
        Assert.False(satellite.isEnemyInPreDeath);
        Assert.Equal(1f, Player.health.value);
    }

    [Fact]
    public void PickupAppearsAfterItsInterval()
    {
        StartMatch();
        var pickups = Ctx.game.GetGroup(GameMatcher.Pickup);
        // This stops 30 frames short of the interval, as 60 frames a second. An interval of 10
        // would give 570 frames with no pickup. After 60 more frames (630 in all), there is one.
        Frames((int)(Constants.PickupSpawnInterval * 60) - 30);
        Assert.Equal(0, pickups.count);
        Frames(60);
        Assert.Equal(1, pickups.count);
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void FlyingIntoOrShootingAPickupAddsOneToItsStock(bool shoot)
    {
        StartMatch();
        // For the shot, the pickup is placed at (5, 0). For flying into it, it goes 4 units right
        // of the player.
        Ctx.spawn.CreateEntity().AddSpawnBulletBoost(shoot ? new Vector2(5, 0) : Player.position.value + new Vector2(4, 0));
        Frames(3);
        if (shoot)
        {
            Shoot();
        }

        Frames(60);
        Assert.Equal(1, Scene.ItemStorage.GetItemCount(Constants.BulletBoostItemId));
        Assert.Equal(0, Ctx.game.GetGroup(GameMatcher.Pickup).count);
        // The contact without a shield leaves no collision entity behind.
        Assert.Equal(0, Ctx.collision.count);
    }

    [Fact]
    public void AnEnemyTouchingAPickupLeavesIt()
    {
        StartMatch();
        var pickup = Spawn(s => s.AddSpawnLightningBoost(new Vector2(6, 0)));
        // The minion starts half a unit from the pickup, so they overlap at once. Ten frames later
        // the pickup is still there and its stock is unchanged.
        Spawn(s => s.AddSpawnMinion(new Vector2(6.5f, 0)));
        Frames(10);
        Assert.True(pickup.hasPickup);
        Assert.Equal(0, Scene.ItemStorage.GetItemCount(Constants.LightningBoostItemId));
    }

    private void Stock(string item, int count)
    {
        // The change is the difference from the current count, so the stock ends exactly at count.
        // For example, 3 held and a count of 1 gives a change of -2.
        Scene.ItemStorage.ApplyChangeToItemCount(item, count - Scene.ItemStorage.GetItemCount(item));
        Frames(1);
    }

    private void Click(PickupComponent.PickupType type)
    {
        // This presses the first button of that boost type, then waits two frames for the press to
        // take effect.
        Scene.BoostButtons.First(b => b.Type == type).GetComponent<Core.UI.AeroButton>().Press();
        Frames(2);
    }

    private static GameEntity[] Bullets() => Ctx.game.GetGroup(GameMatcher.Bullet).GetEntities();

    /// <summary>Asks for an entity as the game's spawn systems are asked, and returns it a few frames on.</summary>
    private static GameEntity Spawn(Action<SpawnEntity> request)
    {
        // The snapshot is taken before the request. Single throws unless the request leads to
        // exactly one new game entity within three frames.
        var before = Ctx.game.GetEntities();
        request(Ctx.spawn.CreateEntity());
        Frames(3);
        return Ctx.game.GetEntities().Except(before).Single();
    }
}
