/*
 * Holds a complete theme: background and foreground layers, game-over and tap-to-start screens,
 * the shield boost, player and bullet settings, enemies, death sound defaults and the score
 * colour. A nested fluent Builder assembles it. Builder setters only store values in private
 * fields and return the builder, so they can be called in any order and the last call for a field
 * wins. Build groups those fields into the nested structs in one step. Callers then look enemies
 * up by type, and the lookups keep the order in which AddEnemy was called.
 */
using System.Collections.Generic;
using Theme.Config;
using UnityEngine;

namespace Theme
{
  public struct ThemeConfiguration
  {
    public string Id;
    public Background Background;
    public SecondBackground SecondBackground;
    public GameOver GameOver;
    public Foreground Foreground;
    public TapToStart TapToStart;
    public ShieldBoost ShieldBoost;
    public Player Player;
    public List<Enemy> Enemies;
    public string DefaultDeathSoundFilename;
    public float DefaultDeathSoundVolume;
    public string ScoreTextColorHex;

    /// <summary>
    /// FindAll returns a new list of the matching enemies in insertion order, or an empty list when
    /// none match. Enemies must be non-null, which Build always ensures.
    /// </summary>
    public List<Enemy> GetEnemiesForEnemyType(EnemyComponent.EnemyType enemyType)
    {
      return Enemies.FindAll(enemy => enemy.EnemyType == enemyType);
    }

    /// <summary>
    /// The first enemy of the type, or null when the theme has none.
    /// </summary>
    public Enemy? GetEnemyForEnemyType(EnemyComponent.EnemyType enemyType)
    {
      // Filters the whole list first and then takes index 0. For example, with enemies A (type X),
      // B (type Y) and C (type X), asking for X returns A.
      var enemies = GetEnemiesForEnemyType(enemyType);
      return enemies.Count > 0 ? enemies[0] : (Enemy?) null;
    }

    public class Builder
    {
      /// <summary>
      /// Set only by the constructor, so a builder's theme id cannot change after creation.
      /// </summary>
      private readonly string _id;
      private string _backgroundFilename;
      private string _backgroundColorHex;
      private float _backgroundScaleX;
      private float _backgroundScaleY;
      private string _secondBackgroundFilename;
      private float _secondBackgroundScaleX;
      private float _secondBackgroundScaleY;
      private string _gameOverBackgroundFilename;
      private string _gameOverBackButtonColorHex;
      private string _gameOverScoreLabelColorHex;
      private string _gameOverScoreTextColorHex;
      private string _foregroundFilename;
      private float _foregroundScaleX;
      private float _foregroundScaleY;
      private Vector2 _tapToStartPosition;
      private Vector2 _tapToStartScale;
      private string _tapToStartFilename;
      private Vector2 _shieldBoostPosition;
      private Vector2 _shieldBoostScale;
      private string _shieldBoostFilename;
      private string _playerSpriteFilename;
      private int _playerSpriteFrameCount;
      /// <summary>
      /// These initial values apply when the matching setter is never called: a frame delay of
      /// 0.05, scale 1, a zero collision offset and radius 1.
      /// </summary>
      private float _playerSpriteFrameDelay = 0.05f;
      private float _playerRotation;
      private float _playerScale = 1.0f;
      private Vector2 _playerCollisionOffset = Vector2.zero;
      private float _playerCollisionRadius = 1;
      /// <summary>
      /// Both rect sizes stay -1 until SetPlayerCollisionRect is called. Setting the rect does not
      /// clear the radius, so Build always hands over both.
      /// </summary>
      private float _playerCollisionRectSizeX = -1;
      private float _playerCollisionRectSizeY = -1;
      private Vector3 _playerShootingPositionOffset;
      /// <summary>
      /// Stays null until one of the two bullet sprite setters runs, and Build passes it on as is.
      /// </summary>
      private List<string> _bulletSpriteFilenames;
      private float _bulletScale = 1.0f;
      private Vector2 _bulletCollisionSize;
      private Vector2 _playerJetFirePosition;
      private Vector2 _playerJetFireScale;
      private float _playerJetFireRotation;
      private string _playerJetFireSpriteFilename;
      private readonly List<Enemy> _enemies = new List<Enemy>();
      /// <summary>
      /// Used when SetDefaultDeathSound is never called, together with a volume of 1.0.
      /// </summary>
      private string _defaultDeathSoundFilename = "retro-death";
      private float _defaultDeathSoundVolume = 1.0f;
      private string _scoreTextColorHex;

      public Builder(string id)
      {
        _id = id;
      }

