/*
 * Plays matches through the full scene with simulated taps and frames. Enemies and bullets are
 * placed through spawn requests, and collisions through collision-event entities, so the game's
 * own systems create and resolve them. Spawn then takes the newest game entity as its result.
 * StartQuietMatch pushes the enemy spawn delay far out, so no generated enemy interferes with a
 * test's own enemies.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class MatchTests : SceneTest
{
    private static readonly Vector2 EnemyPosition = new Vector2(6, -3);

    [Fact]
    public void TapStartsTheMatchAndTheScoreCountsSeconds()
    {
        Load();
        Assert.Equal(StateComponent.State.TutorialCompleted, State);
        Jump();
        Assert.Equal(StateComponent.State.Game, State);
        Frames(125);
        // The match clock counts whole seconds: 125 frames give 2.
        Assert.Equal(2, Ctx.time.time.TimeSinceMatchStarted);
    }

    [Fact]
    public void AnEnemyReachingThePlayerEndsTheMatchAndTheGameOverScreenAddsTheScore()
    {
        // A fixed seed makes the generated enemies, and so the frame on which the match ends, the
        // same on each run.
        UnityEngine.Random.InitState(1);
        StartMatch();
        Shoot();
        // Jumps about once a second keep the player hovering in the enemies' path.
        for (var frame = 0; State == StateComponent.State.Game; frame++)
        {
            Assert.True(frame < 1200, "the match did not end");
            // Jump taps over two frames while other turns step one, so the 1200 guard counts loop
            // turns, not frames.
            if (frame % 65 == 0) Jump(); else Frames(1);
        }

        Assert.Equal(StateComponent.State.GameOver, State);
        var score = Ctx.time.time.TimeSinceMatchStarted;
        Assert.True(score > 0);
        // The explosion takes 2 s before the game-over screen shows.
        Frames(125);
        Assert.True(Scene.GameOverScreen.gameObject.activeInHierarchy);
        Assert.Equal(score, Scene.LastGameScore.GetValue());
        Assert.Equal(score, Scene.CoinCount.GetValue());
        Assert.Equal(score, Scene.TimeInGame.GetValue());
    }

    [Fact]
    public void EnemiesFollowTheDefaultThemesSpawnIntervals()
    {
        Load();
        for (var i = 0; i <= 75; i++)
        {
            // 76 requests with indexes 0 to 75; spawnEntityId below restores their order.
            Ctx.spawn.CreateEntity().AddSpawnEnemy(EnemyPosition);
        }
        Frames(2);

        var types = Ctx.game.GetEntities().Where(e => e.hasEnemy)
            .OrderBy(e => e.spawnEntityId.Id).Select(e => e.enemy.Type).ToList();
        Assert.Equal(76, types.Count);
        // Satellite every 15th, Jeff every 25th, cow every 12th; at a shared multiple the earlier wins.
        Assert.Equal(new[] { 12, 24, 36, 48, 72 }, Indexes(types, EnemyComponent.EnemyType.Cow));
        Assert.Equal(new[] { 15, 30, 45, 60, 75 }, Indexes(types, EnemyComponent.EnemyType.Satellite));
        Assert.Equal(new[] { 25, 50 }, Indexes(types, EnemyComponent.EnemyType.MegaAlien));
        // Index 0 and every index outside the three series is Normal. 60 is a 12th and a 15th and
        // goes to the satellite; 75 is a 15th and a 25th and also goes to it. That leaves 5 cows,
        // 5 satellites and 2 Jeffs, so 76 - 12 are normal.
        Assert.Equal(76 - 12, types.Count(t => t == EnemyComponent.EnemyType.Normal));
    }

    [Fact]
    public void ShotsSpendTheMagazineOfEightAndOneBulletComesBackEachHalfSecond()
    {
        StartMatch();
        var game = Ctx.game;
        Assert.Equal(8, game.bulletCounter.BulletCount);
        Assert.Equal(8, game.bulletCounter.MagazineSize);
        Frames(35);
        // 35 frames with a full magazine leave it at 8: refills do not go past MagazineSize.
        Assert.Equal(8, game.bulletCounter.BulletCount);

        game.ReplaceBulletCounter(0, 8);
        // Waits for a refill, so the next one is half a second away.
        for (var frame = 0; game.bulletCounter.BulletCount == 0; frame++)
        {
            Assert.True(frame < 40, "no bullet came back");
            Frames(1);
        }
        Shoot();
        Assert.Equal(0, game.bulletCounter.BulletCount);
        // The shot spent the one bullet and made a single bullet entity.
        Assert.Single(game.GetGroup(GameMatcher.Bullet).GetEntities());
        Frames(10);
        // The second shot, on an empty magazine, leaves the count at 0.
        Shoot();
        Assert.Equal(0, game.bulletCounter.BulletCount);
        Frames(12);
        Assert.Equal(0, game.bulletCounter.BulletCount);
        Frames(5);
        // Counting the two frames each Shoot takes, the count is still 0 at 26 frames after the
        // refill and is 1 by 31, which brackets the next refill.
        Assert.Equal(1, game.bulletCounter.BulletCount);
    }

    [Fact]
    public void ContactCostsThePlayerItsHealthOnlyInGame()
    {
        Load();
        var minion = Spawn(s => s.AddSpawnMinion(EnemyPosition));
        var player = Ctx.game.playerEntity;
        // Before the tap the state is not Game, so the contact leaves health at 1.
        Hit(player, minion);
        Assert.Equal(1, player.health.value);

        Jump();
        Hit(minion, player);
        // Once the match runs, the same contact, in either order, ends it.
        Assert.Equal(StateComponent.State.GameOver, State);
    }

    [Theory]
    [InlineData(false, false)]
    [InlineData(true, false)]
    [InlineData(false, true)]
    [InlineData(true, true)]
    public void BulletsAndTheShieldKillMinionsButNotSatellites(bool satellite, bool shield)
    {
        StartQuietMatch();
        var enemy = Spawn(s =>
        {
            if (satellite) s.AddSpawnSatellite(EnemyPosition);
            else s.AddSpawnMinion(EnemyPosition);
        });
        var player = Ctx.game.playerEntity;
        if (shield)
        {
            Ctx.boosts.CreateEntity().AddApplyShieldBoost(player);
            Frames(1);
        }
        var hitter = shield ? player : Bullet();
        var hitterId = hitter.entityId.id;

        Hit(hitter, enemy);
        // Rotation before the hit, used to measure the spin over the next 15 frames.
        var turn = enemy.view.gameObject.transform.localEulerAngles.z;
        Frames(15);

        Assert.Equal(!satellite, enemy.isEnemyInPreDeath);
        if (!satellite)
        {
            // The pre-death spin: one turn every 2 s.
            Assert.InRange((enemy.view.gameObject.transform.localEulerAngles.z - turn + 360) % 360, 40, 50);
        }
        Assert.Equal(!satellite, Ctx.audio.GetEntities().Any(a => a.hasSound && a.sound.FileName == "retro-death"));
        Assert.Equal(1, player.health.value);
        Assert.Equal(StateComponent.State.Game, State);
        // A bullet is gone after its hit while a shielded player stays, which the id lookup shows.
        Assert.Equal(shield, Ctx.game.GetEntityWithEntityId(hitterId) != null);
    }

    [Fact]
    public void JeffShrinksUnderHitsAndDiesAtHealthOne()
    {
        StartQuietMatch();
        var jeff = Spawn(s => s.AddSpawnJeff(EnemyPosition));
        var scale = jeff.scale.x;
        // Fourteen bullets bring Jeff down to health 1 without starting pre-death; the fifteenth
        // starts it.
        for (var hit = 0; hit < 14; hit++)
        {
            Hit(Bullet(), jeff);
            Assert.False(jeff.isEnemyInPreDeath);
        }
        Assert.Equal(1, jeff.health.value);
        // The last shrink tween writes the smaller scale back to the entity.
        Frames(15);
        Assert.True(jeff.scale.x < scale);

        Hit(Bullet(), jeff);
        Assert.True(jeff.isEnemyInPreDeath);
    }

    [Fact]
    public void LoadingCompletesAndTheFirstLaunchTimeIsStoredOnce()
    {
        Scene.WasTutorialShown.SetValue(true);
        Scene.Load();
        // Scene.Load is called directly, so the state is seen before the next frame.
        Assert.Equal(StateComponent.State.GameLoadingCompleted, State);
        Frames(1);
        Assert.Equal(StateComponent.State.TutorialCompleted, State);

        new GameObject("First").AddComponent<FirstLaunchTimeInitializer>().FirstLaunchTime = Scene.FirstLaunchTime;
        Frames(1);
        var stored = Scene.FirstLaunchTime.GetValue();
        // The stored value is DateTime.ToBinary written as a decimal string, dated within the last
        // minute.
        Assert.InRange(DateTime.FromBinary(long.Parse(stored)), DateTime.Now.AddMinutes(-1), DateTime.Now);
        new GameObject("Again").AddComponent<FirstLaunchTimeInitializer>().FirstLaunchTime = Scene.FirstLaunchTime;
        Frames(1);
        // A second initializer keeps the first value.
        Assert.Equal(stored, Scene.FirstLaunchTime.GetValue());
    }

    /// <summary>Starts a match and keeps the generator from spawning enemies of its own.</summary>
    private void StartQuietMatch()
    {
        StartMatch();
        Ctx.time.ReplaceEnemySpawnDelay(1e9f);
    }

    /// <summary>Places a spawn request as the game's systems do and returns the entity it made.</summary>
    private static GameEntity Spawn(Action<SpawnEntity> request)
    {
        request(Ctx.spawn.CreateEntity());
        Frames(2);
        // The two frames let the spawn systems make the entity, and the newest one by creation
        // index is taken as the spawned one.
        return Ctx.game.GetEntities().OrderBy(e => e.creationIndex).Last();
    }

    /// <summary>A bullet flying away from everything, at the bottom left.</summary>
    private static GameEntity Bullet()
    {
        return Spawn(s => s.AddSpawnBullet(new Vector3(-4, -4.5f, 0), Quaternion.Euler(0, 0, 180)));
    }

    private static void Hit(GameEntity entity, GameEntity other)
    {
        // Collisions are resolved from ids, so both entities need an entityId; the frame runs the
        // collision systems.
        Ctx.collision.CreateEntity().AddCollisionEvent(entity.entityId.id, other.entityId.id, new Vector2(1500, 0));
        Frames(1);
    }

    private static int[] Indexes(System.Collections.Generic.List<EnemyComponent.EnemyType> types, EnemyComponent.EnemyType type)
    {
        // Positions in the list that hold the type, in ascending order.
        return Enumerable.Range(0, types.Count).Where(i => types[i] == type).ToArray();
    }
}
