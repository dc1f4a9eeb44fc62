/*
 * Each frame, scans every game entity for enemies in the pre-death state and plays each one's
 * death sound once. The sound file and volume come from the enemy's theme config, or from the
 * theme defaults when the enemy names no file. A set of entity ids remembers which enemies have
 * already sounded, so an enemy that stays in pre-death over several frames plays its sound only
 * once.
 */
using Entitas;
using System.Linq;
using System.Collections.Generic;

public sealed class PlayEnemyDeathSoundSystem : IExecuteSystem
{
    private readonly GameContext _gameCtx;
    private readonly AudioContext _audioCtx;

    /// <summary>
    /// Ids are only ever added, never removed.
    /// </summary>
    private readonly HashSet<int> _enemiesWithTriggeredDeathSound = new HashSet<int>();
    
    public PlayEnemyDeathSoundSystem(Contexts ctx)
    {
        _gameCtx = ctx.game;
        _audioCtx = ctx.audio;
    }

    public void Execute()
    {
        _gameCtx.GetEntities().ToList()
            .FindAll(entity => entity.isEnemyInPreDeath)
            .FindAll(entity => entity.hasEnemy)
            .ForEach(entity =>
            {
                Theme.ThemeConfiguration currentTheme = Theme.ThemeController.Instance.CurrentTheme;
                Theme.Config.Enemy themeEnemyConfig = entity.enemy.EnemyThemeConfig;
                string deathSoundFilename = themeEnemyConfig.DeathSoundFilename;
                float deathSoundVolume = themeEnemyConfig.DeathSoundVolume;
                
                // If there is no defined death sound for the current enemy in the theme config, use the default values.
                if(string.IsNullOrEmpty(deathSoundFilename))
                {
                    deathSoundFilename = currentTheme.DefaultDeathSoundFilename;
                    deathSoundVolume = currentTheme.DefaultDeathSoundVolume;
                }
                
                // Enemies without an entity id are skipped, because their sound could not be
                // recorded as played.
                if (entity.hasEntityId)
                {
                    int id = entity.entityId.id;
                    
                    // In case the death sound is defined for this enemy, play it.
                    if (!string.IsNullOrEmpty(deathSoundFilename) && !_enemiesWithTriggeredDeathSound.Contains(id))
                    {
                        _audioCtx.CreateEntity().AddSound(deathSoundFilename, false, deathSoundVolume, 1.0f);
                        _enemiesWithTriggeredDeathSound.Add(id);
                    }
                }
            });
    }
}
