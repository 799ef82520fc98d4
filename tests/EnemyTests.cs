/*
 * Each test keeps two actors with GameRun.isolate, places them in one lane, and then steps
 * ASProcessor for decisions, PhysicsProcessor for movement and hits, or whole frames of Main.
 * pursue puts an enemy on a chase: it sets the target, the task TASK_KICK_ASS and an unfinished
 * task. The assertions cover an enemy reaching and felling a player, turning on its attacker,
 * choosing its attack by weapon, deciding again once a player is active, fractional damage adding
 * up, and the reach test.
 */
using Microsoft.Xna.Framework;
using Xunit;

namespace TBMNT.Tests
{
    /// <summary>
    /// The enemy job: ASProcessor picks a target, walks to it and hits it, and turns on whoever
    /// hits it.
    /// </summary>
    public class EnemyTests
    {
        [Fact]
        public void anEnemyWalksToItsTargetAndItsHitsDamageItUntilItFalls()
        {
            Main main = GameRun.start(3);
            Actor[] actors = GameRun.isolate(main, 0, 6);
            actors[0].setCoords(new Vector3(10, 15, 10));
            actors[6].setCoords(new Vector3(13, 15, 10));
            // The enemy starts 3 units east of player 1, in the same y and z, so it has to walk
            // before any hit can land.
            pursue(actors[6], 0);

            // The loop stops as soon as player 1 falls, so the position is read at that moment,
            // and the cap of 100 frames ends the test if the player never falls.
            for (int frame = 0; frame < 100 && actors[0].getCurrentAction() != Global.ACTION_FALLING; frame++)
            {
                main.RunOneFrame();
            }

            // Enemy D hits for 2, so its third hit passes player 1's toughness of 5.
            Assert.InRange(actors[6].getCoords().X, 10, 11.1f);
            // The x range of 10 to 11.1 shows that the enemy walked up to the player before it
            // felled it.
            Assert.Equal(Global.ACTION_FALLING, actors[0].getCurrentAction());
        }

        [Fact]
        public void aHitEnemyGoesForItsAttacker()
        {
            Main main = GameRun.start(3);
            Actor[] actors = GameRun.isolate(main, 0, 3);
            actors[0].setCoords(new Vector3(10, 15, 10));
            // The player faces east and is punching, and enemy 3 stands 0.5 to the east, so the
            // punch lands on it during allActorsMove.
            actors[0].setCurrentDirection(Actor.EAST);
            actors[0].setCurrentAction(Actor.PUNCHING);
            actors[3].setCoords(new Vector3(10.5f, 15, 10));
            actors[3].setCurrentAction(Actor.IDLE);
            actors[3].setCurrentTask(Global.TASK_STAND_STILL);
            // The enemy starts with no target and a stand-still task, so only the hit can give it
            // target 0 and TASK_KICK_ASS.
            actors[3].setTargetActor(-1);
            actors[3].setLingerFactor(1);

            // Movement runs first so that the hit is recorded before allActorsDecide reads it.
            new PhysicsProcessor().allActorsMove(main);
            new ASProcessor().allActorsDecide(main);

            Assert.Equal(0, actors[3].getTargetActor());
            Assert.Equal(Global.TASK_KICK_ASS, actors[3].getCurrentTask());
        }

        [Fact]
        public void anEnemyInReachPunchesOrKicksUnarmedAndFiresItsMeleeArmed()
        {
            Main main = GameRun.start(3);
            Actor[] actors = GameRun.isolate(main, 0, 3);
            actors[0].setCoords(new Vector3(10, 15, 10));
            actors[3].setCoords(new Vector3(10.5f, 15, 10));
            ASProcessor asProcessor = new ASProcessor();

            pursue(actors[3], 0);
            asProcessor.allActorsDecide(main);
            // Either unarmed attack is accepted, because the test does not fix which one is
            // chosen.
            Assert.Contains(actors[3].getCurrentAction(), new[] { Global.ACTION_PUNCHING, Global.ACTION_KICKING });

            // With weapon 1 set, the same decision gives ACTION_FIRE_MELEE.
            actors[3].setWeapon(1);
            asProcessor.allActorsDecide(main);
            Assert.Equal(Global.ACTION_FIRE_MELEE, actors[3].getCurrentAction());
        }

        [Fact]
        public void anEnemyThatFoundNoPlayerDecidesAgainOnceOneIsBack()
        {
            Main main = GameRun.start(3);
            Actor[] actors = GameRun.isolate(main, 0, 3);
            // Player 1 is inactive and every other actor is isolated, so there is no player to
            // choose and the target stays -1.
            actors[0].setActive(false);
            actors[3].setLingerFactor(0);
            actors[3].setGayFactor(0);
            // A completed task makes the enemy choose again in this call and again in the second
            // call.
            actors[3].setTaskComplete(true);
            ASProcessor asProcessor = new ASProcessor();

            asProcessor.allActorsDecide(main);
            Assert.Equal(-1, actors[3].getTargetActor());

            // Once player 1 is active, the next call picks it, which shows that finding no player
            // left the enemy able to decide.
            actors[0].setActive(true);
            asProcessor.allActorsDecide(main);
            Assert.Equal(0, actors[3].getTargetActor());
        }

        [Fact]
        public void hitsBelowOnePointAddUpUntilTheTargetFalls()
        {
            Main main = GameRun.start(3);
            Actor[] actors = GameRun.isolate(main, 0, 3);
            actors[0].setCoords(new Vector3(10, 15, 10));
            actors[0].setCurrentAction(Actor.IDLE);
            actors[3].setCoords(new Vector3(10.5f, 15, 10));
            actors[3].setCurrentDirection(Actor.WEST);
            actors[3].setCurrentAction(Actor.PUNCHING);
            PhysicsProcessor physicsProcessor = new PhysicsProcessor();

            // Enemy A hits for 0.5, so its tenth hit reaches player 1's toughness of 5.
            for (int hit = 0; hit < 9; hit++)
            {
                physicsProcessor.allActorsMove(main);
            }
            // After nine hits of 0.5 the total is 4.5, which is still below 5, so the player is
            // only taking a punch.
            Assert.Equal(ActionNames.action_taking_punch, actors[0].getCurrentAction());
            // The tenth hit brings the total to 5, and the player falls.
            physicsProcessor.allActorsMove(main);
            Assert.Equal(ActionNames.action_down_normal, actors[0].getCurrentAction());
        }

        [Fact]
        public void reachHoldsATargetWithinTheSquareAroundTheCentreAndNoneOutside()
        {
            // Each call compares an x, y and width with a second x, y and width. Offsets of 0.3 in
            // x or in y count as in reach, while 5 in x or 1.2 in y do not.
            Assert.True(PhysicsProcessor.isInRadiusConsideringWidth(20.3f, 15, 0.5f, 20, 15, 0.5f));
            Assert.True(PhysicsProcessor.isInRadiusConsideringWidth(20, 15.3f, 0.5f, 20, 15, 0.5f));
            Assert.False(PhysicsProcessor.isInRadiusConsideringWidth(25, 15, 0.5f, 20, 15, 0.5f));
            Assert.False(PhysicsProcessor.isInRadiusConsideringWidth(20, 13.8f, 0.5f, 20, 15, 0.5f));
        }

        private static void pursue(Actor enemy, int target)
        {
            // These three settings are the state of an enemy chasing the given actor.
            enemy.setTargetActor(target);
            enemy.setCurrentTask(Global.TASK_KICK_ASS);
            enemy.setTaskComplete(false);
        }
    }
}
