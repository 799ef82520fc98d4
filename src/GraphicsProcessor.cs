/*
 * Draws the current level each frame through the main SpriteBatch and keeps the camera offset that
 * every draw subtracts. focusOnPlayers sets cameraX and cameraY from the average position of the
 * active players. drawEverything then draws the two backgrounds, the ground tiles and the actors
 * with their shadows. Backgrounds shift by a fraction of the camera offset and floor rows can be
 * scaled row by row, which gives a parallax look.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace TBMNT
{
    public class GraphicsProcessor
    {
        /// <summary>
        /// Camera offset in screen units, subtracted from drawn positions; a larger cameraX moves
        /// the whole scene left.
        /// </summary>
        private float cameraX, cameraY, zoom; 

        public float getCameraX()
        {
            return cameraX;
        }

        public float getCameraY()
        {
            return cameraY;
        }

        public void setCameraX(float cameraX)
        {
            this.cameraX = cameraX;
        }

        public void setCameraY(float cameraY)
        {
            this.cameraY = cameraY;
        }

        public void setZoom(float zoom)
        {
            this.zoom = zoom;
        }

        public void focusOnPlayers(Main main)
        {
            // Half the preferred back buffer size; subtracting it places the averaged screen
            // position at the screen centre once drawSprites subtracts the camera.
            int screenCenterX = main.getGDM().PreferredBackBufferWidth / 2;
            int screenCenterY = main.getGDM().PreferredBackBufferHeight / 2;
            float playersAlive = 0;

            float playersCenterX = 0, playersCenterY = 0;

            // Actors 0, 1 and 2 are treated as the players and each is fetched without a count
            // check, so the level needs at least three actors.
            if (main.getCurrentLevel().getLevelActor(0).isActive())
            {
                playersCenterX += main.getCurrentLevel().getLevelActor(0).getCoords().X;
                playersCenterY += main.getCurrentLevel().getLevelActor(0).getCoords().Y;
                playersAlive++;
            }
            if (main.getCurrentLevel().getLevelActor(1).isActive())
            {
                playersCenterX += main.getCurrentLevel().getLevelActor(1).getCoords().X;
                playersCenterY += main.getCurrentLevel().getLevelActor(1).getCoords().Y;
                playersAlive++;
            }
            if (main.getCurrentLevel().getLevelActor(2).isActive())
            {
                playersCenterX += main.getCurrentLevel().getLevelActor(2).getCoords().X;
                playersCenterY += main.getCurrentLevel().getLevelActor(2).getCoords().Y;
                playersAlive++;
            }

            // With no active player the camera stays where it was.
            if (playersAlive > 0)
            {
                // Example: active players at X 4 and 6 average to 5; if that maps to screen X 700
                // on an 800-wide buffer, cameraX becomes 700 - 400 = 300.
                cameraX = Global.getScreenFloatCoordX(playersCenterX / playersAlive) - screenCenterX;
                cameraY = Global.getScreenFloatCoordY(playersCenterY / playersAlive) - screenCenterY;
            }

            return;
        }

        /// <summary>
        /// Backgrounds, ground and sprites are drawn in this order, with rising layer depths of 0.1
        /// and 0.2, then 0.3, then 0.4 plus a Y-based amount.
        /// </summary>
        public void drawEverything(Main main)
        {
            drawBackgrounds(main);
            drawGround(main);
            drawSprites(main);
        }

        public void drawBackgrounds(Main main)
        {
            Level l = main.getCurrentLevel();
            Texture2D bg1 = l.getImages()[l.getBackground1()];
            Texture2D bg2 = l.getImages()[l.getBackground2()];

            // The far background moves at a quarter of the camera offset and sits 600 pixels
            // higher, so cameraX 400 puts it at x -100.
            main.getSpriteBatch().Draw(
                bg1, 
                new Rectangle((int)(-cameraX * 0.25f), -600 + (int)(-cameraY * 0.25f),
                   bg1.Width, bg1.Height),
                new Rectangle(0, 0,
                   bg1.Width, bg1.Height),
                Color.White,
                0,
                new Vector2(0, 0),
                SpriteEffects.None,
                0.1f);

            // This layer moves at half the camera offset, so cameraX 400 puts it at x -200 and it
            // scrolls faster than the layer behind it.
            main.getSpriteBatch().Draw(
                bg2,
                new Rectangle((int)(-cameraX * 0.5f), -600 + (int)(-cameraY * 0.5f),
                   bg2.Width, bg2.Height),
                new Rectangle(0, 0,
                   bg2.Width, bg2.Height),
                Color.White,
                0,
                new Vector2(0, 0),
                SpriteEffects.None,
                0.2f);
        }

        public void drawGround(Main main)
        { 
            Level l = main.getCurrentLevel();
            Ground g = l.getGround();
            Tile[,] tiles = g.getGroundTiles();
            float parallax;

            for (int i = 0; i < g.getWidth(); i++)
            {
                for (int j = 0; j < g.getHeight(); j++)
                {
                    Tile groundTile = tiles[i, j];
                    Texture2D tileTex = l.getImages()[groundTile.getTileImage()];
                    // With main.parallaxFloor on, each row j gets its own factor from
                    // getFloorUpperLeftParallax; otherwise every tile uses 1.
                    parallax = main.parallaxFloor ? getFloorUpperLeftParallax(j) : 1;

                    // The factor scales both the camera shift and the tile size, so lower rows
                    // scroll faster and draw larger; the 300 pushes the floor down the screen.
                    main.getSpriteBatch().Draw(
                        tileTex,
                        new Rectangle(
                            (int)((Global.getScreenCoordX(i)) - (cameraX * parallax)),
                            300 + (int)((Global.getScreenCoordY(j)) - (cameraY * parallax)),
                            (int)(tileTex.Width * parallax),
                            (int)(tileTex.Height * parallax)), 
                        new Rectangle(0, 0,
                            tileTex.Width, tileTex.Height),
                        Color.White,
                        0,
                        new Vector2(0, 0),
                        SpriteEffects.None,
                        0.3f);
                }
            }
        }

        public void drawSprites(Main main)
        {
            Level l = main.getCurrentLevel();
            Animation[] animations = l.getAnimations();
            //0 NORTHWEST
            //1 NORTH
            //2 NORTHEAST
            //3 EAST
            //4 SOUTHEAST
            //5 SOUTH
            //6 SOUTHWEST
            //7 WEST

            foreach (Actor a in l.getLevelActors())
            {
                // The actor's current animation index selects an Animation, and its current frame
                // selects a value in that animation, which is used as the image index.
                Animation currentAnimation = animations[a.getCurrentAnimation()];
                Texture2D tileTex = l.getImages()[currentAnimation.getFrame(a.getCurrentFrame())];

                //Shadow
                main.getSpriteBatch().Draw(
                    l.getImages()[15],
                    new Rectangle(
                        (int)(Global.getScreenFloatCoordX(a.getCoords().X) - cameraX - (l.getImages()[15].Width/2)),
                        (int)(Global.getScreenFloatCoordY(a.getCoords().Y) - cameraY - (l.getImages()[15].Height/2)),
                        l.getImages()[15].Width,
                        l.getImages()[15].Height),
                    new Rectangle(0, 0,
                        l.getImages()[15].Width, l.getImages()[15].Height),
                    Color.White,
                    0,
                    new Vector2(0, 0),
                    SpriteEffects.None,
                    0.4f + (0.001f * a.getCoords().Y));

                // Image 15 is drawn centred on the actor's position; the sprite is centred
                // horizontally with its bottom edge on that point. Its depth grows twice as fast
                // with Y as the shadow's, so at Y 15 the shadow gets 0.415 and the sprite 0.43.
                main.getSpriteBatch().Draw(
                    tileTex,
                    new Rectangle(
                        (int)(Global.getScreenFloatCoordX(a.getCoords().X) - cameraX - (tileTex.Width / 2)),
                        (int)(Global.getScreenFloatCoordY(a.getCoords().Y) - cameraY - (tileTex.Height)),
                        tileTex.Width,
                        tileTex.Height),
                    new Rectangle(0, 0,
                        tileTex.Width, tileTex.Height),
                    Color.White,
                    0,
                    new Vector2(0, 0),
                    SpriteEffects.None,
                    0.4f + (0.002f * a.getCoords().Y));
            }
        }

        /// <summary>
        /// Returns 1 plus 0.02 per row, so row 0 gives 1.0 and row 10 gives 1.2; a 64-pixel tile in
        /// row 10 is drawn 76 pixels wide after the int cast.
        /// </summary>
        public float getFloorUpperLeftParallax(int tileCoord)
        {
            return (tileCoord * 0.02f) + 1;
        }
    }       
}
