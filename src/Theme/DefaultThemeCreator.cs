/*
 * Builds the configuration for the theme whose Id is "Default". It also supplies the shared base
 * builder that the Pixelart, Sasquatch and Sketch creators start from. CreateDefaultBuilder
 * returns an unbuilt ThemeConfiguration.Builder already loaded with background, foreground,
 * tap-to-start, shield, player sprite, bullet and jet-fire settings, so callers can keep chaining
 * before Build. Create takes that builder and adds player rotation and collision values plus a
 * second shield setting. It then attaches four enemy configurations from private helpers and
 * builds.
 */
using UnityEngine;

namespace Theme
{
    public static class DefaultThemeCreator
    {
        /// <summary>
        /// The same constant is passed to CreateDefaultBuilder in Create and compared against the
        /// current theme Id in RenderPlayerJumpAnimationSystem, so both follow this one string.
        /// </summary>
        public const string ThemeId = "Default";

        public static ThemeConfiguration Create()
        {
            return CreateDefaultBuilder(ThemeId)
                .SetPlayerRotation(7f)
                .SetPlayerJetFireRotation(-7f)
                .SetPlayerCollisionOffset(-0.26f, 0.29f)
                .SetPlayerCollisionRadius(1.65f)
                .SetShieldBoost(-0.26f, 0, 1.47f, "shield-white")
                .AddEnemy(CreateMinionConfig())
                .AddEnemy(CreateJeffConfig())
                .AddEnemy(CreateSatelliteConfig())
                .AddEnemy(CreateCowConfig())
                .Build();
        }

        /// <summary>
        /// Returns the builder without calling Build, so each theme can keep setting or adding
        /// values and must finish with Build itself. The themeId argument goes to the Builder
        /// constructor.
        /// </summary>
        public static ThemeConfiguration.Builder CreateDefaultBuilder(string themeId)
        {
            return new ThemeConfiguration.Builder(themeId)
                .SetBackground("pozadina", 1.2f, 1.2f)
                .SetGameOverBackground("game-over-screen")
                .SetForeground("game-background", 1.2f, 1.2f)
                .SetTapToStart(0.17f, -4f, 2f)
                .SetShieldBoost(0, 0, 0.2f, "shield-white")
                .SetPlayerSprite("bob-animation", 6, 0.45f)
                .SetPlayerShootingPositionOffset(new Vector3(1.25f, 0, 0))
                .SetPlayerBulletSpriteFilename("bullet")
                .SetPlayerBulletCollision(0.62f, 0.13f)
                .SetPlayerJetFireSpriteFilename("bob-fire")
                .SetPlayerJetFirePositionAndScale(-2.7f, -1.15f, 0.3f, 0.3f);
        }

        /// <summary>
        /// These helpers have no access modifier and so are private, which is why every other theme
        /// creator defines its own set of enemy helpers.
        /// </summary>
        static Config.Enemy CreateMinionConfig()
        {
            // Minions get a spawn interval of -1, while the three special enemies below use 25, 15
            // and 12. The twelve AddSprite calls take three frames (_0 to _2) from each of four
            // minion sprite folders.
            return new Config.Enemy.Builder()
                .SetEnemyType(EnemyComponent.EnemyType.Normal)
                .SetScale(0.4f, 0.4f)
                .SetSpawnInterval(-1)
                .SetCollisionOffset(-0.11f, 0)
                .SetCollisionSize(1.66f, 1.66f)
                .AddSprite("minions-1/minions-1_0", 1f, 1f, 1)
                .AddSprite("minions-1/minions-1_1", 1f, 1f, 1)
                .AddSprite("minions-1/minions-1_2", 1f, 1f, 1)
                .AddSprite("minions-2/minions-2_0", 1f, 1f, 1)
                .AddSprite("minions-2/minions-2_1", 1f, 1f, 1)
                .AddSprite("minions-2/minions-2_2", 1f, 1f, 1)
                .AddSprite("minions-3/minions-3_0", 1f, 1f, 1)
                .AddSprite("minions-3/minions-3_1", 1f, 1f, 1)
                .AddSprite("minions-3/minions-3_2", 1f, 1f, 1)
                .AddSprite("minions-4/minions-4_0", 1f, 1f, 1)
                .AddSprite("minions-4/minions-4_1", 1f, 1f, 1)
                .AddSprite("minions-4/minions-4_2", 1f, 1f, 1)
                .Build();
        }

        /// <summary>
        /// The scale is not uniform (17 by 22), unlike the minion and cow configurations, which use
        /// equal values.
        /// </summary>
        static Config.Enemy CreateJeffConfig()
        {
            return new Config.Enemy.Builder()
                .SetEnemyType(EnemyComponent.EnemyType.MegaAlien)
                .SetScale(17f, 22f)
                .SetSpawnInterval(25)
                .SetCollisionOffset(0f, 1f)
                .SetCollisionSize(1.73f, 1.73f)
                .AddSprite("alien", 1f, 1f, 1)
                .Build();
        }

        /// <summary>
        /// The collision box is much wider than tall (4.98f by 0.95f), and this is the only entry
        /// here whose first AddSprite number is 2f instead of 1f.
        /// </summary>
        static Config.Enemy CreateSatelliteConfig()
        {
            return new Config.Enemy.Builder()
                .SetEnemyType(EnemyComponent.EnemyType.Satellite)
                .SetSpawnInterval(15)
                .AddSprite("satellite-72", 2f, 1f, 1)
                .SetScale(8f, 14f)
                .SetCollisionOffset(0f, 0.04f)
                .SetCollisionSize(4.98f, 0.95f)
                .Build();
        }

        /// <summary>
        /// This is the only enemy in the default theme with a death sound, passed as a sound name
        /// and a float.
        /// </summary>
        static Config.Enemy CreateCowConfig()
        {
            return new Config.Enemy.Builder()
                .SetEnemyType(EnemyComponent.EnemyType.Cow)
                .SetSpawnInterval(12)
                .AddSprite("cow-5", 1f, 1f, 1)
                .SetScale(0.7f, 0.7f)
                .SetCollisionOffset(-0.11f, 0f)
                .SetCollisionSize(1.66f, 1.66f)
                .SetDeathSound("cow-death", 0.3f)
                .Build();
        }
    }
}
