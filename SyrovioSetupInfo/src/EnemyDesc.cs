using System;
using System.ComponentModel;
using Microsoft.Xna.Framework;
using SyrovioSetupInfo;

namespace SyrovioSetupInfo
{
    /// <summary>
    /// Class to store the description of a particular enemy (or monster, or canvas character...)
    /// </summary>
    public class EnemyDesc
    {
        /// <summary>
        /// Gets or sets the render descriptor for the player character
        /// </summary>
        [Category("Render")]
        [Description("The render descriptor used to render the player")]
        public CharacterRenderDesc RenderDesc { get; set; }

        /// <summary>
        /// Gets or sets the type of this enemy
        /// </summary>
        [Category("Basic")]
        [Description("The type for this enemy. Some parameters may not be applicable for some enemy types")]
        public EnemyType Type { get; set; }

        /// <summary>
        /// Gets or sets the name of this enemy
        /// </summary>
        [Category("Basic")]
        [Description("The enemy descriptor name")]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the enemy speed (units per sec)
        /// </summary>
        [Category("Logic")]
        [Description("The speed the enemy moves in units/sec")]
        public float Speed { get; set; }

        /// <summary>
        /// Gets or sets the radius of the collision circle
        /// </summary>
        [Category("Logic")]
        [Description("The radius of the collision circle for the enemy")]
        public float CollisionCircleRadius { get; set; }

        /// <summary>
        /// Gets or sets the score when killed
        /// </summary>
        [Category("Logic")]
        [Description("The score the enemy will grant  the player when killed")]
        public float KillScore { get; set; }

        /// <summary>
        /// Gets or sets the time after an enemy dies when it will be respawned. If 0 or negative it won't be respawned
        /// </summary>
        [Category("Logic")]
        [Description("The time after the enemy dies to be respawned. If 0 or negative it won't be respawned")]
        public float RespawnTimer { get; set; }

        /// <summary>
        /// Gets or sets the maximum angle change when the enemy rebounds against a wall
        /// </summary>
        [Category("PingPong Movement")]        
        [Description("The maximum angle the enemy can turn when rebounding against a wall (in degrees)")]
        public float MaxAngleChangeOnCollision { get; set; }

        /// <summary>
        /// Gets or sets the radius in which the enemy applies some influence to the canvas
        /// </summary>
        [Category("Canvas Influence")]
        [Description("The radius where to apply the canvas force")]
        public float CanvasForce { get; set; }

        /// <summary>
        /// Gets or sets the radius in which the enemy applies some influence to the canvas
        /// </summary>
        [Category("Canvas Influence")]
        [Description("The radius where to apply the canvas force")]
        public float CanvasForceRadius { get; set; }

        /// <summary>
        /// Gets or sets the radius where the hunter monster will accelerate for going directly for the player
        /// </summary>
        [Category("Hunter Attributes")]
        [Description("The radius where the hunter will accelerate and go for the player directly")]
        public float HunterDetectionRadius { get; set; }

        /// <summary>
        /// Gets or sets the speed to use when the player is inside the detection radius
        /// </summary>
        [Category("Hunter Attributes")]
        [Description("The speed to use when the player is inside the detection radius")]
        public float HunterSpeedInsideDetectionRadius { get; set; }

        /// <summary>
        /// Gets or sets the size of the wall
        /// </summary>
        [Category("Wall Attributes")]
        [Description("The size of the 2D rectangle that represents the wall")]
        public Vector2 WallSize { get; set; }

        /// <summary>
        /// Gets or sets the tint/color for the whole scene when an explosion is about the occur
        /// </summary>
        [Category("Explosion Attributes")]
        [Description("The tint to use when the enemy (kamikaze, mine...) is going to explode")]
        public Color ExplosionTint { get; set; }

        /// <summary>
        /// Gets or sets the multiplicative factor to apply to the radius (in units) to get the canvas force at that distance
        /// </summary>
        [Category("Explosion Attributes")]
        [Description("The factor to apply to the radius being rendered to use as the canvas force")]
        public float ExplosionCanvasForceFactor { get; set; }

