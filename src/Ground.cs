/*
 * Holds the level floor as a width by height grid of Tile objects, plus a scenery int array. The
 * tile and height getters return null or -1 for indexes outside the grid instead of throwing.
 * Loader fills the grid through setGroundTile, and drawGround walks it using getWidth and
 * getHeight.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace TBMNT
{
    public class Ground
    {
        private int width;
        private int height;

        Tile[,] groundTiles;
        int[] scenery;

        public Ground()
        {
            this.groundTiles = new Tile[0, 0];
        }

        public Ground(int width, int height)
        {
            this.width = width;
            this.height = height;
            this.groundTiles = new Tile[width, height];
        }

        public Ground(int width, int height, Tile[,] groundTiles)
        {
            this.width = width;
            this.height = height;
            this.groundTiles = groundTiles;
        }

        public Tile[,] getGroundTiles()
        {
            return groundTiles;
        }

        /// <summary>
        /// x must be 0 to width - 1 and y 0 to height - 1, checked against the stored size rather
        /// than the array's own lengths.
        /// </summary>
        public Tile getGroundTile(int x, int y)
        {
            if (groundTiles == null ||
                x < 0 || x > width - 1 ||
                y < 0 || y > height - 1
            )
            {
                return null;
            }
            else
            {
                return groundTiles[x, y];
            }
        }

        /// <summary>
        /// -1 marks a position off the grid, so callers cannot tell it apart from a tile whose
        /// stored height is -1.
        /// </summary>
        public float getGroundHeightFromTile(int x, int y)
        {
            if (groundTiles == null ||
               x < 0 || x > width - 1 ||
               y < 0 || y > height - 1
            )
            {
                return -1;
            }
            else
            {
                return getGroundTile(x, y).getHeight();
            }
        }

        public float getGroundHeightFromPosition(float x, float y)
        {
            return getGroundHeightFromTile(Global.getTileCoordX(x), Global.getTileCoordY(y));
        }

        public int[] getScenery()
        {
            return scenery;
        }

        public int getSceneryLayer(int layer)
        {
            return scenery[layer];
        }

        public int getWidth()
        {
            return width;
        }

        public int getHeight()
        {
            return height;
        }

        public void setGroundTile(int x, int y, int type, float height)
        {
            // Writes outside an existing grid are dropped. The parameterless constructor leaves a
            // non-null 0 by 0 grid, so every write to such a Ground returns here.
            if (groundTiles != null &&
                (x < 0 || x > width - 1 ||
                y < 0 || y > this.height - 1)
            )
            {
                return;
            }

            // With no grid yet, the grid is sized just large enough to hold [x, y].
            if (groundTiles == null)
            {
                width = x + 1;
                this.height = y + 1;
                groundTiles = new Tile[x + 1, y + 1];
            }

            groundTiles[x, y] = new Tile();
            groundTiles[x, y].setType(type);
            groundTiles[x, y].setHeight(height);
        }

        /// <summary>
        /// The array gets five slots on first use, so index must be 0 to 4; the value passed as
        /// layer is stored at position index.
        /// </summary>
        public void setSceneryLayer(int layer, int index)
        {
            if (scenery == null)
            {
                scenery = new int[5];
            }
            scenery[index] = layer;
        }
    }
}