      public Builder SetBackground(string filename, float scaleX, float scaleY)
      {
        _backgroundFilename = filename;
        _backgroundScaleX = scaleX;
        _backgroundScaleY = scaleY;
        return this;
      }

      /// <summary>
      /// Shares the scale fields with SetBackground. Calling both keeps the filename and the
      /// colour, and the later call's scale wins. For example, SetBackground(f,2,2) followed by
      /// SetBackgroundWithColor(c,1,3) builds scale (1,3) with both f and c set.
      /// </summary>
      public Builder SetBackgroundWithColor(string colorHex, float scaleX, float scaleY)
      {
        _backgroundColorHex = colorHex;
        _backgroundScaleX = scaleX;
        _backgroundScaleY = scaleY;
        return this;
      }

      public Builder SetSecondBackground(string filename, float scaleX, float scaleY)
      {
        _secondBackgroundFilename = filename;
        _secondBackgroundScaleX = scaleX;
        _secondBackgroundScaleY = scaleY;
        return this;
      }

      public Builder SetGameOverBackground(string filename)
      {
        _gameOverBackgroundFilename = filename;
        return this;
      }

      public Builder SetGameOverBackButtonColor(string colorHex)
      {
        _gameOverBackButtonColorHex = colorHex;
        return this;
      }

      public Builder SetGameOverScoreColor(string labelColorHex, string textColorHex)
      {
        _gameOverScoreLabelColorHex = labelColorHex;
        _gameOverScoreTextColorHex = textColorHex;
        return this;
      }

      public Builder SetForeground(string filename, float scaleX, float scaleY)
      {
        _foregroundFilename = filename;
        _foregroundScaleX = scaleX;
        _foregroundScaleY = scaleY;
        return this;
      }

      /// <summary>
      /// One scale value fills both axes, so 0.5 stores (0.5,0.5). The sprite filename is set
      /// separately by SetTapToStartSprite.
      /// </summary>
      public Builder SetTapToStart(float positionX, float positionY, float scale)
      {
        _tapToStartPosition = new Vector2(positionX, positionY);
        _tapToStartScale = new Vector2(scale, scale);
        return this;
      }

      public Builder SetTapToStartSprite(string filename)
      {
        _tapToStartFilename = filename;
        return this;
      }

      /// <summary>
      /// As with tap-to-start, the single scale is applied to both axes.
      /// </summary>
      public Builder SetShieldBoost(float positionX, float positionY, float scale, string filename)
      {
        _shieldBoostPosition = new Vector2(positionX, positionY);
        _shieldBoostScale = new Vector2(scale, scale);
        _shieldBoostFilename = filename;
        return this;
      }

      /// <summary>
      /// Delegates to the three-argument overload first, then overwrites the frame delay. The
      /// three-argument form leaves any earlier delay, or the 0.05 default, in place.
      /// </summary>
      public Builder SetPlayerSprite(string filename, int frameCount, float scale, float frameDelay)
      {
        SetPlayerSprite(filename, frameCount, scale);
        _playerSpriteFrameDelay = frameDelay;
        return this;
      }

      public Builder SetPlayerSprite(string filename, int frameCount, float scale)
      {
        _playerSpriteFilename = filename;
        _playerSpriteFrameCount = frameCount;
        _playerScale = scale;
        return this;
      }

      public Builder SetPlayerRotation(float rotation)
      {
        _playerRotation = rotation;
        return this;
      }

      public Builder SetPlayerCollisionOffset(float offsetX, float offsetY)
      {
        _playerCollisionOffset = new Vector2(offsetX, offsetY);
        return this;
      }

      public Builder SetPlayerCollisionRadius(float radius)
      {
        _playerCollisionRadius = radius;
        return this;
      }

      public Builder SetPlayerCollisionRect(float xSize, float ySize)
      {
        _playerCollisionRectSizeX = xSize;
        _playerCollisionRectSizeY = ySize;
        return this;
      }

      public Builder SetPlayerShootingPositionOffset(Vector3 offset)
      {
        _playerShootingPositionOffset = offset;
        return this;
      }

      /// <summary>
      /// Replaces any earlier list with a new one-element list, which discards filenames set
      /// before.
      /// </summary>
      public Builder SetPlayerBulletSpriteFilename(string bulletSpriteFilename)
      {
        _bulletSpriteFilenames = new List<string>();
        _bulletSpriteFilenames.Add(bulletSpriteFilename);
        return this;
      }
      
