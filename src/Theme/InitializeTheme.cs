/*
 * Builds the Spacey and Vice theme configurations and holds the ThemeController singleton that
 * stores the active ThemeConfiguration. LoadTheme maps a theme id to its creator and replaces
 * CurrentTheme, which the GameOver hooks read in Awake. Each creator starts from
 * DefaultThemeCreator.CreateDefaultBuilder with its id and overrides visuals and collision
 * settings. It then adds three enemy configurations, of types Normal, MegaAlien and Satellite, and
 * builds the result.
 */
using Core.Extensions;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Theme
{
    public static class SpaceyThemeCreator {
        /// <summary>
        /// ThemeController.LoadTheme matches against this constant, so changing the string changes
        /// the id that selects the theme.
        /// </summary>
        public const string ThemeId = "Spacey";

        public static ThemeConfiguration Create() {
            // Background and foreground use the same purple sprite at scale 12 by 12; collision
            // uses a radius here, where the Vice theme uses a rectangle.
            return DefaultThemeCreator.CreateDefaultBuilder(ThemeId)
                .SetBackground("Spacey/Background/purple", 12, 12)
                .SetForeground("Spacey/Background/purple", 12, 12)
                .SetTapToStart(0f, -5f, 2.5f)
                .SetGameOverBackground("Spacey/Background/game-over-screen")
                .SetPlayerSprite("Spacey/Characters/bob", 2, 0.36f, 0.15f)
                .SetPlayerJetFireSpriteFilename("Spacey/Characters/fire-spacey")
                .SetPlayerJetFirePositionAndScale(-3, 0, 0.75f, 0.75f)
                .SetPlayerCollisionOffset(-0.25f, 0)
                .SetPlayerCollisionRadius(2)
                .SetShieldBoost(-0.25f, 0, 2f, "shield-white")
                .AddEnemy(CreateMinionConfig())
                .AddEnemy(CreateJeffConfig())
                .AddEnemy(CreateSatelliteConfig())
                .Build();
        }

        /// <summary>
        /// The minion enemy gets twenty sprites in four groups, minions-1 to minions-4, each with
        /// frames _0 to _4, all added with the same three arguments; its spawn interval is -1,
        /// unlike the 25 and 15 of the other enemies.
        /// </summary>
        private static Config.Enemy CreateMinionConfig() {
            return new Config.Enemy.Builder()
                .SetEnemyType(EnemyComponent.EnemyType.Normal)
                .SetScale(0.3f, 0.3f)
                .SetSpawnInterval(-1)
                .SetCollisionOffset(0, 0)
                .SetCollisionSize(2.4f, 2.4f)
                .AddSprite("Spacey/Characters/minions-1/minions-1_0", 1, 1, 1)
                .AddSprite("Spacey/Characters/minions-1/minions-1_1", 1, 1, 1)
                .AddSprite("Spacey/Characters/minions-1/minions-1_2", 1, 1, 1)
                .AddSprite("Spacey/Characters/minions-1/minions-1_3", 1, 1, 1)
                .AddSprite("Spacey/Characters/minions-1/minions-1_4", 1, 1, 1)
                .AddSprite("Spacey/Characters/minions-2/minions-2_0", 1, 1, 1)
                .AddSprite("Spacey/Characters/minions-2/minions-2_1", 1, 1, 1)
                .AddSprite("Spacey/Characters/minions-2/minions-2_2", 1, 1, 1)
                .AddSprite("Spacey/Characters/minions-2/minions-2_3", 1, 1, 1)
                .AddSprite("Spacey/Characters/minions-2/minions-2_4", 1, 1, 1)
                .AddSprite("Spacey/Characters/minions-3/minions-3_0", 1, 1, 1)
                .AddSprite("Spacey/Characters/minions-3/minions-3_1", 1, 1, 1)
                .AddSprite("Spacey/Characters/minions-3/minions-3_2", 1, 1, 1)
                .AddSprite("Spacey/Characters/minions-3/minions-3_3", 1, 1, 1)
                .AddSprite("Spacey/Characters/minions-3/minions-3_4", 1, 1, 1)
                .AddSprite("Spacey/Characters/minions-4/minions-4_0", 1, 1, 1)
                .AddSprite("Spacey/Characters/minions-4/minions-4_1", 1, 1, 1)
                .AddSprite("Spacey/Characters/minions-4/minions-4_2", 1, 1, 1)
                .AddSprite("Spacey/Characters/minions-4/minions-4_3", 1, 1, 1)
                .AddSprite("Spacey/Characters/minions-4/minions-4_4", 1, 1, 1)

                .Build();
        }

        /// <summary>
        /// This is the only Spacey enemy sprite whose last argument is 2; the others pass 1.
        /// </summary>
        private static Config.Enemy CreateJeffConfig() {
            return new Config.Enemy.Builder()
                .SetEnemyType(EnemyComponent.EnemyType.MegaAlien)
                .SetScale(15f, 25f)
                .SetSpawnInterval(25)
                .SetCollisionOffset(0, 0)
                .SetCollisionSize(1.7f, 1.7f)
                .AddSprite("Spacey/Characters/Jeff-animated", 1, 1, 2)
                .Build();
        }

        /// <summary>
        /// The satellite has spawn interval 15, shorter than the MegaAlien's 25, and a tall
        /// collision box of 3.5 by 10.
        /// </summary>
        private static Config.Enemy CreateSatelliteConfig() {
            return new Config.Enemy.Builder()
                .SetEnemyType(EnemyComponent.EnemyType.Satellite)
                .SetSpawnInterval(15)
                .AddSprite("Spacey/Characters/satellite-static", 1, 1, 1)
                .SetScale(6f, 10f)
                .SetCollisionOffset(0, 0)
                .SetCollisionSize(3.5f, 10f)
                .Build();
        }
    }

    /// <summary>
    /// Singleton that owns the active theme; LoadTheme must fill CurrentTheme before the GameOver
    /// hooks wake, since they read it in Awake.
    /// </summary>
    public class ThemeController : Singleton<ThemeController> {
        public ThemeConfiguration CurrentTheme;

        /// <summary>
        /// Each call builds a fresh configuration through its creator; an id that matches no case
        /// leaves CurrentTheme unchanged without error. Ids compare case-sensitively, so spacey
        /// matches nothing.
        /// </summary>
        public void LoadTheme(string themeId) {
            switch (themeId) {
                case DefaultThemeCreator.ThemeId: {
                    CurrentTheme = DefaultThemeCreator.Create();
                    break;
                }
                // These three ids are literal strings here, unlike the Default, Spacey and Vice
                // cases, which use their creators' ThemeId constants.
                case "Pixelart": {
                    CurrentTheme = PixelartThemeCreator.Create();
                    break;
                }
                case SpaceyThemeCreator.ThemeId: {
                    CurrentTheme = SpaceyThemeCreator.Create();
                    break;
                }
                case ViceThemeCreator.ThemeId: {
                    CurrentTheme = ViceThemeCreator.Create();
                    break;
                }
                case "Sasquatch": {
                    CurrentTheme = SasquatchThemeCreator.Create();
                    break;
                }
                case "Sketch": {
                    CurrentTheme = SketchThemeCreator.Create();
                    break;
                }
            }
        }
    }

    public static class ViceThemeCreator {
        public const string ThemeId = "Vice";

        public static ThemeConfiguration Create() {
            // Vice sets a tap-to-start sprite, passes three arguments to SetPlayerSprite where
            // Spacey passes four, and uses a 5 by 5 collision rectangle.
            return DefaultThemeCreator.CreateDefaultBuilder(ThemeId)
                .SetBackground("Vice/Background/Bright/City3", 1.5f, 1.5f)
                .SetForeground("Vice/Background/Bright/black-over", 1.5f, 1.5f)
                .SetGameOverBackground("Vice/game-over-vice")
                .SetTapToStart(0.0303f, -5.3f, 2.75f)
                .SetTapToStartSprite("tap-start")
                .SetShieldBoost(0, 0, 1.9f, "shield-white")
                .SetPlayerSprite("Vice/Characters/Bob", 1, 0.3f)
                .SetPlayerJetFireSpriteFilename("Vice/Characters/fire-vice")
                .SetPlayerJetFirePositionAndScale(-3.7f, 0, 0.7f, 0.7f)
                .SetPlayerCollisionOffset(0, 0)
                .SetPlayerCollisionRect(5, 5)
                .AddEnemy(CreateMinionConfig())
                .AddEnemy(CreateJeffConfig())
                .AddEnemy(CreateSatelliteConfig())
                .Build();
        }

        /// <summary>
        /// Four single-sprite minion variants, with a collision size of 2.3, slightly under
        /// Spacey's 2.4 at the same 0.3 scale.
        /// </summary>
        private static Config.Enemy CreateMinionConfig() {
            return new Config.Enemy.Builder()
                .SetEnemyType(EnemyComponent.EnemyType.Normal)
                .SetScale(0.3f, 0.3f)
                .SetSpawnInterval(-1)
                .SetCollisionOffset(0, 0)
                .SetCollisionSize(2.3f, 2.3f)
                .AddSprite("Vice/Characters/minion-1", 1, 1, 1)
                .AddSprite("Vice/Characters/minion-2", 1, 1, 1)
                .AddSprite("Vice/Characters/minion-3", 1, 1, 1)
                .AddSprite("Vice/Characters/minion-4", 1, 1, 1)
                .Build();
        }

        /// <summary>
        /// The only enemy in either theme with a nonzero collision offset, shifted 0.02 on y.
        /// </summary>
        private static Config.Enemy CreateJeffConfig() {
            return new Config.Enemy.Builder()
                .SetEnemyType(EnemyComponent.EnemyType.MegaAlien)
                .SetScale(14f, 22f)
                .SetSpawnInterval(25)
                .SetCollisionOffset(0, 0.02f)
                .SetCollisionSize(1.8f, 1.8f)
                .AddSprite("Vice/Characters/Jeff", 1, 1, 1)
                .Build();
        }

        /// <summary>
        /// The satellite uses a rocket sprite at scale 10 by 14 with a 2 by 5 collision box and
        /// spawn interval 15, as in Spacey.
        /// </summary>
        private static Config.Enemy CreateSatelliteConfig() {
            return new Config.Enemy.Builder()
                .SetEnemyType(EnemyComponent.EnemyType.Satellite)
                .SetSpawnInterval(15)
                .AddSprite("Vice/Characters/satellite-rocket", 1, 1, 1)
                .SetScale(10f, 14f)
                .SetCollisionOffset(0, 0)
                .SetCollisionSize(2f, 5f)
                .Build();
        }
    }
}
