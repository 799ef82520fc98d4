/*
 * Each test runs Main either for a few frames through GameRun.start or in its real loop through
 * GameRun.holdKey, which presses a key with xdotool and reports each frame whether the key was
 * down. The assertions check the built level, player 1's steps under Left, hits under Enter,
 * camera centring, and Escape ending the loop. Only frames where the key is seen down are counted
 * as held.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace TBMNT.Tests
{
    /// <summary>
    /// The player jobs: start, moving, attack, camera and quitting, through Main as Program runs it.
    /// </summary>
    public class GameTests
    {
        [Fact]
        public void startBuildsTheLevelAndDrawsIt()
        {
            Main main = GameRun.start(3);
            Level level = main.getCurrentLevel();
            // These are the counts of the level that Main builds: ground of 100 by 10, 24
            // animations and 32 images that are not null, and 7 actors.
            Assert.Equal(100, level.getGround().getWidth());
            Assert.Equal(10, level.getGround().getHeight());
            Assert.Equal(24, level.getAnimations().Count(a => a != null));
            Assert.Equal(7, level.getLevelActors().Length);
            Assert.Equal(32, level.getImages().Count(i => i != null));
        }

        [Fact]
        public void holdingLeftMovesPlayerOneBySpeedEachFrameButNotPastTheBound()
        {
            // At x 10 the bound is far away, so each frame with Left down should step -0.1 in x
            // and 0 in y. There are at least 5 such frames because holdKey lets go after 5.
            List<Vector3> heldSteps = holdLeft(10f);
            Assert.True(heldSteps.Count >= 5);
            Assert.All(heldSteps, step => Assert.Equal(-0.1f, step.X, 4));
            Assert.All(heldSteps, step => Assert.Equal(0, step.Y));

            // At x 0.1 every held frame is expected to give a zero step, so player 1 does not move
            // at the bound.
            List<Vector3> atBound = holdLeft(0.1f);
            Assert.True(atBound.Count >= 5);
            Assert.All(atBound, step => Assert.Equal(Vector3.Zero, step));
        }

        /// <summary>
        /// Holds Left with player 1 at x, and gives its steps in the frames Left was down. Its
        /// steps in the other frames must be none.
        /// </summary>
        private static List<Vector3> holdLeft(float x)
        {
            List<Vector3> heldSteps = new List<Vector3>();
            Vector3 last = Vector3.Zero;
            GameRun.holdKey("Left", Keys.Left, 5,
                m =>
                {
                    // The setup runs in frame 0, before the key is pressed, and last is recorded
                    // so that the first step is measured from this start.
                    m.getCurrentLevel().getLevelActor(0).setCoords(new Vector3(x, 15, 10));
                    last = m.getCurrentLevel().getLevelActor(0).getCoords();
                },
                (m, down) =>
                {
                    Vector3 now = m.getCurrentLevel().getLevelActor(0).getCoords();
                    if (down)
                    {
                        heldSteps.Add(now - last);
                    }
                    else
                    {
                        // In frames where Left is not down, for example after it is let go, player
                        // 1 must not move at all.
                        Assert.Equal(last, now);
                    }
                    last = now;
                });
            return heldSteps;
        }

        [Fact]
        public void holdingEnterInReachHitsTheEnemyFacedUntilItFallsAtItsToughness()
        {
            List<int> enemyActions = new List<int>();
            GameRun.holdKey("Return", Keys.Enter, 5,
                m =>
                {
                    // The enemy stands 0.8 east of player 1, who faces east, so Enter's attacks
                    // land on it.
                    Actor[] actors = GameRun.isolate(m, 0, 3);
                    actors[0].setCoords(new Vector3(10, 15, 10));
                    actors[0].setCurrentDirection(Actor.EAST);
                    actors[3].setCoords(new Vector3(10.8f, 15, 10));
                    actors[3].setCurrentAction(Actor.IDLE);
                    actors[3].setCurrentTask(Global.TASK_STAND_STILL);
                    actors[3].setLingerFactor(1);
                },
                (m, down) =>
                {
                    if (down)
                    {
                        // Only frames with Enter down are recorded, so the element at index 4 is
                        // the fifth held frame.
                        enemyActions.Add(m.getCurrentLevel().getLevelActor(3).getCurrentAction());
                    }
                });
            Assert.True(enemyActions.Count >= 5);
            // The first four hits leave the enemy taking a punch or a kick, and the fifth makes it
            // fall.
            Assert.All(enemyActions.Take(4), action => Assert.Contains(action, new[] { Global.ACTION_GETTING_PUNCHED, Global.ACTION_GETTING_KICKED }));
            Assert.Equal(Global.ACTION_FALLING, enemyActions[4]);
        }

        [Fact]
        public void cameraCentresOnTheActivePlayersAndStaysWithNone()
        {
            Main main = GameRun.start(3);
            Actor[] actors = main.getCurrentLevel().getLevelActors();
            actors[0].setCoords(new Vector3(10, 15, 10));
            actors[1].setCoords(new Vector3(20, 17, 10));
            actors[2].setActive(false);
            // Actor 2 is switched off, so only actors 0 and 1 are counted. The centre is (10+20)/2
            // = 15 in x and (15+17)/2 = 16 in y, in tiles, then shifted back by half the back
            // buffer.
            float centreX = 15 * Global.DIM_TILE_SIZEX - main.getGDM().PreferredBackBufferWidth / 2;
            float centreY = 16 * Global.DIM_TILE_SIZEY - main.getGDM().PreferredBackBufferHeight / 2;
            main.RunOneFrame();

            Assert.Equal(centreX, main.getGFXEngine().getCameraX());
            Assert.Equal(centreY, main.getGFXEngine().getCameraY());

            // With no active player the camera is expected to stay at the last centre.
            actors[0].setActive(false);
            actors[1].setActive(false);
            main.RunOneFrame();

            Assert.Equal(centreX, main.getGFXEngine().getCameraX());
            Assert.Equal(centreY, main.getGFXEngine().getCameraY());
        }

        [Fact]
        public void escapeEndsTheGameLoop()
        {
            // Escape ends the loop after the first frame in which it is seen down, long before 30
            // frames, so holdKey counts only 1.
            int framesDown = GameRun.holdKey("Escape", Keys.Escape, 30, m => { }, (m, down) => { });
            Assert.Equal(1, framesDown);
        }
    }
}
