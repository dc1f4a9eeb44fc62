/*
 * Gathers a player's themed settings: animated sprite with frame timing, rotation and scale,
 * collision shape, shooting offset, bullet appearance and jet fire placement.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Theme.Config {
    public struct Player {
        public string SpriteFilename;
        public int SpriteFrameCount;
        public float SpriteFrameDelay;
        public float Rotation;
        public float Scale;
        
        /// <summary>
        /// Both a circle radius and a rectangle size are stored, sharing this one offset.
        /// </summary>
        public Vector2 CollisionOffset;
        public float CollisionRadius;
        public float CollisionRectSizeX;
        public float CollisionRectSizeY;
        public Vector3 ShootingPositionOffset;
        
        /// <summary>
        /// Bullets can list several sprite file names, which all share one scale and collision
        /// size.
        /// </summary>
        public List<string> BulletSpriteFilenames;
        public float BulletScale;
        public Vector2 BulletCollisionSize;
        
        public Vector2 JetFirePosition;
        public Vector2 JetFireScale;
        public float JetFireRotation;
        public string JetFireSpriteFilename;
    }
}
