/*
 * Builds the "Pixelart" theme by starting from DefaultThemeCreator's base builder and overriding
 * its visuals with assets under the PixelArt folder. Settings this file never sets again, such as
 * the shooting position offset, bullet sprite and bullet collision, stay as CreateDefaultBuilder
 * chained them. It adds a second background layer and a rectangular player collision. It also
 * registers six enemy configurations, three of them of type Normal, each built by a private helper
 * and passed to AddEnemy before Build.
 */
namespace Theme
{
    public static class PixelartThemeCreator
    {
        public const string ThemeId = "Pixelart";

        public static ThemeConfiguration Create()
        {
            // Because this Id differs from DefaultThemeCreator.ThemeId,
            // RenderPlayerJumpAnimationSystem never attaches the jump animation while this theme
            // is current.
            return DefaultThemeCreator.CreateDefaultBuilder(ThemeId)
                .SetBackground("PixelArt/Background/Trees", 12f, 12f)
                .SetSecondBackground("PixelArt/Background/Sky", 12f, 12f)
                .SetGameOverBackground("PixelArt/game-over-dark-pixel")
                .SetForeground("PixelArt/Background/Land1", 12f, 12f)
                .SetTapToStart(0.0303f, -0.45f, 0.238f)
                .SetShieldBoost(-0.06f, 0.02f, 0.15f, "shield-white")
                .SetPlayerSprite("PixelArt/Characters/spaceship-anim", 4, 3.8f)
                .SetPlayerCollisionRect(0.55f, 0.24f)
                .SetPlayerJetFireSpriteFilename("PixelArt/Characters/fire-darkpixel")
                .SetPlayerJetFirePositionAndScale(-0.38f, 0, 0.07f, 0.07f)
                .SetPlayerJetFireRotation(-7f)
                .AddEnemy(CreateMinionConfig())
                .AddEnemy(CreateLeafBugMinionConfig())
                .AddEnemy(CreateBeeMinionConfig())
                .AddEnemy(CreateJeffConfig())
                .AddEnemy(CreateSatelliteConfig())
                .AddEnemy(CreateCowConfig())
                .Build();
        }

        /// <summary>
        /// Mixes three frames from each of two sprite folders into one Normal configuration. Every
        /// AddSprite in this theme's minion helpers passes -1 as the first number, where the other
        /// themes pass 1f.
        /// </summary>
        static Config.Enemy CreateMinionConfig()
        {
            return new Config.Enemy.Builder()
                .SetEnemyType(EnemyComponent.EnemyType.Normal)
                .SetScale(10, 10)
                .SetSpawnInterval(-1)
                .SetCollisionOffset(0, 0)
                .SetCollisionSize(0.07f, 0.07f)
                .AddSprite("PixelArt/Characters/Minions/minion-1-bat/minion-1-bat_0", -1, 1, 1)
                .AddSprite("PixelArt/Characters/Minions/minion-1-bat/minion-1-bat_1", -1, 1, 1)
                .AddSprite("PixelArt/Characters/Minions/minion-1-bat/minion-1-bat_2", -1, 1, 1)
                .AddSprite("PixelArt/Characters/Minions/minion-2-ghost/minion-2-ghost_0", -1, 1, 1)
                .AddSprite("PixelArt/Characters/Minions/minion-2-ghost/minion-2-ghost_1", -1, 1, 1)
                .AddSprite("PixelArt/Characters/Minions/minion-2-ghost/minion-2-ghost_2", -1, 1, 1)
                .Build();
        }

        /// <summary>
        /// Six frames of one animated folder, _0 through _5, listed in numeric order.
        /// </summary>
        static Config.Enemy CreateLeafBugMinionConfig()
        {
            return new Config.Enemy.Builder()
                .SetEnemyType(EnemyComponent.EnemyType.Normal)
                .SetScale(3, 3)
                .SetSpawnInterval(-1)
                .SetCollisionOffset(0, 0)
                .SetCollisionSize(0.23f, 0.23f)
                .AddSprite("PixelArt/Characters/Minions/minion-3-anim/minion-3-anim_0", -1, 1, 1)
                .AddSprite("PixelArt/Characters/Minions/minion-3-anim/minion-3-anim_1", -1, 1, 1)
                .AddSprite("PixelArt/Characters/Minions/minion-3-anim/minion-3-anim_2", -1, 1, 1)
                .AddSprite("PixelArt/Characters/Minions/minion-3-anim/minion-3-anim_3", -1, 1, 1)
                .AddSprite("PixelArt/Characters/Minions/minion-3-anim/minion-3-anim_4", -1, 1, 1)
                .AddSprite("PixelArt/Characters/Minions/minion-3-anim/minion-3-anim_5", -1, 1, 1)
                .Build();
        }