        /// <summary>
        /// Gets or sets the color used to draw the circle where the explosion will have effect
        /// </summary>
        [Category("Explosion Attributes")]
        [Description("The color to use to render the circle where the explosion will have effect")]
        public Color ExplosionCircleColor { get; set; }

        /// <summary>
        /// Gets or sets the distance where the kamikaze will detect the player
        /// </summary>
        [Category("Kamikaze Attributes")]
        [Description("The distance inside which the player will be detecetd and thus the kamikaze will stop to explode")]
        public float KamikazeDetectionRadius { get; set; }

        /// <summary>
        /// Gets or sets the explosion radius that will kill the player
        /// </summary>
        [Category("Kamikaze Attributes")]
        [Description("The explosion radius that will kill all players inside")]
        public float KamikazeExplosionRadius { get; set; }

        /// <summary>
        /// Gets or sets the trigger radius inside which the player (if any) will trigger the explosion automatically no matter what the timer say
        /// </summary>
        [Category("Kamikaze Attributes")]
        [Description("The radius of the circle inside which if any player enters the explosion will trigger automatically (no timer wait)")]
        public float KamikazeTriggerRadius { get; set; }

        /// <summary>
        /// Gets or sets the time that we will wait since the player is inside the detection radius to start exploding
        /// </summary>
        [Category("Kamikaze Attributes")]
        [Description("The timer to start when the player enters the detection radius and after which the enemy will explode")]
        public float KamikazeExplosionTimer { get; set; }

        /// <summary>
        /// Gets or sets the radius to trigger the mine
        /// </summary>
        [Category("Mine Attributes")]
        [Description("The radius to trigger the mine when a player is inside")]
        public float MineTriggerRadius { get; set; }

        /// <summary>
        /// Gets or sets the radius for the mine explosion
        /// </summary>
        [Category("Mine Attributes")]
        [Description("The explosion radius (inside which enemies die) for the mine")]
        public float MineExplosionRadius { get; set; }

        /// <summary>
        /// Gets or sets the timer for the mine (if it's greater than 0) to make it explode after this time
        /// </summary>
        [Category("Mine Attributes")]
        [Description("The explosion timer, that is, the time after which the mine will explode. If negative the mine won't explode due to timer")]
        public float MineExplosionTimer { get; set; }

        /// <summary>
        /// Gets their the maximum number of mines the bomber can drop
        /// </summary>
        [Category("Bomber Attributes")]
        [Description("The maximum number of mines the bomber can drop")]
        public int BomberMaxNumMines { get; set; }

        /// <summary>
        /// Gets or sets their the enemy type that represents the mine to drop
        /// </summary>
        [Category("Bomber Attributes")]
        [Description("The name of the mine enemy to use as the mines for this bomber")]
        public string BomberMineName { get; set; }

        /// <summary>
        /// Gets or sets their the seconds between mines are dropped
        /// </summary>
        [Category("Bomber Attributes")]
        [Description("The time in seconds between 2 bombs are dropped")]
        public float BomberMineDropPeriod { get; set; }

        /// <summary>
        /// Gets or sets the minimum speed for this enemy
        /// </summary>
        [Category("Jellyfish Attributes")]
        [Description("The minimum speed for the enemy")]
        public float JellyfishMinSpeed { get; set; }

        /// <summary>
        /// Gets or sets the maximum speed for this enemy
        /// </summary>
        [Category("Jellyfish Attributes")]
        [Description("The maximum speed for the enemy")]
        public float JellyfishMaxSpeed { get; set; }

        /// <summary>
        /// Gets or sets the time it takes to go from the minimum speed to the maximum speed
        /// </summary>
        [Category("Jellyfish Attributes")]
        [Description("The time to go from the minimum speed to the maximum speed")]
        public float JellyfishTimeToAccelerate { get; set; }

        /// <summary>
        /// Gets or sets the time it takes to go from the maximum speed to the minimum speed
        /// </summary>
        [Category("Jellyfish Attributes")]
        [Description("The time to go from the maximum speed to the minimum speed")]
        public float JellyfishTimeToDecelerate { get; set; }

        /// <summary>
        /// Gets or sets the factor to apply to the speed of characters inside the area
        /// </summary>
        [Category("SlowDown Area Attributes")]
        [Description("The factor to apply to the speed of the characters (particularly the player) that enter inside the area")]
        public float SlowDownAreaFactor { get; set; }

