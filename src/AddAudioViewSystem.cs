/*
 * Gives an audio entity that gains Music or Sound, and has no view yet, its own empty GameObject,
 * parented under one container and linked back to the entity.
 */
using System.Collections.Generic;
using Entitas;
using Entitas.Unity;
using UnityEngine;

public class AddAudioViewSystem : ReactiveSystem<AudioEntity> {
    readonly AudioContext _context;
    /// <summary>
    /// Made once at construction; every view this system creates is parented here.
    /// </summary>
    readonly Transform _viewContainer = new GameObject("AudioViews").transform;

    public AddAudioViewSystem(Contexts contexts) : base(contexts.audio) {
        _context = contexts.audio;
    }

    protected override ICollector<AudioEntity> GetTrigger(IContext<AudioEntity> context) {
        return context.CreateCollector(AudioMatcher.AnyOf(AudioMatcher.Music, AudioMatcher.Sound));
    }

    protected override bool Filter(AudioEntity entity) {
        // Entities already holding a View are skipped, so a repeat trigger makes no duplicate
        // GameObject.
        return (entity.hasMusic || entity.hasSound) && !entity.hasView;
    }

    protected override void Execute(List<AudioEntity> entities) {
        foreach (var e in entities) {
            var gameObject = new GameObject("AudioView");
            gameObject.transform.SetParent(_viewContainer, false);
            
            e.AddView(gameObject);
            gameObject.Link(e, _context);
        }
    }
}