        /// <summary>
        /// Eleven frames, minion-4-anim_0 through _10, listed in numeric order by hand, so each
        /// index appears exactly once.
        /// </summary>
        static Config.Enemy CreateBeeMinionConfig()
        {
            return new Config.Enemy.Builder()
                .SetEnemyType(EnemyComponent.EnemyType.Normal)
                .SetScale(0.86f, 0.86f)
                .SetSpawnInterval(-1)
                .SetCollisionOffset(0, 0)
                .SetCollisionSize(0.77f, 0.77f)
                .AddSprite("PixelArt/Characters/Minions/minion-4-anim/minion-4-anim_0", -1, 1, 1)
                .AddSprite("PixelArt/Characters/Minions/minion-4-anim/minion-4-anim_1", -1, 1, 1)
                .AddSprite("PixelArt/Characters/Minions/minion-4-anim/minion-4-anim_2", -1, 1, 1)
                .AddSprite("PixelArt/Characters/Minions/minion-4-anim/minion-4-anim_3", -1, 1, 1)
                .AddSprite("PixelArt/Characters/Minions/minion-4-anim/minion-4-anim_4", -1, 1, 1)
                .AddSprite("PixelArt/Characters/Minions/minion-4-anim/minion-4-anim_5", -1, 1, 1)
                .AddSprite("PixelArt/Characters/Minions/minion-4-anim/minion-4-anim_6", -1, 1, 1)
                .AddSprite("PixelArt/Characters/Minions/minion-4-anim/minion-4-anim_7", -1, 1, 1)
                .AddSprite("PixelArt/Characters/Minions/minion-4-anim/minion-4-anim_8", -1, 1, 1)
                .AddSprite("PixelArt/Characters/Minions/minion-4-anim/minion-4-anim_9", -1, 1, 1)
                .AddSprite("PixelArt/Characters/Minions/minion-4-anim/minion-4-anim_10", -1, 1, 1)
                .Build();
        }

        /// <summary>
        /// The scale of 80 by 120 is not uniform, unlike the square scales of this theme's minions
        /// and cow.
        /// </summary>
        static Config.Enemy CreateJeffConfig()
        {
            return new Config.Enemy.Builder()
                .SetEnemyType(EnemyComponent.EnemyType.MegaAlien)
                .SetScale(80, 120)
                .SetSpawnInterval(25)
                .SetCollisionOffset(0, 0.02f)
                .SetCollisionSize(0.3f, 0.3f)
                .AddSprite("PixelArt/Characters/Minions/BigBossJeff", 1, 1, 1)
                .Build();
        }

        /// <summary>
        /// This is the only non-square collision box among this theme's enemies (0.68f by 1.6f),
        /// and its AddSprite passes 4 as the first number.
        /// </summary>
        static Config.Enemy CreateSatelliteConfig()
        {
            return new Config.Enemy.Builder()
                .SetEnemyType(EnemyComponent.EnemyType.Satellite)
                .SetSpawnInterval(15)
                .AddSprite("PixelArt/Characters/Minions/satellites-tog", 4, 1, 1)
                .SetScale(30, 50)
                .SetCollisionOffset(0, 0)
                .SetCollisionSize(0.68f, 1.6f)
                .Build();
        }

        /// <summary>
        /// The Cow type here reuses a BigBossJeff-alternative sprite, and unlike the default
        /// theme's cow it sets no death sound.
        /// </summary>
        static Config.Enemy CreateCowConfig()
        {
            return new Config.Enemy.Builder()
                .SetScale(8, 8)
                .SetEnemyType(EnemyComponent.EnemyType.Cow)
                .SetSpawnInterval(12)
                .SetCollisionOffset(0f, 0.02f)
                .SetCollisionSize(0.14f, 0.14f)
                .AddSprite("PixelArt/Characters/Minions/BigBossJeff-alternative", 1, 1, 1)
                .Build();
        }
    }
}