        /// <summary>
        /// Gets or sets whether to apply the slow down to the player or not
        /// </summary>
        [Category("SlowDown Area Attributes")]
        [Description("Whether to apply the slow down to players (should always be true?)")]
        [Browsable(false)]
        public bool SlowDownPlayers { get; set; }

        /// <summary>
        /// Gets or sets whether to apply the slow down to the enemies or not
        /// </summary>
        [Category("SlowDown Area Attributes")]
        [Description("Whether to apply the slow down to enemies")]
        [Browsable(false)]
        public bool SlowDownEnemies { get; set; }

        /// <summary>
        /// Gets or sets the response when the enemy colides with the wall
        /// </summary>
        [Category("Events")]
        [Description("The response to apply when the enemy rebounds against a wall")]
        public CharacterEventResponseDesc WallReboundResponse { get; set; }

        /// <summary>
        /// Gets or sets the response when the enemy dies
        /// </summary>
        [Category("Events")]
        [Description("The response to apply when the enemy dies")]
        public CharacterEventResponseDesc DieResponse { get; set; }

        /// <summary>
        /// Gets or sets whether the background monster will follow the player or go around a point
        /// </summary>
        [Category("Background Monster Attributes")]
        [Description("Whether the background monster will stay around the player or around the initial position")]
        public bool BackgroundMonsterFollowPlayer { get; set; }

        /// <summary>
        /// Gets or sets the minimum angle to be used when changing the target position (when recalculating it)
        /// </summary>
        [Category("Background Monster Attributes")]
        [Description("The minimum angle change when changing targets (in radians)")]
        public float BackgroundMonsterMinAngleOffset { get; set; }

        /// <summary>
        /// Gets or sets the maximum angle to be used when changing the target position (when recalculating it)
        /// </summary>
        [Category("Background Monster Attributes")]
        [Description("The maximum angle change when changing targets (in radians)")]
        public float BackgroundMonsterMaxAngleOffset { get; set; }

        /// <summary>
        /// Gets or sets the distance to the player where the monster will try to stay inside
        /// </summary>
        [Category("Background Monster Attributes")]
        [Description("The distance off the player the monster may wander freely. When outside this radius it will try to go back inside")]
        public float BackgroundMonsterFreeWanderingPlayerDistance { get; set; }

        /// <summary>
        /// Gets or sets the distance from the target to recalculate the target position
        /// </summary>
        [Category("Background Monster Attributes")]
        [Description("The distance to the target to recalc a new target")]
        public float BackgroundMonsterDistToTargetToRecalc { get; set; }

        /// <summary>
        /// Gets or sets the distance to use when recalculating the target position
        /// </summary>
        [Category("Background Monster Attributes")]
        [Description("The distance to use when calculating a new target")]
        public float BackgroundMonsterNewTargetDistance { get; set; }

        /// <summary>
        /// Gets or sets the maximum angular velocity
        /// </summary>
        [Category("Background Monster Attributes")]
        [Description("The maximum angular velocity for the monster (in radians)")]
        public float BackgroundMonsterMaxAngularVelocity { get; set; }

        /// <summary>
        /// Gets or sets the number of fishes in the bank
        /// </summary>
        [Category("Background Monster Attributes")]
        [Description("The number of fishes in a background bank fish")]
        public int BackgroundFishBankNumFishes { get; set; }

        /// <summary>
        /// Gets or sets the distance between different fishes
        /// </summary>
        [Category("Background Monster Attributes")]
        [Description("The distance between the different fishes in the bank")]
        public float BackgroundFishDistBetweenFishes { get; set; }

        /// <summary>
        /// Gets or sets the type of power-up
        /// </summary>
        [Category("Power-Up Attributes")]
        [Description("The type of power-up")]
        public PowerUpType PowerUpType { get; set; }

        /// <summary>
        /// Gets or sets the score multiplicator increase
        /// </summary>
        [Category("Power-Up Attributes")]
        [Description("Score multiplicator increase")]
        public float PowerUpScoreMultiplicatorInc { get; set; }

