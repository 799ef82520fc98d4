/*
 * Holds the whole state of one actor: placement and facing, animation playback counters, combat
 * stats and the AS variables. Nearly all of it sits behind plain get/set pairs that other code
 * calls. The only logic is in the hit handlers. takePunch and takeKick add damage through
 * takeDamage. They then pick the down action or a taking-hit action by comparing the running
 * damage to energy, and the separate toughDamage counter to toughness. The action a hit leaves
 * behind is what isAttackable reads afterwards.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace TBMNT
{
    public class Actor
    {
        // directions, as in Global
        public const int NORTHWEST = Global.DIRECTION_UP_LEFT;
        /// <summary>
        /// Each alias has the same value as its Global constant, so a direction set through either
        /// name compares equal to the other.
        /// </summary>
        public const int NORTH = Global.DIRECTION_UP;
        public const int NORTHEAST = Global.DIRECTION_UP_RIGHT;
        public const int EAST = Global.DIRECTION_RIGHT;
        public const int SOUTHEAST = Global.DIRECTION_DOWN_RIGHT;
        public const int SOUTH = Global.DIRECTION_DOWN;
        public const int SOUTHWEST = Global.DIRECTION_DOWN_LEFT;
        public const int WEST = Global.DIRECTION_LEFT;

        // actions, as in Global
        public const int IDLE = Global.ACTION_IDLE_STANDING;
        public const int WALKING = Global.ACTION_WALKING;
        public const int PUNCHING = Global.ACTION_PUNCHING;
        public const int KICKING = Global.ACTION_KICKING;

        // id
        private int id;

        // placement
        private Vector3 coords;
        /// <summary>
        /// Facing is stored as one of the direction codes above. previousDirection is not updated
        /// automatically when currentDirection changes; only its setter writes it.
        /// </summary>
        private int currentDirection;
        private int previousDirection;

        // animation
        private int idleAnimation;
        /// <summary>
        /// Holds the index of the playing animation; Main sets it to animation slots such as 4
        /// (enemy standing left). With currentFrame and currentTick it forms a playback position
        /// that this class only stores and returns.
        /// </summary>
        private int currentAnimation;
        private int currentFrame;
        private int currentTick;
        /// <summary>
        /// setCurrentAction never copies the old value into previousAction, and neither do the hit
        /// handlers. Callers that need the earlier action must call setPreviousAction themselves.
        /// </summary>
        private int currentAction;
        private int previousAction;
        private AnimationMap animations;

        // state
        private int playerNumber;
        /// <summary>
        /// This is the limit for the running damage total. Once damage reaches it, any hit takes
        /// the down branch. It is an int, while damage is a float.
        /// </summary>
        private int energy;
        /// <summary>
        /// Grows on every takeDamage call and is lowered nowhere in this class. After it reaches
        /// energy, every later punch or kick sends the actor down again.
        /// </summary>
        private float damage;
        private int lives;
        private int weapon; // 0 : none | 1 : katana | 2 : gun
        private float girth;
        private float meleeDistance; // size of the sword when attacking; hitbox extension
        private float width;
        private float height;
        private float speed;
        private float mass;
        private float baseDamage;
        private bool affectedByGravity;
        private bool alive;
        private bool active; // if an enemy is active, then it will run AS
        // AS vars
        private int currentTask;
        /// <summary>
        /// Starts at -1 rather than 0. Every Actor has an id of 0 until setId or setID is called,
        /// so -1 cannot match that default.
        /// </summary>
        private int targetActor = -1;
        private int lastHitBy = -1;
        private float provoqueRadius; // the smaller the value, the more this boy fears for his health
        private float kickFactor;
        private float lingerFactor;
        private float cowardFactor;
        private float gayFactor;
        /// <summary>
        /// toughDamage counts damage taken since the last knockdown. When it reaches toughness the
        /// actor goes down and toughDamage resets to 0, while damage keeps its total.
        /// </summary>
        private float toughness;
        private float toughDamage;
        private bool taskComplete;

        /// <summary>
        /// The constructor does nothing, so every field not set through a setter keeps its default
        /// (0, false or null). The exceptions are targetActor and lastHitBy, which start at -1.
        /// </summary>
        public Actor()
        {
        }

        /// <summary>
        /// Returns true only when the current action code is one of the listed values: 1 to 5, 8 to
        /// 12, or the two ActionNames taking-hit codes. Any other code, such as 6, 7 or anything
        /// above 12, returns false unless it equals one of those two ActionNames values.
        /// </summary>
        internal bool isAttackable()
        {
            return getCurrentAction() == 1 || getCurrentAction() == 2 || getCurrentAction() == 3 ||
                getCurrentAction() == 4 || getCurrentAction() == 5 || getCurrentAction() == 8 ||
                getCurrentAction() == 9 || getCurrentAction() == 10 || getCurrentAction() == 11 ||
                getCurrentAction() == 12 || getCurrentAction() == ActionNames.action_taking_punch || getCurrentAction() == ActionNames.action_taking_kick;
        }

        /// <summary>
        /// A single hit is added to both counters, so it counts toward the energy limit and the
        /// toughness limit at the same time.
        /// </summary>
        internal void takeDamage(float value)
        {
            damage += value;
            toughDamage += value;
        }

        /// <summary>
        /// Example with energy 10 and toughness 5, as Main sets them, and hits of 1. The fifth
        /// punch brings toughDamage to 5, so the actor goes down; toughDamage resets to 0 while
        /// damage stays 5. The tenth punch brings damage to 10 and the actor goes down again. From
        /// then on every punch knocks the actor down.
        /// </summary>
        internal void takePunch(float value)
        {
            Console.WriteLine("taking punch damage: "+value);
            // take the damage
            this.takeDamage(value);

            // The test uses >=, so reaching a limit exactly is enough. toughDamage is reset on
            // every fall, including a fall caused by damage reaching energy.
            if (damage >= energy || toughDamage >= toughness)
            {
                // falls down
                setCurrentAction(ActionNames.action_down_normal);
                toughDamage = 0;
                Console.WriteLine("falling (damage " + damage + "/" + energy + ") ");
            }
            else
            {
                setCurrentAction(ActionNames.action_taking_punch);
                Console.WriteLine("taking the punch");
            }
        }

        /// <summary>
        /// Follows the same steps and thresholds as takePunch. The only differences are the
        /// taking-hit action on the lighter branch and the log text.
        /// </summary>
        internal void takeKick(float value)
        {
            Console.WriteLine("taking kick damage: " + value);
            // take the damage
            this.takeDamage(value);

            if (damage >= energy || toughDamage >= toughness)
            {
                // falls down
                setCurrentAction(ActionNames.action_down_normal);
                toughDamage = 0;
                Console.WriteLine("falling (damage " + damage + "/" + energy + ") ");
            }
            else
            {
                setCurrentAction(ActionNames.action_taking_kick);
                Console.WriteLine("taking the kick");
            }
        }

        // Setters/Getters
        public int getID()
        {
            return id;
        }
        public Vector3 getCoords()
        {
            return coords;
        }
        public int getCurrentDirection()
        {
            return currentDirection;
        }
        public int getPreviousDirection()
        {
            return previousDirection;
        }
        public int getIdleAnimation()
        {
            return idleAnimation;
        }
        public int getCurrentAnimation()
        {
            return currentAnimation;
        }
        public int getCurrentFrame()
        {
            return currentFrame;
        }
        public int getCurrentTick()
        {
            return currentTick;
        }
        public int getPlayerNumber()
        {
            return playerNumber;
        }
        public int getEnergy()
        {
            return energy;
        }
        public int getLives()
        {
            return lives;
        }
        public int getWeapon()
        {
            return weapon;
        }
        public int getCurrentAction()
        {
            return currentAction;
        }
        public int getPreviousAction()
        {
            return previousAction;
        }
        public AnimationMap getAnimationMap()
        {
            return animations;
        }

        public float getWidth()
        {
            return width;
        }

        public float getHeight()
        {
            return height;
        }

        public float getGirth()
        {
            return girth;
        }

        public float getMeleeDistance()
        {
            return meleeDistance;
        }

        public float getSpeed()
        {
            return speed;
        }

        public float getMass()
        {
            return mass;
        }

        public float getBaseDamage()
        {
            return baseDamage;
        }

        public bool isAffectedByGravity()
        {
            return affectedByGravity;
        }

        public bool isAlive()
        {
            return alive;
        }

        public bool isActive()
        {
            return active;
        }

        public int getCurrentTask()
        {
            return currentTask;
        }

        /// <summary>
        /// Returns -1 until setTargetActor is called.
        /// </summary>
        public int getTargetActor()
        {
            return targetActor;
        }

        /// <summary>
        /// Returns -1 until setLastHitBy is called; the hit handlers above do not set it.
        /// </summary>
        public int getLastHitBy() {
            return lastHitBy;
        }

        public float getProvoqueRadius() {
            return provoqueRadius;
        }

        public float getKickFactor() {
            return kickFactor;
        }

        public float getLingerFactor() {
            return lingerFactor;
        }

        public float getCowardFactor() {
            return cowardFactor;
        }

        public float getGayFactor() {
            return gayFactor;
        }

        public float getToughness() {
            return toughness;
        }

        public bool isTaskComplete() {
            return taskComplete;
        }

        public void setId(int id)
        {
            this.id = id;
        }

        public void setCoords(Vector3 coords)
        {
            this.coords = coords;
        }

        public void setCurrentDirection(int dir)
        {
            currentDirection = dir;
        }
        public void setPreviousDirection(int previousDir)
        {
            previousDirection = previousDir;
        }
        public void setIdleAnimation(int idleAnimation)
        {
            this.idleAnimation = idleAnimation;
        }
        public void setCurrentAnimation(int currentAnimation)
        {
            this.currentAnimation = currentAnimation;
        }
        public void setCurrentFrame(int currentFrame)
        {
            this.currentFrame = currentFrame;
        }
        public void setCurrentTick(int currentTick)
        {
            this.currentTick = currentTick;
        }
        public void setPlayerNumber(int playerNumber)
        {
            this.playerNumber = playerNumber;
        }
        public void setEnergy(int energy)
        {
            this.energy = energy;
        }
        public void setLives(int lives)
        {
            this.lives = lives;
        }
        public void setWeapon(int weapon)
        {
            this.weapon = weapon;
        }
        /// <summary>
        /// Writes only currentAction. previousAction and the animation, frame and tick values are
        /// left as they are.
        /// </summary>
        public void setCurrentAction(int currentAction)
        {
            this.currentAction = currentAction;
        }
        public void setPreviousAction(int previousAction)
        {
            this.previousAction = previousAction;
        }
        public void setAnimationMap(AnimationMap animations)
        {
            this.animations = animations;
        }

        /// <summary>
        /// Writes the same id field as setId, so the two setters are interchangeable.
        /// </summary>
        public void setID(int id)
        {
            this.id = id;
        }

        public void setWidth(float width)
        {
            this.width = width;
        }

        public void setHeight(float height)
        {
            this.height = height;
        }

        public void setGirth(float girth)
        {
            this.girth = girth;
        }

        public void setMeleeDistance(float meleeDistance)
        {
            this.meleeDistance = meleeDistance;
        }

        public void setSpeed(float speed)
        {
            this.speed = speed;
        }

        public void setMass(float mass)
        {
            this.mass = mass;
        }

        public void setBaseDamage(float baseDamage)
        {
            this.baseDamage = baseDamage;
        }

        public void setAffectedByGravity(bool affectedByGravity)
        {
            this.affectedByGravity = affectedByGravity;
        }

        /// <summary>
        /// Nothing in this class clears alive when damage reaches energy; only this setter changes
        /// it.
        /// </summary>
        public void setAlive(bool alive) {
            this.alive = alive;
        }

        public void setActive(bool active)
        {
            this.active = active;
        }

        public void setCurrentTask(int currentTask)
        {
            this.currentTask = currentTask;
        }

        public void setTargetActor(int targetActor)
        {
            this.targetActor = targetActor;
        }

        public void setLastHitBy(int lastHitBy)
        {
            this.lastHitBy = lastHitBy;
        }

        public void setProvoqueRadius(float provoqueRadius)
        {
            this.provoqueRadius = provoqueRadius;
        }

        public void setKickFactor(float kickFactor)
        {
            this.kickFactor = kickFactor;
        }

        public void setLingerFactor(float lingerFactor)
        {
            this.lingerFactor = lingerFactor;
        }

        public void setCowardFactor(float cowardFactor)
        {
            this.cowardFactor = cowardFactor;
        }

        public void setGayFactor(float gayFactor)
        {
            this.gayFactor = gayFactor;
        }

        public void setToughness(float toughness)
        {
            this.toughness = toughness;
        }

        public void setTaskComplete(bool taskComplete)
        {
            this.taskComplete = taskComplete;
        }
    }
}
