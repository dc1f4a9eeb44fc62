/*
 * Builds the "Sketch" theme from DefaultThemeCreator's base builder, with a plain white background
 * colour and black score and game-over text. It swaps in Sketch player, jet-fire and bullet
 * sprites and a blue shield, and sets a rectangular player collision. It registers three enemies
 * and no Cow.
 */
namespace Theme
{
    public static class SketchThemeCreator
    {
        public const string ThemeId = "Sketch";

        public static ThemeConfiguration Create()
        {
            return DefaultThemeCreator.CreateDefaultBuilder(ThemeId)
                .SetBackgroundWithColor("#FFFFFF", 12f, 12f)
                .SetGameOverBackground("Sketch/game-over-sketch")
                .SetGameOverBackButtonColor("#000000")
                .SetGameOverScoreColor("#000000", "#000000")
                .SetScoreTextColor("#000000")
                .SetForeground("Sketch/Backgrounds/bg-pale", 1.4f, 1.4f)
                .SetTapToStart(0.0303f, -3f, 1.5f)
                .SetTapToStartSprite("tap-start-black")
                .SetShieldBoost(0, 0, 1.2f, "shield-blue")
                .SetPlayerSprite("Sketch/Characters/Bob", 2, 0.6f, 0.15f)
                .SetPlayerJetFireSpriteFilename("Sketch/Characters/fire")
                .SetPlayerJetFirePositionAndScale(-3.1f, -0.75f, 0.2f, 0.2f)
                .SetPlayerBulletSpriteFilename("Sketch/Characters/bullet")
                .SetPlayerBulletScale(0.1f)
                .SetPlayerBulletCollision(10f, 2f)
                .SetPlayerCollisionRect(4.67f, 2.75f)
                .AddEnemy(CreateMinionConfig())
                .AddEnemy(CreateJeffConfig())
                .AddEnemy(CreateSatelliteConfig())
                .Build();
        }

        /// <summary>
        /// Six minion images, including minion-xtra-1, share scale 0.275f and a 2.3f square
        /// collision, the same collision size as Sasquatch's minions.
        /// </summary>
        static Config.Enemy CreateMinionConfig()
        {
            return new Config.Enemy.Builder()
                .SetEnemyType(EnemyComponent.EnemyType.Normal)
                .SetScale(0.275f, 0.275f)
                .SetSpawnInterval(-1)
                .SetCollisionOffset(0, 0)
                .SetCollisionSize(2.3f, 2.3f)
                .AddSprite("Sketch/Characters/minion-1", 1f, 1f, 1)
                .AddSprite("Sketch/Characters/minion-2", 1f, 1f, 1)
                .AddSprite("Sketch/Characters/minion-3", 1f, 1f, 1)
                .AddSprite("Sketch/Characters/minion-4", 1f, 1f, 1)
                .AddSprite("Sketch/Characters/minion-5", 1f, 1f, 1)
                .AddSprite("Sketch/Characters/minion-xtra-1", 1f, 1f, 1)
                .Build();
        }

        /// <summary>
        /// Compared with Sasquatch's Jeff, this uses a slightly larger scale (16 by 24) and a
        /// smaller square collision (1.3f).
        /// </summary>
        static Config.Enemy CreateJeffConfig()
        {
            return new Config.Enemy.Builder()
                .SetEnemyType(EnemyComponent.EnemyType.MegaAlien)
                .SetScale(16f, 24f)
                .SetSpawnInterval(25)
                .SetCollisionOffset(0f, 0.02f)
                .SetCollisionSize(1.3f, 1.3f)
                .AddSprite("Sketch/Characters/Jeff", 1f, 1f, 1)
                .Build();
        }

        /// <summary>
        /// Collision box is tall and narrow (1.76f by 9.67f) and shifted -0.25f on the first axis.
        /// </summary>
        static Config.Enemy CreateSatelliteConfig()
        {
            return new Config.Enemy.Builder()
                .SetEnemyType(EnemyComponent.EnemyType.Satellite)
                .SetSpawnInterval(15)
                .AddSprite("Sketch/Characters/satellite-rocket", 1f, 1f, 1)
                .SetScale(6f, 10f)
                .SetCollisionOffset(-0.25f, 0f)
                .SetCollisionSize(1.76f, 9.67f)
                .Build();
        }
    }
}
