/*
 * Holds one int array named animations and keeps the caller's array itself, not a copy.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace TBMNT
{
    public class CutScene
    {
        int[] animations;

        public int[] getAnimations()
        {
            return animations;
        }

        public void setAnimations(int[] animations)
        {
            this.animations = animations;
        }
    }
}
