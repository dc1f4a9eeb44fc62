/*
 * Tuning values for enemy and background speed, spawn timing, the player's start position, and
 * magazine size and refill. Also holds the string ids of the three boost items kept in storage.
 */
using UnityEngine;

public static class Constants
{
  public const float EnemySpeed = 0.85f;
  public const float EnemySpawnSpeed = 20f;
  public const float SpawnDelayDecreasePercentage = -0.0001f;
  public const float BackgroundSpeed = 0.07f;
  public const float SpeedIncreasePercentage = 0.0f;
  public static readonly Vector2 PlayerSpawnPosition = new Vector2(-7.95f, 0);
  public const int MagazineSize = 8;
  public const float BulletRefillTimeInSeconds = 0.5f;
  public const int CowSpawnInterval = 12;
  public const int SatelliteSpawnInterval = 15;
  public const int MegaAlienSpawnInterval = 25;
  public const float PickupSpawnInterval = 10f;

  /// <summary>
  /// TriggerBoostOnEvent uses these ids to decrement ItemStorage counts.
  /// </summary>
  public const string ShieldBoostItemId = "shield-boost";
  public const string BulletBoostItemId = "bullet-boost";
  public const string LightningBoostItemId = "lightning-boost";
}