      /// <summary>
      /// Keeps the caller's list itself rather than a copy, so later changes the caller makes to it
      /// also reach the built Player.
      /// </summary>
      public Builder SetPlayerBulletSpriteFilenames(List<string> bulletSpriteFilenames)
      {
        _bulletSpriteFilenames = bulletSpriteFilenames;
        return this;
      }

      public Builder SetPlayerBulletScale(float bulletScale)
      {
        _bulletScale = bulletScale;
        return this;
      }


      public Builder SetPlayerBulletCollision(float sizeX, float sizeY)
      {
        _bulletCollisionSize = new Vector2(sizeX, sizeY);
        return this;
      }

      public Builder SetPlayerJetFirePositionAndScale(float positionX, float positionY, float scaleX, float scaleY)
      {
        _playerJetFirePosition = new Vector2(positionX, positionY);
        _playerJetFireScale = new Vector2(scaleX, scaleY);
        return this;
      }

      public Builder SetPlayerJetFireRotation(float rotation)
      {
        _playerJetFireRotation = rotation;
        return this;
      }

      public Builder SetPlayerJetFireSpriteFilename(string playerJetFireSpriteFilename)
      {
        _playerJetFireSpriteFilename = playerJetFireSpriteFilename;
        return this;
      }

      /// <summary>
      /// Enemy is a struct, so the builder stores a copy of the value, but that copy still refers
      /// to the same Sprites list.
      /// </summary>
      public Builder AddEnemy(Enemy enemy)
      {
        _enemies.Add(enemy);
        return this;
      }

      public Builder SetDefaultDeathSound(string filename, float volume)
      {
        _defaultDeathSoundFilename = filename;
        _defaultDeathSoundVolume = volume;
        return this;
      }

      public Builder SetScoreTextColor(string colorHex)
      {
        _scoreTextColorHex = colorHex;
        return this;
      }

      /// <summary>
      /// Each call builds fresh nested structs from the current fields, so calling Build, changing
      /// a setter and calling Build again gives two different themes. The enemy list and the bullet
      /// list are handed over by reference, so enemies added after one Build also appear in that
      /// earlier theme's Enemies.
      /// </summary>
      public ThemeConfiguration Build()
      {
        return new ThemeConfiguration
        {
          Id = _id,
          Background = new Background
          {
            Filename = _backgroundFilename,
            ColorHex = _backgroundColorHex,
            ScaleX = _backgroundScaleX,
            ScaleY = _backgroundScaleY
          },
          SecondBackground = new SecondBackground
          {
            Filename = _secondBackgroundFilename,
            ScaleX = _secondBackgroundScaleX,
            ScaleY = _secondBackgroundScaleY
          },
          GameOver = new GameOver
          {
            Filename = _gameOverBackgroundFilename,
            BackButtonColorHex = _gameOverBackButtonColorHex,
            ScoreLabelColorHex = _gameOverScoreLabelColorHex,
            ScoreTextColorHex = _gameOverScoreTextColorHex
          },
          Foreground = new Foreground
          {
            Filename = _foregroundFilename,
            ScaleX = _foregroundScaleX,
            ScaleY = _foregroundScaleY
          },
          TapToStart = new TapToStart
          {
            Position = _tapToStartPosition,
            Scale = _tapToStartScale,
            Filename = _tapToStartFilename
          },
          ShieldBoost = new ShieldBoost
          {
            Position = _shieldBoostPosition,
            Scale = _shieldBoostScale,
            Filename = _shieldBoostFilename
          },
          Player = new Player
          {
            SpriteFilename = _playerSpriteFilename,
            SpriteFrameCount = _playerSpriteFrameCount,
            SpriteFrameDelay = _playerSpriteFrameDelay,
            Rotation = _playerRotation,
            Scale = _playerScale,
            CollisionOffset = _playerCollisionOffset,
            CollisionRadius = _playerCollisionRadius,
            CollisionRectSizeX = _playerCollisionRectSizeX,
            CollisionRectSizeY = _playerCollisionRectSizeY,
            ShootingPositionOffset = _playerShootingPositionOffset,
            BulletSpriteFilenames = _bulletSpriteFilenames,
            BulletScale = _bulletScale,
            BulletCollisionSize = _bulletCollisionSize,
            JetFirePosition = _playerJetFirePosition,
            JetFireScale = _playerJetFireScale,
            JetFireRotation = _playerJetFireRotation,
            JetFireSpriteFilename = _playerJetFireSpriteFilename
          },
          Enemies = _enemies,
          DefaultDeathSoundFilename = _defaultDeathSoundFilename,
          DefaultDeathSoundVolume = _defaultDeathSoundVolume,
          ScoreTextColorHex = _scoreTextColorHex
        };
      }
    }
  }
}
