/*
 * Starts the game. Initialize builds one fixed level: 32 textures, a flat 100 by 10 tile ground,
 * 24 animations, seven actors and three key mappings, then hands them to the level and the input
 * processor. Each Update runs the processors in a fixed order: animation, input, camera focus,
 * decisions, then physics. Each processor is passed this Main, whose getters expose the level,
 * random generator, sprite batch and graphics processor. Animations refer to textures, and actors
 * to animations, only by array index, so the slot numbers below must stay in step.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using TBMNT;

namespace TBMNT
{
    public class Main : Game
    {
        GraphicsDeviceManager graphics;
        /// <summary>
        /// Stays null until LoadContent runs. XNA's base Initialize calls LoadContent, so the batch
        /// exists before the first Update or Draw.
        /// </summary>
        SpriteBatch spriteBatch;

        /// <summary>
        /// All five processors are created in Initialize. Update and Draw pass this Main to them on
        /// each call.
        /// </summary>
        GraphicsProcessor gfxEngine;
        InputProcessor inputProcessor;
        AnimationProcessor animationProcessor;
        ASProcessor asProcessor;
        PhysicsProcessor physicsProcessor;

        /// <summary>
        /// The only level. Every texture, animation, ground tile and actor built in Initialize is
        /// attached to it.
        /// </summary>
        Level currentLevel;

        /// <summary>
        /// Created first in Initialize; getRandom returns null before then.
        /// </summary>
        Random random;

        public GraphicsDeviceManager getGDM() {
            return graphics;
        }
        public Random getRandom() {
            return random;
        }

        public Level getCurrentLevel() {
            return currentLevel;
        }

        public SpriteBatch getSpriteBatch() {
            return spriteBatch;
        }
        public GraphicsProcessor getGFXEngine() {
            return gfxEngine;
        }

        public bool parallaxFloor = true;

        /// <summary>
        /// XNA needs the GraphicsDeviceManager to be created in the constructor, before the
        /// graphics device is set up. RootDirectory makes asset names such as back1 load from the
        /// Content folder.
        /// </summary>
        public Main()
        {
            graphics = new GraphicsDeviceManager(this);
            Content.RootDirectory = "Content";
        }

        /// <summary>
        /// The steps must run in this order. The level has to exist before anything is attached to
        /// it, and base.Initialize comes last because it triggers LoadContent.
        /// </summary>
        protected override void Initialize()
        {
            random = new Random();

            gfxEngine = new GraphicsProcessor();
            gfxEngine.setCameraX(0);
            gfxEngine.setCameraY(0);

            animationProcessor = new AnimationProcessor();

            asProcessor = new ASProcessor();
            physicsProcessor = new PhysicsProcessor();

            // Create the levels
            currentLevel = new Level();

            // Load tile and anim images
            Texture2D[] images = new Texture2D[64];
            // Only slots 0 to 31 of the 64 are filled; the rest stay null. These slot numbers are
            // what the backgrounds, tiles and animation frames below refer to. For example, tile
            // image 2 is tile1 and frame 19 is punch-right.
            images[0] = Content.Load<Texture2D>("back1");
            images[1] = Content.Load<Texture2D>("back2");
            images[2] = Content.Load<Texture2D>("tile1");
            images[3] = Content.Load<Texture2D>("stand1");
            images[4] = Content.Load<Texture2D>("stand2");
            images[5] = Content.Load<Texture2D>("run1");
            images[6] = Content.Load<Texture2D>("run2");
            images[7] = Content.Load<Texture2D>("run3");
            images[8] = Content.Load<Texture2D>("run4");
            images[9] = Content.Load<Texture2D>("enemy_stand1");
            images[10] = Content.Load<Texture2D>("enemy_stand2");
            images[11] = Content.Load<Texture2D>("enemy_run1");
            images[12] = Content.Load<Texture2D>("enemy_run2");
            images[13] = Content.Load<Texture2D>("enemy_run3");
            images[14] = Content.Load<Texture2D>("enemy_run4");
            images[15] = Content.Load<Texture2D>("shadow");
            images[16] = Content.Load<Texture2D>("kick-left");
            images[17] = Content.Load<Texture2D>("kick-right");
            images[18] = Content.Load<Texture2D>("punch-left");
            images[19] = Content.Load<Texture2D>("punch-right");
            images[20] = Content.Load<Texture2D>("punched-left");
            images[21] = Content.Load<Texture2D>("punched-right");
            images[22] = Content.Load<Texture2D>("kicked-left");
            images[23] = Content.Load<Texture2D>("kicked-right");
            images[24] = Content.Load<Texture2D>("enemy_kick-left");
            images[25] = Content.Load<Texture2D>("enemy_kick-right");
            images[26] = Content.Load<Texture2D>("enemy_punch-left");
            images[27] = Content.Load<Texture2D>("enemy_punch-right");
            images[28] = Content.Load<Texture2D>("enemy_punched-left");
            images[29] = Content.Load<Texture2D>("enemy_punched-right");
            images[30] = Content.Load<Texture2D>("enemy_kicked-left");
            images[31] = Content.Load<Texture2D>("enemy_kicked-right");
            currentLevel.setImages(images);
           
            // Load background
            currentLevel.setBackground1(0);
            // Backgrounds are given as image slots, 0 for back1 and 1 for back2, not as textures.
            currentLevel.setBackground2(1);

            // Load ground
            int sizeX = 100;
            int sizeZ = 10;
            // 100 along x by 10 along z gives 1000 tiles. Ground receives the two sizes along with
            // the array, so they must match its dimensions.
            Tile[,] tiles = new Tile[sizeX,sizeZ];
            for (int i = 0; i < sizeX; i++)
            {
                for (int j = 0; j < sizeZ; j++)
                {
                    // A new Tile is made for each cell, so changing one cell later does not affect
                    // the others. Every tile is flat at height 0, uses image slot 2 and has the
                    // normal type.
                    Tile t = new Tile();
                    t.setHeight(0);
                    t.setTileImage(2);
                    t.setType(TileTypes.normal);
                    tiles[i,j] = t;
                }
            }
            Ground g = new Ground(sizeX, sizeZ, tiles);
            currentLevel.setGround(g);

            // Load animations
            Animation[] anims = new Animation[64];

            // PLAYER STANDING LEFT
            anims[0] = new Animation();
            // Only slots 0 to 23 of the 64 are filled; the rest stay null. Each entry lists image
            // slots as its frames, gives a tick count per frame and sets a loop flag and a
            // next-animation slot.
            int[] standingLeftFrames = new int[1];
            standingLeftFrames[0] = 3;
            anims[0].setName("player standing left");
            anims[0].setFrames(standingLeftFrames);
            anims[0].setIsLoop(true);
            anims[0].setStartsInRandomFrame(true);
            int[] standingLeftTickFrames = new int[1];
            standingLeftTickFrames[0] = 10;
            anims[0].setTicksPerFrame(standingLeftTickFrames);
            // totalFrames is set separately from the frames array and matches its length in every
            // entry here. The two have to be kept equal by hand.
            anims[0].setTotalFrames(1);
            // Standing points back to its own slot, 0 here and 1 for right.
            anims[0].setNextAnimation(0);

            // PLAYER STANDING RIGHT
            anims[1] = new Animation();
            int[] standingRightFrames = new int[1];
            standingRightFrames[0] = 4;
            anims[1].setName("player standing right");
            anims[1].setFrames(standingRightFrames);
            anims[1].setIsLoop(true);
            anims[1].setStartsInRandomFrame(true);
            int[] standingRightTickFrames = new int[1];
            standingRightTickFrames[0] = 10;
            anims[1].setTicksPerFrame(standingRightTickFrames);
            anims[1].setTotalFrames(1);
            anims[1].setNextAnimation(1);

            // PLAYER WALKING LEFT
            anims[2] = new Animation();
            int[] walkingLeftFrames = new int[2];
            walkingLeftFrames[0] = 5;
            walkingLeftFrames[1] = 6;
            anims[2].setName("player walking left");
            anims[2].setFrames(walkingLeftFrames);
            anims[2].setIsLoop(true);
            anims[2].setStartsInRandomFrame(true);
            int[] walkingLeftTickFrames = new int[2];
            walkingLeftTickFrames[0] = 10;
            walkingLeftTickFrames[1] = 10;
            anims[2].setTicksPerFrame(walkingLeftTickFrames);
            anims[2].setTotalFrames(2);
            // Player walking names standing with the same facing as its next slot: 0 after walking
            // left, 1 after walking right.
            anims[2].setNextAnimation(0);

            // PLAYER WALKING RIGHT
            anims[3] = new Animation();
            int[] walkingRightFrames = new int[2];
            walkingRightFrames[0] = 7;
            walkingRightFrames[1] = 8;
            anims[3].setName("player walking right");
            anims[3].setFrames(walkingRightFrames);
            anims[3].setIsLoop(true);
            anims[3].setStartsInRandomFrame(true);
            int[] walkingRightTickFrames = new int[2];
            // Walking right holds each frame for 5 ticks, half the 10 used by walking left, so the
            // right-facing cycle runs twice as fast. The enemy walk below uses the same split.
            walkingRightTickFrames[0] = 5;
            walkingRightTickFrames[1] = 5;
            anims[3].setTicksPerFrame(walkingRightTickFrames);
            anims[3].setTotalFrames(2);
            anims[3].setNextAnimation(1);

            // ENEMY STANDING LEFT
            anims[4] = new Animation();
            int[] enemyStandingLeftFrames = new int[1];
            enemyStandingLeftFrames[0] = 9;
            anims[4].setName("enemy standing left");
            anims[4].setFrames(enemyStandingLeftFrames);
            anims[4].setIsLoop(true);
            anims[4].setStartsInRandomFrame(true);
            int[] enemyStandingLeftTickFrames = new int[1];
            enemyStandingLeftTickFrames[0] = 10;
            anims[4].setTicksPerFrame(enemyStandingLeftTickFrames);
            anims[4].setTotalFrames(1);
            anims[4].setNextAnimation(4);

            // ENEMY STANDING RIGHT
            anims[5] = new Animation();
            int[] enemyStandingRightFrames = new int[1];
            enemyStandingRightFrames[0] = 10;
            anims[5].setName("enemy standing right");
            anims[5].setFrames(enemyStandingRightFrames);
            anims[5].setIsLoop(true);
            anims[5].setStartsInRandomFrame(true);
            int[] enemyStandingRightTickFrames = new int[1];
            enemyStandingRightTickFrames[0] = 10;
            anims[5].setTicksPerFrame(enemyStandingRightTickFrames);
            anims[5].setTotalFrames(1);
            anims[5].setNextAnimation(5);

            // ENEMY WALKING LEFT
            anims[6] = new Animation();
            int[] enemyWalkingLeftFrames = new int[2];
            enemyWalkingLeftFrames[0] = 11;
            enemyWalkingLeftFrames[1] = 12;
            anims[6].setName("enemy walking left");
            anims[6].setFrames(enemyWalkingLeftFrames);
            anims[6].setIsLoop(true);
            anims[6].setStartsInRandomFrame(true);
            int[] enemyWalkingLeftTickFrames = new int[2];
            enemyWalkingLeftTickFrames[0] = 10;
            enemyWalkingLeftTickFrames[1] = 10;
            anims[6].setTicksPerFrame(enemyWalkingLeftTickFrames);
            anims[6].setTotalFrames(2);
            // Enemy walking hands over to enemy standing, 4 (left) and 5 (right).
            anims[6].setNextAnimation(4);

            // ENEMY WALKING RIGHT
            anims[7] = new Animation();
            int[] enemyWalkingRightFrames = new int[2];
            enemyWalkingRightFrames[0] = 13;
            enemyWalkingRightFrames[1] = 14;
            anims[7].setName("enemy walking right");
            anims[7].setFrames(enemyWalkingRightFrames);
            anims[7].setIsLoop(true);
            anims[7].setStartsInRandomFrame(true);
            int[] enemyWalkingRightTickFrames = new int[2];
            enemyWalkingRightTickFrames[0] = 5;
            enemyWalkingRightTickFrames[1] = 5;
            anims[7].setTicksPerFrame(enemyWalkingRightTickFrames);
            anims[7].setTotalFrames(2);
            anims[7].setNextAnimation(5);

            // PLAYER PUNCHING RIGHT
            anims[8] = new Animation();
            int[] punchingRightFrames = new int[1];
            punchingRightFrames[0] = 19;
            anims[8].setName("player punching right");
            anims[8].setFrames(punchingRightFrames);
            // Attacks and hit reactions do not loop. For the player, each names the standing slot
            // with the same facing as its next animation: 1 after right-facing entries, 0 after
            // left-facing ones.
            anims[8].setIsLoop(false);
            anims[8].setStartsInRandomFrame(true);
            int[] punchingRightTickFrames = new int[1];
            punchingRightTickFrames[0] = 5;
            anims[8].setTicksPerFrame(punchingRightTickFrames);
            anims[8].setTotalFrames(1);
            anims[8].setNextAnimation(1);

            // PLAYER PUNCHING LEFT
            anims[9] = new Animation();
            int[] punchingLeftFrames = new int[1];
            punchingLeftFrames[0] = 18;
            anims[9].setName("player punching left");
            anims[9].setFrames(punchingLeftFrames);
            anims[9].setIsLoop(false);
            anims[9].setStartsInRandomFrame(true);
            int[] punchingLeftTickFrames = new int[1];
            punchingLeftTickFrames[0] = 5;
            anims[9].setTicksPerFrame(punchingLeftTickFrames);
            anims[9].setTotalFrames(1);
            anims[9].setNextAnimation(0);

            // PLAYER KICKING RIGHT
            anims[10] = new Animation();
            int[] kickingRightFrames = new int[1];
            kickingRightFrames[0] = 17;
            anims[10].setName("player kicking right");
            anims[10].setFrames(kickingRightFrames);
            anims[10].setIsLoop(false);
            anims[10].setStartsInRandomFrame(true);
            int[] kickingRightTickFrames = new int[1];
            kickingRightTickFrames[0] = 5;
            anims[10].setTicksPerFrame(kickingRightTickFrames);
            anims[10].setTotalFrames(1);
            anims[10].setNextAnimation(1);

            // PLAYER KICKING LEFT
            anims[11] = new Animation();
            int[] kickingLeftFrames = new int[1];
            kickingLeftFrames[0] = 16;
            anims[11].setName("player kicking left");
            anims[11].setFrames(kickingLeftFrames);
            anims[11].setIsLoop(false);
            anims[11].setStartsInRandomFrame(true);
            int[] kickingLeftTickFrames = new int[1];
            kickingLeftTickFrames[0] = 5;
            anims[11].setTicksPerFrame(kickingLeftTickFrames);
            anims[11].setTotalFrames(1);
            anims[11].setNextAnimation(0);

            // PLAYER BEING PUNCHED FACE LEFT
            anims[12] = new Animation();
            int[] punchedLeftFrames = new int[1];
            punchedLeftFrames[0] = 20;
            anims[12].setName("player being punched, facing left");
            anims[12].setFrames(punchedLeftFrames);
            anims[12].setIsLoop(false);
            anims[12].setStartsInRandomFrame(true);
            int[] punchedLeftTickFrames = new int[1];
            punchedLeftTickFrames[0] = 5;
            anims[12].setTicksPerFrame(punchedLeftTickFrames);
            anims[12].setTotalFrames(1);
            anims[12].setNextAnimation(0);

            // PLAYER BEING PUNCHED FACE RIGHT
            anims[13] = new Animation();
            int[] punchedFrames = new int[1];
            punchedFrames[0] = 21;
            anims[13].setName("player being punched, facing right");
            anims[13].setFrames(punchedFrames);
            anims[13].setIsLoop(false);
            anims[13].setStartsInRandomFrame(true);
            int[] punchedTickFrames = new int[1];
            punchedTickFrames[0] = 5;
            anims[13].setTicksPerFrame(punchedTickFrames);
            anims[13].setTotalFrames(1);
            anims[13].setNextAnimation(1);

            // PLAYER BEING KICKED FACE LEFT
            anims[14] = new Animation();
            int[] kickedLeftFrames = new int[1];
            kickedLeftFrames[0] = 22;
            anims[14].setName("player being kicked, facing left");
            anims[14].setFrames(kickedLeftFrames);
            anims[14].setIsLoop(false);
            anims[14].setStartsInRandomFrame(true);
            int[] kickedLeftTickFrames = new int[1];
            // Being kicked shows its frame for 10 ticks, twice the 5 used for being punched. The
            // enemy entries use the same split.
            kickedLeftTickFrames[0] = 10;
            anims[14].setTicksPerFrame(kickedLeftTickFrames);
            anims[14].setTotalFrames(1);
            anims[14].setNextAnimation(0);

            // PLAYER BEING KICKED FACE RIGHT
            anims[15] = new Animation();
            int[] kickedFrames = new int[1];
            kickedFrames[0] = 23;
            anims[15].setName("player being kicked, facing right");
            anims[15].setFrames(kickedFrames);
            anims[15].setIsLoop(false);
            anims[15].setStartsInRandomFrame(true);
            int[] kickedTickFrames = new int[1];
            kickedTickFrames[0] = 10;
            anims[15].setTicksPerFrame(kickedTickFrames);
            anims[15].setTotalFrames(1);
            anims[15].setNextAnimation(1);

            // ENEMY PUNCHING RIGHT
            anims[16] = new Animation();
            int[] enemyPunchingRightFrames = new int[1];
            enemyPunchingRightFrames[0] = 27;
            anims[16].setName("enemy punching right");
            anims[16].setFrames(enemyPunchingRightFrames);
            anims[16].setIsLoop(false);
            anims[16].setStartsInRandomFrame(true);
            int[] enemyPunchingRightTickFrames = new int[1];
            enemyPunchingRightTickFrames[0] = 5;
            anims[16].setTicksPerFrame(enemyPunchingRightTickFrames);
            anims[16].setTotalFrames(1);
            // Enemy one-shot animations fall back to enemy standing, 4 (left) and 5 (right).
            anims[16].setNextAnimation(5);

            // ENEMY PUNCHING LEFT
            anims[17] = new Animation();
            int[] enemyPunchingLeftFrames = new int[1];
            enemyPunchingLeftFrames[0] = 26;
            anims[17].setName("enemy punching left");
            anims[17].setFrames(enemyPunchingLeftFrames);
            anims[17].setIsLoop(false);
            anims[17].setStartsInRandomFrame(true);
            int[] enemyPunchingLeftTickFrames = new int[1];
            enemyPunchingLeftTickFrames[0] = 5;
            anims[17].setTicksPerFrame(enemyPunchingLeftTickFrames);
            anims[17].setTotalFrames(1);
            anims[17].setNextAnimation(4);

            // ENEMY KICKING RIGHT
            anims[18] = new Animation();
            int[] enemyKickingRightFrames = new int[1];
            enemyKickingRightFrames[0] = 25;
            anims[18].setName("enemy kicking right");
            anims[18].setFrames(enemyKickingRightFrames);
            anims[18].setIsLoop(false);
            anims[18].setStartsInRandomFrame(true);
            int[] enemyKickingRightTickFrames = new int[1];
            enemyKickingRightTickFrames[0] = 5;
            anims[18].setTicksPerFrame(enemyKickingRightTickFrames);
            anims[18].setTotalFrames(1);
            anims[18].setNextAnimation(5);

            // ENEMY KICKING LEFT
            anims[19] = new Animation();
            int[] enemyKickingLeftFrames = new int[1];
            enemyKickingLeftFrames[0] = 24;
            anims[19].setName("enemy kicking left");
            anims[19].setFrames(enemyKickingLeftFrames);
            anims[19].setIsLoop(false);
            anims[19].setStartsInRandomFrame(true);
            int[] enemyKickingLeftTickFrames = new int[1];
            enemyKickingLeftTickFrames[0] = 5;
            anims[19].setTicksPerFrame(enemyKickingLeftTickFrames);
            anims[19].setTotalFrames(1);
            anims[19].setNextAnimation(4);

            // ENEMY BEING PUNCHED FACE LEFT
            anims[20] = new Animation();
            int[] enemypunchedLeftFrames = new int[1];
            enemypunchedLeftFrames[0] = 28;
            anims[20].setName("enemy being punched, facing left");
            anims[20].setFrames(enemypunchedLeftFrames);
            anims[20].setIsLoop(false);
            anims[20].setStartsInRandomFrame(true);
            int[] enemypunchedLeftTickFrames = new int[1];
            enemypunchedLeftTickFrames[0] = 5;
            anims[20].setTicksPerFrame(enemypunchedLeftTickFrames);
            anims[20].setTotalFrames(1);
            anims[20].setNextAnimation(4);

            // ENEMY BEING PUNCHED FACE RIGHT
            anims[21] = new Animation();
            int[] enemypunchedFrames = new int[1];
            enemypunchedFrames[0] = 29;
            anims[21].setName("enemy being punched, facing right");
            anims[21].setFrames(enemypunchedFrames);
            anims[21].setIsLoop(false);
            anims[21].setStartsInRandomFrame(true);
            int[] enemypunchedTickFrames = new int[1];
            enemypunchedTickFrames[0] = 5;
            anims[21].setTicksPerFrame(enemypunchedTickFrames);
            anims[21].setTotalFrames(1);
            anims[21].setNextAnimation(5);

            // ENEMY BEING KICKED FACE LEFT
            anims[22] = new Animation();
            int[] enemykickedLeftFrames = new int[1];
            enemykickedLeftFrames[0] = 30;
            anims[22].setName("enemy being kicked, facing left");
            anims[22].setFrames(enemykickedLeftFrames);
            anims[22].setIsLoop(false);
            anims[22].setStartsInRandomFrame(true);
            int[] enemykickedLeftTickFrames = new int[1];
            enemykickedLeftTickFrames[0] = 10;
            anims[22].setTicksPerFrame(enemykickedLeftTickFrames);
            anims[22].setTotalFrames(1);
            anims[22].setNextAnimation(4);

            // ENEMY BEING KICKED FACE RIGHT
            anims[23] = new Animation();
            int[] enemykickedFrames = new int[1];
            enemykickedFrames[0] = 31;
            anims[23].setName("enemy being kicked, facing right");
            anims[23].setFrames(enemykickedFrames);
            anims[23].setIsLoop(false);
            anims[23].setStartsInRandomFrame(true);
            int[] enemykickedTickFrames = new int[1];
            enemykickedTickFrames[0] = 10;
            anims[23].setTicksPerFrame(enemykickedTickFrames);
            anims[23].setTotalFrames(1);
            anims[23].setNextAnimation(5);

            currentLevel.setAnimations(anims);

            // Load actors
            Actor[] actors = new Actor[7];

            // PLAYER 1
            actors[0] = new Actor();
            // The three players start at x 10, 11 and 12 and are active from the start. Each
            // begins on slot 0, player standing left.
            actors[0].setCoords(new Vector3(10, 15, 10));
            actors[0].setSpeed(.1f);
            actors[0].setCurrentAnimation(0);
            actors[0].setCurrentFrame(0);
            actors[0].setCurrentTick(0);
            actors[0].setAlive(true);
            actors[0].setActive(true);            
            actors[0].setBaseDamage(1);
            actors[0].setGirth(0.5f);
            // Only player 1 sets kickFactor and meleeDistance. Players 2 and 3 keep the float
            // default of 0 for both.
            actors[0].setKickFactor(0.2f);
            actors[0].setMeleeDistance(.125f);
            // With energy 10 and toughness 5, a toughDamage of 5 knocks the actor down before a
            // damage total of 10 does; see the example on takePunch.
            actors[0].setEnergy(10);
            actors[0].setToughness(5);

            // PLAYER 2
            actors[1] = new Actor();
            actors[1].setCoords(new Vector3(11, 16, 10));
            actors[1].setSpeed(.1f);
            actors[1].setCurrentAnimation(0);
            actors[1].setCurrentFrame(0);
            actors[1].setCurrentTick(0);
            actors[1].setAlive(true);
            actors[1].setActive(true);
            actors[1].setBaseDamage(1);
            actors[1].setGirth(0.5f);
            actors[1].setEnergy(10);
            actors[1].setToughness(5);

            // PLAYER 3
            actors[2] = new Actor();
            actors[2].setCoords(new Vector3(12, 18, 10));
            actors[2].setSpeed(.1f);
            actors[2].setCurrentAnimation(0);
            actors[2].setCurrentFrame(0);
            actors[2].setCurrentTick(0);
            actors[2].setAlive(true);
            actors[2].setActive(true);
            actors[2].setBaseDamage(1);
            actors[2].setGirth(0.5f);
            actors[2].setEnergy(10);
            actors[2].setToughness(5);

            // ENEMY A
            actors[3] = new Actor();
            // All four enemies start inactive at the same point (20, 15, 10). A and C face left on
            // slot 4, and B and D face right on slot 5.
            actors[3].setCoords(new Vector3(20, 15, 10));
            actors[3].setSpeed(.1f);
            actors[3].setCurrentAnimation(4);
            actors[3].setCurrentFrame(0);
            actors[3].setCurrentTick(0);
            actors[3].setAlive(true);
            actors[3].setActive(false);
            actors[3].setLingerFactor(0.7f); // 0 : no lingering | 1 : full lingering
            actors[3].setMeleeDistance(.5f);
            actors[3].setProvoqueRadius(10); // the smaller the value, the more this boy fears for his health
            actors[3].setGirth(0.2f);
            // Apart from the starting animation, the enemies differ only in baseDamage: 0.5, 0.2,
            // 0.7 and 2.
            actors[3].setBaseDamage(.5f);
            actors[3].setEnergy(10);
            actors[3].setToughness(5);

            // ENEMY B
            actors[4] = new Actor();
            actors[4].setCoords(new Vector3(20, 15, 10));
            actors[4].setSpeed(.1f);
            actors[4].setCurrentAnimation(5);
            actors[4].setCurrentFrame(0);
            actors[4].setCurrentTick(0);
            actors[4].setAlive(true);
            actors[4].setActive(false);
            actors[4].setLingerFactor(0.7f);
            actors[4].setMeleeDistance(.5f);
            actors[4].setProvoqueRadius(10);
            actors[4].setGirth(0.2f);
            actors[4].setBaseDamage(.2f);
            actors[4].setEnergy(10);
            actors[4].setToughness(5);

            // ENEMY C
            actors[5] = new Actor();
            actors[5].setCoords(new Vector3(20, 15, 10));
            actors[5].setSpeed(.1f);
            actors[5].setCurrentAnimation(4); // standing left
            actors[5].setCurrentFrame(0);
            actors[5].setCurrentTick(0);
            actors[5].setAlive(true);
            actors[5].setActive(false);
            actors[5].setLingerFactor(0.7f);
            actors[5].setMeleeDistance(.5f);
            actors[5].setProvoqueRadius(10);
            actors[5].setGirth(0.2f);
            actors[5].setBaseDamage(.7f);
            actors[5].setEnergy(10);
            actors[5].setToughness(5);

            // ENEMY D
            actors[6] = new Actor();
            actors[6].setCoords(new Vector3(20, 15, 10));
            actors[6].setSpeed(.1f);
            actors[6].setCurrentAnimation(5);
            actors[6].setCurrentFrame(0);
            actors[6].setCurrentTick(0);
            actors[6].setAlive(true);
            actors[6].setActive(false);
            actors[6].setLingerFactor(0.7f); // 0 : no lingering | 1 : full lingering
            actors[6].setMeleeDistance(.5f);
            actors[6].setProvoqueRadius(10); // the smaller the value, the more this boy fears for his health
            actors[6].setGirth(0.2f);
            actors[6].setBaseDamage(2f);
            actors[6].setEnergy(10);
            actors[6].setToughness(5);

            // Maps each named pose to an animation slot. This is needed because slot order is not
            // uniform. Punch and kick put the right-facing slot first (8 before 9, 10 before 11),
            // while the hit reactions put left first (12 before 13).
            AnimationMap animMap = new AnimationMap();
            animMap.idle_left = 0;
            animMap.idle_right = 1;
            animMap.walk_left = 2;
            animMap.walk_right = 3;
            animMap.kick_left = 11;
            animMap.kick_right = 10;
            animMap.punch_left = 9;
            animMap.punch_right = 8;
            animMap.punched_left = 12;
            animMap.punched_right = 13;
            animMap.kicked_left = 14;
            animMap.kicked_right = 15;
            // All three players get the same slot map.
            actors[0].setAnimationMap(animMap);
            actors[1].setAnimationMap(animMap);
            actors[2].setAnimationMap(animMap);

            // The enemy slots are the player slots shifted: standing and walking by 4, and every
            // attack and hit reaction by 8. For example, kick_left goes from 11 to 19.
            AnimationMap animMapEn = new AnimationMap();
            animMapEn.idle_left = 4;
            animMapEn.idle_right = 5;
            animMapEn.walk_left = 6;
            animMapEn.walk_right = 7;
            animMapEn.kick_left = 19;
            animMapEn.kick_right = 18;
            animMapEn.punch_left = 17;
            animMapEn.punch_right = 16;
            animMapEn.punched_left = 20;
            animMapEn.punched_right = 21;
            animMapEn.kicked_left = 22;
            animMapEn.kicked_right = 23;
            actors[3].setAnimationMap(animMapEn);
            actors[4].setAnimationMap(animMapEn);
            actors[5].setAnimationMap(animMapEn);
            actors[6].setAnimationMap(animMapEn);

            // The array order fixes each actor's position: 0 to 2 are the players and 3 to 6 the
            // enemies. No actor here is given setId or setPlayerNumber, so each keeps 0 for both.
            currentLevel.setLevelActors(actors);

            // Initialize keys
            PlayerKeyMapping[] players = new PlayerKeyMapping[3];

            // Player 1 keys = arrow keys with enter
            players[0] = new PlayerKeyMapping();
            // Keys are stored as the int values of the XNA Keys enum.
            players[0].setUPKey((int)Keys.Up);
            players[0].setDOWNKey((int)Keys.Down);
            players[0].setLEFTKey((int)Keys.Left);
            players[0].setRIGHTKey((int)Keys.Right);
            players[0].setACTIONKey((int)Keys.Enter);

            // Player 2 keys = IJKL
            players[1] = new PlayerKeyMapping();
            // The mappings for players 2 and 3 set only the four direction keys; no ACTION key is
            // assigned to them here.
            players[1].setUPKey((int)Keys.I);
            players[1].setDOWNKey((int)Keys.K);
            players[1].setLEFTKey((int)Keys.J);
            players[1].setRIGHTKey((int)Keys.L);

            // Player 3 keys = WASD
            players[2] = new PlayerKeyMapping();
            players[2].setUPKey((int)Keys.W);
            players[2].setDOWNKey((int)Keys.S);
            players[2].setLEFTKey((int)Keys.A);
            players[2].setRIGHTKey((int)Keys.D);

            inputProcessor = new InputProcessor();
            inputProcessor.setPlayersKeys(players);

            // This call comes last because XNA's base Initialize calls LoadContent, which creates
            // the SpriteBatch.
            base.Initialize();
        }

        protected override void LoadContent()
        {            
            // GraphicsDevice is available by the time LoadContent runs, which is why the batch is
            // created here and not in the constructor.
            spriteBatch = new SpriteBatch(GraphicsDevice);
        }

        protected override void UnloadContent()
        {
            // Unloads every asset loaded through Content, including the 32 textures in the level's
            // image array.
            Content.Unload();
        }

        protected override void Update(GameTime gameTime)
        {
            // The processors run in this order every frame, and each is passed this Main.
            // Animation playback advances first, then input is read.
            animationProcessor.updateAnimations(this);


            inputProcessor.processGlobalInputs(this);
            
            // Camera focus runs after input and before decisions.
            gfxEngine.focusOnPlayers(this);
            asProcessor.allActorsDecide(this);
            // Physics runs last, after both input and allActorsDecide have run for this frame.
            physicsProcessor.allActorsMove(this);

            base.Update(gameTime);
        }

        protected override void Draw(GameTime gameTime)
        {
            GraphicsDevice.Clear(Color.Black);

            // FrontToBack sorting makes each sprite's layer depth decide the draw order, so the
            // drawing code has to set depth for overlap to come out right. NonPremultiplied is
            // XNA 3.1's AlphaBlend.
            spriteBatch.Begin(SpriteSortMode.FrontToBack, BlendState.NonPremultiplied);
            // All drawing for the frame has to happen between Begin and End. drawEverything
            // receives this Main and can reach the batch through getSpriteBatch.
            gfxEngine.drawEverything(this);
            spriteBatch.End();

            base.Draw(gameTime);
        }
    }
}
