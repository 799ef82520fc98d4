/*
 * Turns keyboard state into actions and facing directions for up to three player actors, and exits
 * the game on Escape. processGlobalInputs tests each player's mapped keys in a fixed priority: the
 * action key, then the four two-key diagonals, then the single directions. It sets the actor's
 * current action to KICKING, PUNCHING, WALKING or IDLE, copying the old action into the previous
 * action before each change. Walking is allowed only while the actor's position lies inside fixed
 * bounds checked by the canGo helpers; PhysicsProcessor does the actual moving and resolves
 * attacks.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace TBMNT
{
    public class InputProcessor
    {
        /// <summary>
        /// Entry i holds the keys for actor i; while it is null, player input is skipped entirely.
        /// </summary>
        private PlayerKeyMapping[] playersKeys = null;

        public void setPlayersKeys(PlayerKeyMapping[] playersKeys)
        {
            this.playersKeys = playersKeys;
        }

        public void processGlobalInputs(Main main)
        {
            Actor[] levelPlayers = main.getCurrentLevel().getLevelActors();
            Ground levelGround = main.getCurrentLevel().getGround();

            if (levelPlayers != null && levelPlayers.Count() > 0 &&
                playersKeys != null && playersKeys.Count() > 0)
            {
                // At most three actors are read, but playersKeys[i] is indexed without its own
                // check, so it needs at least as many entries as players processed.
                for (int i = 0; i < Math.Min(3, levelPlayers.Count()); i++)
                {
                    bool playerMoved = false;

                    bool playerMoveLeft, playerMoveDown,
                        playerMoveRight, playerMoveUp;

                    //Actions
                    if (Keyboard.GetState().IsKeyDown((Keys)(playersKeys[i].getACTIONKey())))
                    {
                        // The old action is copied even when the new one equals it, so a held key
                        // leaves previous and current action equal from the second frame on.
                        levelPlayers[i].setPreviousAction(levelPlayers[i].getCurrentAction());

                        // Next(100) / 100.0 gives 0.00 to 0.99 in steps of 0.01, so a kick factor
                        // of 0.3 kicks on rolls 0 to 29, 30 times in 100; a factor of 1 or more
                        // always kicks and 0 or less never does.
                        if (new Random().Next(100) / 100.0 < levelPlayers[i].getKickFactor())
                        {
                            levelPlayers[i].setCurrentAction(Actor.KICKING);
                        }
                        else
                        {
                            levelPlayers[i].setCurrentAction(Actor.PUNCHING);
                        }

                        playerMoved = true;
                    }
                    //Movimentos 
                    else if (
                        //Andar esquerda abaixo
                        Keyboard.GetState().IsKeyDown((Keys)(playersKeys[i].getLEFTKey())) &&
                        Keyboard.GetState().IsKeyDown((Keys)(playersKeys[i].getDOWNKey())) &&
                        !Keyboard.GetState().IsKeyDown((Keys)(playersKeys[i].getRIGHTKey())) &&
                        !Keyboard.GetState().IsKeyDown((Keys)(playersKeys[i].getUPKey()))
                    )
                    {
                        // Each axis is tested on its own, so at a boundary a diagonal press
                        // becomes the one direction still open, and when both are blocked this
                        // branch sets nothing and the player goes idle below.
                        playerMoveLeft = canGoLeft(levelPlayers[i], levelGround);
                        playerMoveDown = canGoDown(levelPlayers[i], levelGround);

                        if (playerMoveLeft || playerMoveDown)
                        {
                            levelPlayers[i].setPreviousAction(levelPlayers[i].getCurrentAction());
                            levelPlayers[i].setCurrentAction(Actor.WALKING);

                            // Example: at the left edge with room below, only playerMoveDown is
                            // true, so the direction becomes SOUTH instead of SOUTHWEST.
                            if (playerMoveLeft && playerMoveDown)
                            {
                                levelPlayers[i].setCurrentDirection(Actor.SOUTHWEST);
                            }
                            else if (playerMoveLeft)
                            {
                                levelPlayers[i].setCurrentDirection(Actor.WEST);
                            }
                            else 
                            {
                                levelPlayers[i].setCurrentDirection(Actor.SOUTH);
                            }

                            playerMoved = true;
                        }
                    }
                    //Andar esquerda acima
                    else if (
                        Keyboard.GetState().IsKeyDown((Keys)(playersKeys[i].getLEFTKey())) &&
                        Keyboard.GetState().IsKeyDown((Keys)(playersKeys[i].getUPKey())) &&
                        !Keyboard.GetState().IsKeyDown((Keys)(playersKeys[i].getRIGHTKey())) &&
                        !Keyboard.GetState().IsKeyDown((Keys)(playersKeys[i].getDOWNKey())))
                    {
                        // Same pattern for left and up: NORTHWEST when both axes are open,
                        // otherwise WEST or NORTH.
                        playerMoveLeft = canGoLeft(levelPlayers[i], levelGround);
                        playerMoveUp = canGoUp(levelPlayers[i], levelGround);

                        if (playerMoveLeft || playerMoveUp)
                        {
                            levelPlayers[i].setPreviousAction(levelPlayers[i].getCurrentAction());
                            levelPlayers[i].setCurrentAction(Actor.WALKING);

                            if (playerMoveLeft && playerMoveUp)
                            {
                                levelPlayers[i].setCurrentDirection(Actor.NORTHWEST);
                            }
                            else if (playerMoveLeft)
                            {
                                levelPlayers[i].setCurrentDirection(Actor.WEST); 
                            }
                            else 
                            {
                                levelPlayers[i].setCurrentDirection(Actor.NORTH);
                            }

                            playerMoved = true;
                        }
                    }
                    //Andar direita acima
                    else if (
                        Keyboard.GetState().IsKeyDown((Keys)(playersKeys[i].getRIGHTKey())) &&
                        Keyboard.GetState().IsKeyDown((Keys)(playersKeys[i].getUPKey())) &&
                        !Keyboard.GetState().IsKeyDown((Keys)(playersKeys[i].getLEFTKey())) &&
                        !Keyboard.GetState().IsKeyDown((Keys)(playersKeys[i].getDOWNKey())))
                    {
                        // Same pattern for right and up: NORTHEAST when both axes are open,
                        // otherwise EAST or NORTH.
                        playerMoveRight = canGoRight(levelPlayers[i], levelGround);
                        playerMoveUp = canGoUp(levelPlayers[i], levelGround);

                        if (playerMoveRight || playerMoveUp)
                        {
                            levelPlayers[i].setPreviousAction(levelPlayers[i].getCurrentAction());
                            levelPlayers[i].setCurrentAction(Actor.WALKING);

                            if (playerMoveRight && playerMoveUp)
                            {
                                levelPlayers[i].setCurrentDirection(Actor.NORTHEAST);
                            }
                            else if (playerMoveRight)
                            {
                                levelPlayers[i].setCurrentDirection(Actor.EAST);
                            }
                            else
                            {
                                levelPlayers[i].setCurrentDirection(Actor.NORTH);
                            }

                            playerMoved = true;
                        }
                    }
                    //Andar direita abaixo
                    else if (
                        Keyboard.GetState().IsKeyDown((Keys)(playersKeys[i].getRIGHTKey())) &&
                        Keyboard.GetState().IsKeyDown((Keys)(playersKeys[i].getDOWNKey())) &&
                        !Keyboard.GetState().IsKeyDown((Keys)(playersKeys[i].getLEFTKey())) &&
                        !Keyboard.GetState().IsKeyDown((Keys)(playersKeys[i].getUPKey())))
                    {
                        // Same pattern for right and down: SOUTHEAST when both axes are open,
                        // otherwise EAST or SOUTH.
                        playerMoveRight = canGoRight(levelPlayers[i], levelGround);
                        playerMoveDown = canGoDown(levelPlayers[i], levelGround);

                        if (playerMoveRight || playerMoveDown)
                        {
                            levelPlayers[i].setPreviousAction(levelPlayers[i].getCurrentAction());
                            levelPlayers[i].setCurrentAction(Actor.WALKING);
                            

                            if (playerMoveRight && playerMoveDown)
                            {
                                levelPlayers[i].setCurrentDirection(Actor.SOUTHEAST);
                            }
                            else if (playerMoveRight)
                            {
                                levelPlayers[i].setCurrentDirection(Actor.EAST);
                            }
                            else
                            {
                                levelPlayers[i].setCurrentDirection(Actor.SOUTH);
                            }

                            playerMoved = true;
                        }
                    }
                    //Andar esquerda
                    else if (
                        Keyboard.GetState().IsKeyDown((Keys)(playersKeys[i].getLEFTKey())) &&
                        !Keyboard.GetState().IsKeyDown((Keys)(playersKeys[i].getRIGHTKey())))
                    {
                        // Single-direction branches are reached only when no diagonal matched.
                        // Each also needs the opposite key up, so LEFT plus RIGHT skips both
                        // horizontal branches; with UP held as well, the up branch runs and the
                        // player walks north.
                        playerMoveLeft = canGoLeft(levelPlayers[i], levelGround);

                        if (playerMoveLeft)
                        {
                            levelPlayers[i].setPreviousAction(levelPlayers[i].getCurrentAction());
                            levelPlayers[i].setCurrentAction(Actor.WALKING);
                            levelPlayers[i].setCurrentDirection(Actor.WEST);

                            playerMoved = true;
                        }
                    }
                    //Andar direita
                    else if (
                        Keyboard.GetState().IsKeyDown((Keys)(playersKeys[i].getRIGHTKey())) &&
                        !Keyboard.GetState().IsKeyDown((Keys)(playersKeys[i].getLEFTKey())))
                    {
                        playerMoveRight = canGoRight(levelPlayers[i], levelGround);

                        if (playerMoveRight)
                        {
                            levelPlayers[i].setPreviousAction(levelPlayers[i].getCurrentAction());
                            levelPlayers[i].setCurrentAction(Actor.WALKING);
                            levelPlayers[i].setCurrentDirection(Actor.EAST);

                            playerMoved = true;
                        }
                    }
                    //Andar cima 
                    else if (
                        Keyboard.GetState().IsKeyDown((Keys)(playersKeys[i].getUPKey())) &&
                        !Keyboard.GetState().IsKeyDown((Keys)(playersKeys[i].getDOWNKey())))
                    {
                        playerMoveUp = canGoUp(levelPlayers[i], levelGround);

                        if (playerMoveUp)
                        {
                            levelPlayers[i].setPreviousAction(levelPlayers[i].getCurrentAction());
                            levelPlayers[i].setCurrentAction(Actor.WALKING);
                            levelPlayers[i].setCurrentDirection(Actor.NORTH);

                            playerMoved = true;
                        }
                    }
                    //Andar baixo
                    else if (
                        Keyboard.GetState().IsKeyDown((Keys)(playersKeys[i].getDOWNKey())) &&
                        !Keyboard.GetState().IsKeyDown((Keys)(playersKeys[i].getUPKey())))
                    {
                        if (canGoDown(levelPlayers[i], levelGround))
                        {
                            levelPlayers[i].setPreviousAction(levelPlayers[i].getCurrentAction());
                            levelPlayers[i].setCurrentAction(Actor.WALKING);
                            levelPlayers[i].setCurrentDirection(Actor.SOUTH);

                            playerMoved = true;
                        }
                    }

                    // Any frame with no accepted action or movement, including blocked or
                    // contradictory key presses, sets IDLE.
                    if (!playerMoved)
                    {
                        levelPlayers[i].setPreviousAction(levelPlayers[i].getCurrentAction());
                        levelPlayers[i].setCurrentAction(Actor.IDLE);
                        playerMoved = true;
                    }
                }
            }

            // Escape is read once per call after all players, whether or not the level has actors
            // or key mappings.
            if (Keyboard.GetState().IsKeyDown(Keys.Escape))
            {
                main.Exit();
            }
        }

        /// <summary>
        /// Bounds are tested on the position before PhysicsProcessor moves it, so one step of the
        /// actor's speed can carry it past the bound. Example: X 0.15 with speed 0.1 passes and
        /// ends at 0.05.
        /// </summary>
        private static bool canGoLeft(Actor player, Ground ground)
        {
            return (player.getCoords().X > 0.1f);
        }

        /// <summary>
        /// The right bound is the ground width passed through Global.getScreenCoordX and divided by
        /// 14; each call also writes the position and widths to the console.
        /// </summary>
        private static bool canGoRight(Actor player, Ground ground)
        {
            Console.WriteLine("Player X: " + player.getCoords().X + "  Ground Width: " + ground.getWidth() + "  Screen width: " + Global.getScreenCoordX(ground.getWidth()));
            return (player.getCoords().X < (Global.getScreenCoordX(ground.getWidth()) / 14f));
        }

        /// <summary>
        /// Vertical walking is limited to the band from 12.8 to 21.8 in Y, whatever the ground
        /// size.
        /// </summary>
        private static bool canGoUp(Actor player, Ground ground)
        {
            return (player.getCoords().Y > 12.8f);
        }

        /// <summary>
        /// Writes the Y position to the console on every call.
        /// </summary>
        private static bool canGoDown(Actor player, Ground ground)
        {
            Console.WriteLine("Player Y: " + player.getCoords().Y);
            return (player.getCoords().Y < 21.8f);
        }
    }
}
