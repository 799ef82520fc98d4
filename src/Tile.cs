/*
 * Stores one ground cell's type, height and image index; Ground creates these in setGroundTile,
 * and drawGround uses getTileImage to pick the texture from the level's image list.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace TBMNT
{
    public class Tile
    {
        int type;
        float height;
        int tileImage;

        public int getType()
        {
            return type;
        }

        public float getHeight()
        {
            return height;
        }

        public int getTileImage()
        {
            return tileImage;
        }

        public void setType(int type)
        {
            this.type = type;
        }

        public void setHeight(float height)
        {
            this.height = height;
        }

        public void setTileImage(int tileImage)
        {
            this.tileImage = tileImage;
        }
    }
}
