/// <summary>
/// Holds Audio entities in three component slots, with creation indices counted from 0 and SafeAERC
/// reference counting. It treats Music as unique, so at most one entity carries it.
/// </summary>
public sealed class AudioContext : Entitas.Context<AudioEntity> {

    public AudioContext()
        : base(
            AudioComponentsLookup.TotalComponents,
            0,
            new Entitas.ContextInfo(
                "Audio",
                AudioComponentsLookup.componentNames,
                AudioComponentsLookup.componentTypes
            ),
            (entity) => new Entitas.SafeAERC(entity)
        ) {
    }

    /// <summary>
    /// GetSingleEntity returns null when no entity has Music and throws when several do.
    /// </summary>
    public AudioEntity musicEntity { get { return GetGroup(AudioMatcher.Music).GetSingleEntity(); } }
    public MusicComponent music { get { return musicEntity.music; } }
    public bool hasMusic { get { return musicEntity != null; } }

    /// <summary>
    /// Throws if a music entity already exists.
    /// </summary>
    public AudioEntity SetMusic(string newFileName) {
        if (hasMusic) {
            throw new System.InvalidOperationException("Could not set Music! " + this + " already has an entity with MusicComponent!");
        }
        var entity = CreateEntity();
        entity.AddMusic(newFileName);
        return entity;
    }

    /// <summary>
    /// Works either way: it creates the music entity when none exists, otherwise it swaps the file
    /// name on the existing one.
    /// </summary>
    public void ReplaceMusic(string newFileName) {
        var entity = musicEntity;
        if (entity == null) {
            entity = SetMusic(newFileName);
        } else {
            entity.ReplaceMusic(newFileName);
        }
    }

    /// <summary>
    /// Destroys the whole entity, not just its component, and expects a music entity to exist.
    /// </summary>
    public void RemoveMusic() {
        musicEntity.Destroy();
    }
}
