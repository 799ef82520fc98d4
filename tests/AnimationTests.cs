/*
 * Each test starts a Main for three frames, fixes an actor's animation, frame and tick with
 * settle, and then calls AnimationProcessor.updateAnimations directly, so only that one update is
 * checked. The assertions check three things: a one-shot that is at its end moves on to a
 * follow-on animation, a change of action or facing picks a mapped animation and resets the tick,
 * and a looping animation wraps to frame 0. The animation numbers are indices into the animations
 * of the level that Main builds.
 */
using Xunit;

namespace TBMNT.Tests
{
    /// <summary>
    /// AnimationProcessor on Main's level: mapped animations, ticks, loops and one-shots.
    /// </summary>
    public class AnimationTests
    {
        [Fact]
        public void aFinishedOneShotGoesOnWithItsNextAnimation()
        {
            Main main = GameRun.start(3);
            // With tick 5 on frame 0, one update is expected to end animation 8, so player 1 moves
            // to animation 1, and to end the enemy's animation 17, so it moves to 4.
            Actor player = settle(main, 0, 8, 0, 5);
            Actor enemy = settle(main, 3, 17, 0, 5);

            new AnimationProcessor().updateAnimations(main);

            Assert.Equal(1, player.getCurrentAnimation());
            Assert.Equal(4, enemy.getCurrentAnimation());
        }

        [Fact]
        public void aChangeOfActionOrFacingPicksTheMappedAnimationAndRestartsTheTick()
        {
            Main main = GameRun.start(3);
            AnimationProcessor animationProcessor = new AnimationProcessor();
            Actor enemy = settle(main, 3, 4, 0, 3);
            enemy.setCurrentDirection(Actor.EAST);
            enemy.setPreviousDirection(Actor.EAST);
            // A previous action that differs from the current one is a pending change, so the
            // update picks the animation mapped to walking east, which is 7.
            enemy.setPreviousAction(Actor.IDLE);
            enemy.setCurrentAction(Actor.WALKING);

            animationProcessor.updateAnimations(main);
            Assert.Equal(7, enemy.getCurrentAnimation());
            Assert.Equal(0, enemy.getCurrentTick());

            // The tick is set to 3 before the turn to the west, so the reset to 0 shows in the
            // next assertion and is not left over from the first update.
            enemy.setCurrentTick(3);
            enemy.setCurrentDirection(Actor.WEST);
            animationProcessor.updateAnimations(main);
            Assert.Equal(6, enemy.getCurrentAnimation());
            Assert.Equal(0, enemy.getCurrentTick());

            // A shorter animation without a random start begins at its first frame.
            main.getCurrentLevel().getAnimations()[17].setStartsInRandomFrame(false);
            // Frame 1 is set first, so the frame 0 asserted below can only come from the restart.
            enemy.setCurrentFrame(1);
            enemy.setCurrentAction(Actor.PUNCHING);
            animationProcessor.updateAnimations(main);
            Assert.Equal(17, enemy.getCurrentAnimation());
            Assert.Equal(0, enemy.getCurrentFrame());
        }

        [Fact]
        public void aLoopingAnimationWrapsToItsFirstFrame()
        {
            Main main = GameRun.start(3);
            // This settles player 1 on frame 1 of the looping animation 2 at tick 10, so one
            // update is expected to keep animation 2 and go back to frame 0.
            Actor player = settle(main, 0, 2, 1, 10);

            new AnimationProcessor().updateAnimations(main);

            Assert.Equal(2, player.getCurrentAnimation());
            Assert.Equal(0, player.getCurrentFrame());
        }

        /// <summary>
        /// Puts an actor on an animation's frame and tick, with no change of action or facing
        /// pending.
        /// </summary>
        private static Actor settle(Main main, int actor, int animation, int frame, int tick)
        {
            Actor a = main.getCurrentLevel().getLevelActor(actor);
            a.setCurrentAnimation(animation);
            a.setCurrentFrame(frame);
            a.setCurrentTick(tick);
            // Copying the current action and facing into the previous ones hides any change left
            // over from the started frames, so the update treats the animation as running on.
            a.setPreviousAction(a.getCurrentAction());
            a.setPreviousDirection(a.getCurrentDirection());
            return a;
        }
    }
}
