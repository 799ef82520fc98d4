/*
 * Holds one player's key bindings as int codes for up, down, left, right, action and jump;
 * InputProcessor casts each code to the XNA Keys enum before testing it.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace TBMNT
{
    public class PlayerKeyMapping
    {
        /// <summary>
        /// Lists the six binding slots in order, starting from 0.
        /// </summary>
        public enum keys
        {
            UP = 0, DOWN, LEFT, RIGHT, ACTION, JUMP
        };

        private int playerNumber;

        /// <summary>
        /// Setters store whatever int they get, so each field must hold a value that is meaningful
        /// as a Keys member after the cast.
        /// </summary>
        private int UP, DOWN, LEFT, RIGHT, ACTION, JUMP;

        public int getUPKey()
        {
            return UP;
        }

        public int getDOWNKey()
        {
            return DOWN;
        }

        public int getLEFTKey()
        {
            return LEFT;
        }

        public int getRIGHTKey()
        {
            return RIGHT;
        }

        public int getACTIONKey()
        {
            return ACTION;
        }

        public int getJUMPKey()
        {
            return JUMP;
        }

        public void setUPKey(int UP)
        {
            this.UP = UP;
        }

        public void setDOWNKey(int DOWN)
        {
            this.DOWN = DOWN;
        }

        public void setLEFTKey(int LEFT)
        {
            this.LEFT = LEFT;
        }

        public void setRIGHTKey(int RIGHT)
        {
            this.RIGHT = RIGHT;
        }

        public void setACTIONKey(int ACTION)
        {
            this.ACTION = ACTION;
        }

        public void setJUMPKey(int JUMP)
        {
            this.JUMP = JUMP;
        }
    }
}
