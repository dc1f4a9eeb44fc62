using Serialization;
using Theme.Config;

namespace Theme {
    /// <summary>
    /// Holds the base look that every theme starts from, plus the "Default" theme itself.
    /// </summary>
    public static class DefaultThemeCreator {
        public const string ThemeId = "Default";

        public static ThemeConfiguration Create() {
            return DefaultThemeBuilder().Build();
        }

        /// <summary>
        /// Other themes pass their own id here so that the resulting configuration carries it.
        /// </summary>
        public static ThemeConfiguration.Builder CreateDefaultBuilder(string mode) {
            return DefaultThemeBuilder(mode);
        }

        /// <summary>
        /// The id defaults to ThemeId, so Create builds the theme with the id "Default".
        /// </summary>
        private static ThemeConfiguration.Builder DefaultThemeBuilder(string id = ThemeId) {
            return new ThemeConfiguration.Builder(id)
                .SetBackground("space-background")
                .SetForeground("earth")
                .SetSecondBackground("cloud-static")
                .SetGameOverBackground("space-background")
                .SetTapToStart()
                .SetScoreText()
                .SetPlayerSprite("bob2", 9, 0.22f, 0)
                .SetPlayerJetFireSpriteFilename("Sprites/fire-anim")
                .SetPlayerJetFirePositionAndScale(-1.65f, -0.03f, 0.35f, 0.45f)
                .SetPlayerCollisionOffset(-0.2f, 0)
                .SetPlayerCollisionRadius(1)
                .SetShieldBoost(0.03f, -0.05f, 1.75f)
                .AddEnemy(CreateMinionConfig())
                .AddEnemy(CreateJeffConfig())
                .AddEnemy(CreateSatelliteConfig());
        }

        private static Config.Enemy CreateMinionConfig() {
            return new Config.Enemy.Builder()
                .SetEnemyType(EnemyComponent.EnemyType.Normal)
                .SetSpawnInterval(-1)
                .SetScale(0.3f, 0.3f)
                .SetCollisionOffset(0, 0.25f)
                .SetCollisionSize(2.3f, 2.3f)
                .AddSprite("minion-sad", 1, 1, 1)
                .AddSprite("minion-sick", 1, 1, 1)
                .AddSprite("minion-vomit", 1, 1, 1)
                .Build();
        }

        private static Config.Enemy CreateJeffConfig() {
            return new Config.Enemy.Builder()
                .SetEnemyType(EnemyComponent.EnemyType.MegaAlien)
                .SetSpawnInterval(25)
                .SetScale(12f, 12f)
                .SetCollisionOffset(0, 0)
                .SetCollisionSize(1.7f, 1.7f)
                .AddSprite("jeff-0", 1, 1, 9)
                .Build();
        }

        private static Config.Enemy CreateSatelliteConfig() {
            return new Config.Enemy.Builder()
                .SetEnemyType(EnemyComponent.EnemyType.Satellite)
                .SetSpawnInterval(15)
                .SetScale(6f, 10f)
                .SetCollisionOffset(0, 0)
                .SetCollisionSize(3.5f, 10f)
                .AddSprite("Sprites/satellite", 1, 1, 1)
                .AddSprite("Sprites/satellite-2", 1, 1, 1)
                .AddSprite("Sprites/satellite-3", 1, 1, 1)
                .Build();
        }
    }
}
