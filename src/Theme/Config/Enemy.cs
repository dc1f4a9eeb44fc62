/*
 * Describes one enemy kind of a theme and provides a fluent Builder to assemble it. Each setter
 * stores a value and returns the same builder, so calls chain in any order before Build. Build
 * copies the builder's fields into a new Enemy value, but it hands over the builder's own sprite
 * list, so the builder and every Enemy it built share that list.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Theme.Config
{
  public struct Enemy
  {
    public EnemyComponent.EnemyType EnemyType;
    public int SpawnInterval;
    public List<EnemySprite> Sprites;
    public Vector2 Scale;
    public Vector2 CollisionOffset;
    public Vector2 CollisionSize;
    public string DeathSoundFilename;
    public float DeathSoundVolume;

    public class Builder
    {
      /// <summary>
      /// Starts empty and is never replaced; AddSprite appends in call order.
      /// </summary>
      private readonly List<EnemySprite> _sprites = new List<EnemySprite>();
      private EnemyComponent.EnemyType _enemyType;
      private int _spawnInterval;

      /// <summary>
      /// Defaults to (1,1) rather than zero, so an enemy built without SetScale keeps unit scale;
      /// collision offset and size default to (0,0).
      /// </summary>
      private Vector2 _scale = Vector2.one;
      private Vector2 _collisionOffset;
      private Vector2 _collisionSize;
      private string _deathSoundFilename;
      private float _deathSoundVolume;

      public Builder SetEnemyType(EnemyComponent.EnemyType enemyType)
      {
        _enemyType = enemyType;
        return this;
      }

      public Builder SetSpawnInterval(int spawnInterval)
      {
        _spawnInterval = spawnInterval;
        return this;
      }

      /// <summary>
      /// The scales default to 1 and frameCount to 1, so AddSprite("x") yields a single-frame
      /// sprite at unit scale. Adding the same filename twice appends a second entry rather than
      /// merging.
      /// </summary>
      public Builder AddSprite(string sprite, float spriteScaleX = 1f, float spriteScaleY = 1f,
        int frameCount = 1)
      {
        _sprites.Add(new EnemySprite
        {
          Filename = sprite,
          ScaleX = spriteScaleX,
          ScaleY = spriteScaleY,
          FrameCount = frameCount
        });
        return this;
      }

      public Builder SetScale(float scaleX, float scaleY)
      {
        _scale = new Vector2(scaleX, scaleY);
        return this;
      }

      public Builder SetCollisionOffset(float offsetX, float offsetY)
      {
        _collisionOffset = new Vector2(offsetX, offsetY);
        return this;
      }

      public Builder SetCollisionSize(float sizeX, float sizeY)
      {
        _collisionSize = new Vector2(sizeX, sizeY);
        return this;
      }

      public Builder SetDeathSound(string soundFilename, float volume)
      {
        _deathSoundFilename = soundFilename;
        _deathSoundVolume = volume;
        return this;
      }

      /// <summary>
      /// Can be called more than once, but each result shares _sprites, so a later AddSprite also
      /// shows up in enemies already built.
      /// </summary>
      public Enemy Build()
      {
        return new Enemy
        {
          EnemyType = _enemyType,
          SpawnInterval = _spawnInterval,
          Sprites = _sprites,
          Scale = _scale,
          CollisionOffset = _collisionOffset,
          CollisionSize = _collisionSize,
          DeathSoundFilename = _deathSoundFilename,
          DeathSoundVolume = _deathSoundVolume
        };
      }
    }
  }
}