        /// <summary>
        /// Gets or sets the slow down duration for the slow down power-up
        /// </summary>
        [Category("Power-Up Attributes")]
        [Description("Enemies slow down duration (in secs)")]
        public float PowerUpSlowDownDuration { get; set; }

        /// <summary>
        /// Gets or sets the duration of the shield (in seconds)
        /// </summary>
        [Category("Power-Up Attributes")]
        [Description("Shield duration (in secs)")]
        public float PowerUpShieldDuration { get; set; }

        /// <summary>
        /// Gets or sets the extra time the player will get (in time trial)
        /// </summary>
        [Category("Power-Up Attributes")]
        [Description("The extra time in time trial (in secs)")]
        public float PowerUpExtraTime { get; set; }

        /// <summary>
        /// Initializes a new instance of the EnemyDesc class.
        /// </summary>
        public EnemyDesc()
        {
            // Defaults cover every enemy type at once; only the group matching Type is meant to
            // apply, so values for other types are harmless but must stay valid for serialization.
            RenderDesc = new CharacterRenderDesc();            
            Type = EnemyType.PingPong;
            Speed = 200.0f;
            CollisionCircleRadius = 4;
            MaxAngleChangeOnCollision = 0.0f;
            CanvasForce = 5.0f;
            // CanvasForce and CanvasForceRadius share the same description text; CanvasForce is
            // the strength and CanvasForceRadius the distance it reaches.
            CanvasForceRadius = 15;

            ExplosionTint = new Color(255, 60, 16, 255);
            // Negative factor, so the explosion force points the opposite way to a normal canvas
            // push; with a rendered radius of 50 the force is 50 * -2 = -100.
            ExplosionCanvasForceFactor = -2.0f;
            ExplosionCircleColor = new Color(100, 128, 150);

            KamikazeDetectionRadius = 20.0f;
            KamikazeExplosionRadius = 50.0f;
            // 0 means no instant trigger circle, so by default only the 2 second timer after
            // detection sets the explosion off.
            KamikazeTriggerRadius = 0.0f;
            KamikazeExplosionTimer = 2.0f;

            WallSize = new Vector2(25.0f, 25.0f);

            MineTriggerRadius = 25.0f;
            MineExplosionRadius = 100.0f;
            // Negative disables the timed explosion, so by default a mine only goes off when a
            // player comes within MineTriggerRadius.
            MineExplosionTimer = -1.0f;

            JellyfishMinSpeed = 100.0f;
            JellyfishMaxSpeed = 250.0f;
            JellyfishTimeToAccelerate = 0.5f;
            // Accelerating over 0.5 s from 100 to 250 gives 300 units/s², decelerating over 1 s
            // gives 150 units/s².
            JellyfishTimeToDecelerate = 1.0f;

            SlowDownAreaFactor = 0.5f;
            SlowDownPlayers = true;
            // Both flags are hidden from the property grid, so these defaults are what the game
            // sees unless the XML sets them.
            SlowDownEnemies = false;

            BackgroundMonsterFollowPlayer = false;
            // Radians: 0.3926991 is pi/8 (22.5 degrees) and PiOver2 is 90 degrees, so new
            // targets turn between 22.5 and 90 degrees.
            BackgroundMonsterMinAngleOffset = 0.3926991f;
            BackgroundMonsterMaxAngleOffset = MathHelper.PiOver2;
            BackgroundMonsterFreeWanderingPlayerDistance = 200.0f;
            BackgroundMonsterDistToTargetToRecalc = 10.0f;
            BackgroundMonsterNewTargetDistance = 100.0f;
            // At most pi/2 radians per second, so a full half turn takes at least 2 seconds.
            BackgroundMonsterMaxAngularVelocity = MathHelper.PiOver2;

            BackgroundFishBankNumFishes = 20;
            BackgroundFishDistBetweenFishes = 15;

            PowerUpType = PowerUpType.ScoreMultiplicator;
            PowerUpScoreMultiplicatorInc = 1.0f;
            PowerUpShieldDuration = 10;
            PowerUpSlowDownDuration = 5;
            PowerUpExtraTime = 10;

            // Response descriptors are created so event handling never sees null for a freshly
            // built enemy.
            WallReboundResponse = new CharacterEventResponseDesc();
            DieResponse = new CharacterEventResponseDesc();
        }
    }
}
