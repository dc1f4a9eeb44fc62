/*
 * Reacts to spawn-context request entities and turns each into pickup entities in the game
 * context, then destroys the request. A SpawnPickup request draws its type at random from the
 * Types pool, while the three typed requests fix the type. Spawn gives every pickup the same
 * component set, and only the sprite name and the pickup type differ. Because each request is
 * destroyed in the same Execute that reads it, every request spawns its pickups once.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

/// <summary>
/// Turns pickup requests into pickup entities: SpawnPickup gives a random boost type, the
/// SpawnShieldBoost, SpawnBulletBoost and SpawnLightningBoost requests their own type.
/// </summary>
public sealed class SpawnPickupSystem : ReactiveSystem<SpawnEntity>
{
	/// <summary>
	/// Pool for the random SpawnPickup case; Random.Range with int bounds excludes the max, so
	/// Range(0, 3) yields 0, 1 or 2 and each type is equally likely.
	/// </summary>
	static readonly PickupComponent.PickupType[] Types =
	{
		PickupComponent.PickupType.Shield, PickupComponent.PickupType.Bullet, PickupComponent.PickupType.Lightning
	};

	/// <summary>
	/// Game context where pickups are created; the requests themselves come from the spawn context
	/// handed to the base constructor.
	/// </summary>
	readonly GameContext _ctx;

	public SpawnPickupSystem(Contexts ctx) : base(ctx.spawn)
	{
		_ctx = ctx.game;
	}

	protected override ICollector<SpawnEntity> GetTrigger(IContext<SpawnEntity> context)
	{
		// Collects an entity when any one of the four request components is added to it.
		return context.CreateCollector(SpawnMatcher.AnyOf(
			SpawnMatcher.SpawnPickup,
			SpawnMatcher.SpawnShieldBoost,
			SpawnMatcher.SpawnBulletBoost,
			SpawnMatcher.SpawnLightningBoost));
	}

	protected override bool Filter(SpawnEntity entity)
	{
		// Rechecks the components at Execute time, so an entity whose request component was
		// removed after collection is skipped.
		return entity.hasSpawnPickup || entity.hasSpawnShieldBoost || entity.hasSpawnBulletBoost || entity.hasSpawnLightningBoost;
	}

	protected override void Execute(List<SpawnEntity> entities)
	{
		// The four checks are separate ifs, not else-if, so one entity with SpawnPickup and
		// SpawnBulletBoost yields two pickups, one random and one Bullet.
		entities.ForEach(entity =>
		{
			if (entity.hasSpawnPickup) Spawn(Types[Random.Range(0, Types.Length)], entity.spawnPickup.SpawnPosition);
			if (entity.hasSpawnShieldBoost) Spawn(PickupComponent.PickupType.Shield, entity.spawnShieldBoost.SpawnPosition);
			if (entity.hasSpawnBulletBoost) Spawn(PickupComponent.PickupType.Bullet, entity.spawnBulletBoost.SpawnPosition);
			if (entity.hasSpawnLightningBoost) Spawn(PickupComponent.PickupType.Lightning, entity.spawnLightningBoost.SpawnPosition);
			// Destroyed only after every SpawnPosition above has been read, so the request cannot
			// be collected and spawned again.
			entity.Destroy();
		});
	}

	void Spawn(PickupComponent.PickupType type, Vector2 spawnPosition)
	{
		var pickupEntity = _ctx.CreateEntity();
		pickupEntity.AddSpawnPosition(spawnPosition);
		pickupEntity.AddElevation(-1);
		pickupEntity.AddHealth(1);
		// The sprite name is the lowercased enum name, e.g. Shield gives "pickup-shield".
		pickupEntity.AddSprite("pickup-" + type.ToString().ToLower());
		pickupEntity.AddScale(0.5f, 0.5f, 1);
		pickupEntity.AddCollision(Vector2.zero, new Vector2(1.2f, 1.2f), CollisionComponent.Type.CIRCLE);
		pickupEntity.AddGravity(0);
		pickupEntity.AddPickup(type);
	}
}
