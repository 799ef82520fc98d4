/*
 * Holds game-wide integer codes for tasks, actions and directions, the tile dimensions, and
 * conversions between screen and tile coordinates. The processors compare actor fields against
 * these plain integer codes rather than against enums.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using System.IO.IsolatedStorage;


namespace TBMNT
{
    public class Global
    {
        // integers:
        public const int GAME_MAX_PLAYERS = 3;

        // floats:
        public const float DIM_TILE_SIZEX = 50.0f;
        /// <summary>
        /// Tiles are half as tall as they are wide, 50 by 25 screen units.
        /// </summary>
        public const float DIM_TILE_SIZEY = 25.0f;
        public const float DIM_PERSPECTIVE_SCALE = 0.5f;

        // tasks:
        public const int TASK_STAND_STILL = 0;
        /// <summary>
        /// Task codes are stored in an actor's current task and switched on by ASProcessor.
        /// </summary>
        public const int TASK_AVOID_TARGET = 1;
        public const int TASK_KICK_ASS = 2;
        public const int TASK_HARASS = 3;

        // actions:
        public const int ACTION_DEAD = 0;
        /// <summary>
        /// Action codes are shared by ASProcessor, which sets them, and AnimationProcessor, which
        /// maps them to animations.
        /// </summary>
        public const int ACTION_IDLE_STANDING = 1;
        public const int ACTION_IDLE_CROUCHING = 2;
        public const int ACTION_WALKING = 3;
        public const int ACTION_RUNNING = 4;
        public const int ACTION_JUMPING = 5;
        public const int ACTION_FALLING = 6;
        public const int ACTION_GETTING_UP = 7;
        public const int ACTION_PUNCHING = 8;
        public const int ACTION_KICKING = 9;
        public const int ACTION_JUMP_KICKING = 10;
        public const int ACTION_FIRE_MELEE = 11;
        public const int ACTION_FIRE_MISSILE = 12;
        public const int ACTION_HARASS = 13;
        public const int ACTION_GETTING_PUNCHED = 14;
        public const int ACTION_GETTING_KICKED = 15;
        public const int ACTION_GETTING_JUMP_KICKED = 16;

        // directions:
        public const int DIRECTION_UP_LEFT = 0;
        /// <summary>
        /// The eight direction codes run clockwise from up-left at 0 to left at 7, exactly the
        /// range ASProcessor draws with Next(0, 8).
        /// </summary>
        public const int DIRECTION_UP = 1;
        public const int DIRECTION_UP_RIGHT = 2;
        public const int DIRECTION_RIGHT = 3;
        public const int DIRECTION_DOWN_RIGHT = 4;
        public const int DIRECTION_DOWN = 5;
        public const int DIRECTION_DOWN_LEFT = 6;
        public const int DIRECTION_LEFT = 7;

        // bitchin' helper functions:
        public static int getTileCoordX(float screenCoord)
        {
            // The cast truncates toward zero: 120 gives tile 2, and -10 gives 0 rather than -1.
            return (int)(screenCoord / DIM_TILE_SIZEX);
        }

        public static int getTileCoordY(float screenCoord)
        {
            // With 25-unit rows, 60 gives tile 2.
            return (int)(screenCoord / DIM_TILE_SIZEY);
        }

        public static float getScreenFloatCoordX(float tileCoord)
        {
            // No rounding is applied, so 2.5 tiles gives 125.
            return (float)(tileCoord * DIM_TILE_SIZEX);
        }

        public static float getScreenFloatCoordY(float tileCoord)
        {
            return (float)(tileCoord * DIM_TILE_SIZEY);
        }

        /// <summary>
        /// Tile 3 gives 150.
        /// </summary>
        public static float getScreenCoordX(int tileCoord)
        {
            return (float)(tileCoord * DIM_TILE_SIZEX);
        }

        /// <summary>
        /// Tile 3 gives 75.
        /// </summary>
        public static float getScreenCoordY(int tileCoord)
        {
            return (float)(tileCoord * DIM_TILE_SIZEY);
        }
    }
}
