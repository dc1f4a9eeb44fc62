/// <summary>
/// Gives Audio entities typed access to their Music, Sound and View components through the lookup
/// indices. Add throws if the component is already present, Replace adds or swaps it, and Remove
/// takes it off. Each Add and Replace takes a component from the entity's pool and fills it before
/// attaching it.
/// </summary>
public sealed class AudioEntity : Entitas.Entity, IViewEntity {

    public MusicComponent music { get { return (MusicComponent)GetComponent(AudioComponentsLookup.Music); } }
    public bool hasMusic { get { return HasComponent(AudioComponentsLookup.Music); } }

    public void AddMusic(string newFileName) {
        var index = AudioComponentsLookup.Music;
        // CreateComponent may return a pooled instance still holding old values, so every field is
        // assigned before the component is attached.
        var component = CreateComponent<MusicComponent>(index);
        component.FileName = newFileName;
        AddComponent(index, component);
    }

    /// <summary>
    /// Unlike AddMusic, this works whether or not Music is present; the previous component goes
    /// back to the pool.
    /// </summary>
    public void ReplaceMusic(string newFileName) {
        var index = AudioComponentsLookup.Music;
        var component = CreateComponent<MusicComponent>(index);
        component.FileName = newFileName;
        ReplaceComponent(index, component);
    }

    public void RemoveMusic() {
        RemoveComponent(AudioComponentsLookup.Music);
    }

    public SoundComponent sound { get { return (SoundComponent)GetComponent(AudioComponentsLookup.Sound); } }
    public bool hasSound { get { return HasComponent(AudioComponentsLookup.Sound); } }

    /// <summary>
    /// PlayOnlyOneInstance, Volume and OnCompleteOffset are stored as given, with no range checks
    /// here.
    /// </summary>
    public void AddSound(string newFileName, bool newPlayOnlyOneInstance, float newVolume, float newOnCompleteOffset) {
        var index = AudioComponentsLookup.Sound;
        var component = CreateComponent<SoundComponent>(index);
        component.FileName = newFileName;
        component.PlayOnlyOneInstance = newPlayOnlyOneInstance;
        component.Volume = newVolume;
        component.OnCompleteOffset = newOnCompleteOffset;
        AddComponent(index, component);
    }

    public void ReplaceSound(string newFileName, bool newPlayOnlyOneInstance, float newVolume, float newOnCompleteOffset) {
        var index = AudioComponentsLookup.Sound;
        var component = CreateComponent<SoundComponent>(index);
        component.FileName = newFileName;
        component.PlayOnlyOneInstance = newPlayOnlyOneInstance;
        component.Volume = newVolume;
        component.OnCompleteOffset = newOnCompleteOffset;
        ReplaceComponent(index, component);
    }

    public void RemoveSound() {
        RemoveComponent(AudioComponentsLookup.Sound);
    }

    public ViewComponent view { get { return (ViewComponent)GetComponent(AudioComponentsLookup.View); } }
    public bool hasView { get { return HasComponent(AudioComponentsLookup.View); } }

    /// <summary>
    /// The component only holds the GameObject; this entity neither creates nor destroys it.
    /// </summary>
    public void AddView(UnityEngine.GameObject newGameObject) {
        var index = AudioComponentsLookup.View;
        var component = CreateComponent<ViewComponent>(index);
        component.gameObject = newGameObject;
        AddComponent(index, component);
    }

    public void ReplaceView(UnityEngine.GameObject newGameObject) {
        var index = AudioComponentsLookup.View;
        var component = CreateComponent<ViewComponent>(index);
        component.gameObject = newGameObject;
        ReplaceComponent(index, component);
    }

    public void RemoveView() {
        RemoveComponent(AudioComponentsLookup.View);
    }
}
