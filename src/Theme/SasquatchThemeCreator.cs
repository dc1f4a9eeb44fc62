/*
 * Builds the "Sasquatch" theme from DefaultThemeCreator's base builder. It replaces the
 * foreground, game-over screen, tap-to-start, shield, player sprite, jet-fire placement and bullet
 * settings with Sasquatch values. The base background and jet-fire sprite remain, since this file
 * never sets them again. It registers three enemies and, unlike the default theme, no Cow. The
 * using directive is there for the List of bullet sprite names.
 */
using System.Collections.Generic;

namespace Theme
{
    public static class SasquatchThemeCreator
    {
        public const string ThemeId = "Sasquatch";

        public static ThemeConfiguration Create()
        {
            // Four bullet frame names, passed as one list to SetPlayerBulletSpriteFilenames in
            // place of the single bullet name the base builder sets.
            var bulletSprites = new List<string>
            {
                "Sasquatch/Characters/bullets/bullets_0",
                "Sasquatch/Characters/bullets/bullets_1",
                "Sasquatch/Characters/bullets/bullets_2",
                "Sasquatch/Characters/bullets/bullets_3"
            };

            return DefaultThemeCreator.CreateDefaultBuilder(ThemeId)
                .SetForeground("Sasquatch/Background/game_background_3.1", 1.5f, 1.5f)
                .SetGameOverBackground("Sasquatch/game-over-sasquatch")
                .SetTapToStart(0.0303f, -4f, 2f)
                .SetTapToStartSprite("tap-start")
                .SetShieldBoost(0, 0, 1.7f, "shield-white")
                .SetPlayerSprite("Sasquatch/Characters/Bob", 1, 0.45f)
                .SetPlayerJetFirePositionAndScale(-1.75f, -1.25f, 0.3f, 0.3f)
                .SetPlayerBulletSpriteFilenames(bulletSprites)
                .SetPlayerBulletScale(0.1f)
                .SetPlayerBulletCollision(10f, 2f)
                .SetPlayerCollisionOffset(0.25f, 0f)
                .SetPlayerCollisionRect(3.6f, 4.05f)
                .AddEnemy(CreateMinionConfig())
                .AddEnemy(CreateJeffConfig())
                .AddEnemy(CreateSatelliteConfig())
                .Build();
        }

        /// <summary>
        /// Four single-image minions, one AddSprite each, sharing one scale and a 2.3f square
        /// collision.
        /// </summary>
        static Config.Enemy CreateMinionConfig()
        {
            return new Config.Enemy.Builder()
                .SetEnemyType(EnemyComponent.EnemyType.Normal)
                .SetScale(0.3f, 0.3f)
                .SetSpawnInterval(-1)
                .SetCollisionOffset(0, 0)
                .SetCollisionSize(2.3f, 2.3f)
                .AddSprite("Sasquatch/Characters/minion-1", 1f, 1f, 1)
                .AddSprite("Sasquatch/Characters/minion-2", 1f, 1f, 1)
                .AddSprite("Sasquatch/Characters/minion-3", 1f, 1f, 1)
                .AddSprite("Sasquatch/Characters/minion-4", 1f, 1f, 1)
                .Build();
        }

        static Config.Enemy CreateJeffConfig()
        {
            return new Config.Enemy.Builder()
                .SetEnemyType(EnemyComponent.EnemyType.MegaAlien)
                .SetScale(14f, 22f)
                .SetSpawnInterval(25)
                .SetCollisionOffset(0f, 0.02f)
                .SetCollisionSize(1.8f, 1.8f)
                .AddSprite("Sasquatch/Characters/Jeff", 1f, 1f, 1)
                .Build();
        }

        /// <summary>
        /// Collision is tall (2f by 7.42f) and shifted 0.6f on the second axis.
        /// </summary>
        static Config.Enemy CreateSatelliteConfig()
        {
            return new Config.Enemy.Builder()
                .SetEnemyType(EnemyComponent.EnemyType.Satellite)
                .SetSpawnInterval(15)
                .AddSprite("Sasquatch/Characters/satellite", 1f, 1f, 1)
                .SetScale(6f, 10f)
                .SetCollisionOffset(0f, 0.6f)
                .SetCollisionSize(2f, 7.42f)
                .Build();
        }
    }
}
