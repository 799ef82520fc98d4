/*
 * Advances each actor's animation once per call, using the level's shared Animation table indexed
 * by the actor's current animation number. When an actor's action or direction differs from its
 * stored previous value, a new animation is taken from the actor's animation map by action and
 * facing side, and the counters restart. Otherwise the tick counter runs up to the current frame's
 * tick count, then the frame advances. At the end it wraps or passes on to a follow-up animation.
 * Previous action and direction are written both here and in ASProcessor, so the two together
 * decide when a change is seen.
 */
namespace TBMNT
{
    public class AnimationProcessor
    {
        public void updateAnimations(Main main)
        {
            foreach (Actor a in main.getCurrentLevel().getLevelActors())
            {
                // Only one previous value is synced per call. When both action and direction
                // changed, the direction is synced on the next call, which passes through this
                // branch a second time and restarts the tick again.
                if (a.getPreviousAction() != a.getCurrentAction() || a.getPreviousDirection() != a.getCurrentDirection())
                {
                    int lastAn = a.getCurrentAnimation();

                    if (a.getPreviousAction() != a.getCurrentAction())
                    {
                        a.setPreviousAction(a.getCurrentAction());
                    }
                    else if (a.getPreviousDirection() != a.getCurrentDirection())
                    {
                        a.setPreviousDirection(a.getCurrentDirection());
                    }
                    // The eight direction codes split into two sides: up-left, up, down-left and
                    // left use the left animations, while up-right, right, down-right and down use
                    // the right ones. Each code therefore lands in exactly one of the two
                    // switches.
                    if (a.getCurrentDirection() == Global.DIRECTION_LEFT || a.getCurrentDirection() == Global.DIRECTION_DOWN_LEFT || a.getCurrentDirection() == Global.DIRECTION_UP_LEFT || a.getCurrentDirection() == Global.DIRECTION_UP)
                    {
                        // Actions with no case here, such as running or harassing, keep the
                        // current animation number unchanged.
                        switch (a.getCurrentAction())
                        {
                            case Global.ACTION_DEAD:
                                a.setCurrentAnimation(a.getAnimationMap().dead_left);
                                break;
                            case Global.ACTION_WALKING:
                                a.setCurrentAnimation(a.getAnimationMap().walk_left);
                                break;
                            case Global.ACTION_FIRE_MELEE:
                                a.setCurrentAnimation(a.getAnimationMap().melee_left);
                                break;
                            case Global.ACTION_FIRE_MISSILE:
                                a.setCurrentAnimation(a.getAnimationMap().missile_left);
                                break;
                            case Global.ACTION_IDLE_STANDING:
                                a.setCurrentAnimation(a.getAnimationMap().idle_left);
                                break;
                            case Global.ACTION_JUMPING:
                                a.setCurrentAnimation(a.getAnimationMap().jump_left);
                                break;
                            case Global.ACTION_PUNCHING:
                                a.setCurrentAnimation(a.getAnimationMap().punch_left);
                                break;
                            case Global.ACTION_KICKING:
                                a.setCurrentAnimation(a.getAnimationMap().kick_left);
                                break;
                            case Global.ACTION_GETTING_PUNCHED:
                                a.setCurrentAnimation(a.getAnimationMap().punched_left);
                                break;
                            case Global.ACTION_GETTING_KICKED:
                                a.setCurrentAnimation(a.getAnimationMap().kicked_left);
                                break;
                            default:
                                break;
                        }
                    }
                    if (a.getCurrentDirection() == Global.DIRECTION_RIGHT || a.getCurrentDirection() == Global.DIRECTION_DOWN_RIGHT || a.getCurrentDirection() == Global.DIRECTION_UP_RIGHT || a.getCurrentDirection() == Global.DIRECTION_DOWN)
                    {
                        switch (a.getCurrentAction())
                        {
                            case Global.ACTION_DEAD:
                                a.setCurrentAnimation(a.getAnimationMap().dead_right);
                                break;
                            case Global.ACTION_WALKING:
                                a.setCurrentAnimation(a.getAnimationMap().walk_right);
                                break;
                            case Global.ACTION_FIRE_MELEE:
                                a.setCurrentAnimation(a.getAnimationMap().melee_right);
                                break;
                            case Global.ACTION_FIRE_MISSILE:
                                a.setCurrentAnimation(a.getAnimationMap().missile_right);
                                break;
                            case Global.ACTION_IDLE_STANDING:
                                a.setCurrentAnimation(a.getAnimationMap().idle_right);
                                break;
                            case Global.ACTION_JUMPING:
                                a.setCurrentAnimation(a.getAnimationMap().jump_right);
                                break;
                            case Global.ACTION_PUNCHING:
                                a.setCurrentAnimation(a.getAnimationMap().punch_right);
                                break;
                            case Global.ACTION_KICKING:
                                a.setCurrentAnimation(a.getAnimationMap().kick_right);
                                break;
                            case Global.ACTION_GETTING_PUNCHED:
                                a.setCurrentAnimation(a.getAnimationMap().punched_right);
                                break;
                            case Global.ACTION_GETTING_KICKED:
                                a.setCurrentAnimation(a.getAnimationMap().kicked_right);
                                break;
                            default:
                                break;
                        }
                    }

                    // A new animation starts at a random frame or at frame 0, so re-entering the
                    // same animation keeps its frame.
                    if (main.getCurrentLevel().getAnimations()[a.getCurrentAnimation()].getStartsInRandomFrame() && a.getCurrentAnimation() != lastAn)
                    {
                        // Next(0, totalFrames) picks a frame from 0 to totalFrames - 1.
                        a.setCurrentFrame(main.getRandom().Next(0, main.getCurrentLevel().getAnimations()[a.getCurrentAnimation()].getTotalFrames()));
                    }
                    else if (a.getCurrentAnimation() != lastAn)
                    {
                        a.setCurrentFrame(0);
                    }
                    // The tick restarts on every change, even when the animation number stays the
                    // same.
                    a.setCurrentTick(0);
                }
                else
                {
                    // A frame lasts its tick count plus one calls. With 2 ticks the counter goes 0
                    // to 1, then 1 to 2, and on the third call the frame advances. A tick count of
                    // -1 advances on every call, the same as 0.
                    if
                    (
                        main.getCurrentLevel().getAnimations()[a.getCurrentAnimation()].getTicksForThisFrame(a.getCurrentFrame()) > -1
                        && a.getCurrentTick() < main.getCurrentLevel().getAnimations()[a.getCurrentAnimation()].getTicksForThisFrame(a.getCurrentFrame())
                    )
                    {
                        a.setCurrentTick(a.getCurrentTick() + 1);
                    }
                    else
                    {
                        a.setCurrentTick(0);
                        // At the last frame a looping animation wraps; a one-shot passes to its
                        // next animation.
                        if (a.getCurrentFrame() == main.getCurrentLevel().getAnimations()[a.getCurrentAnimation()].getTotalFrames() - 1)
                        {
                            // A looping animation keeps its number, so lastAn lets the check below
                            // tell whether a switch to a next animation took place.
                            int lastAn = a.getCurrentAnimation();
                            if (!main.getCurrentLevel().getAnimations()[a.getCurrentAnimation()].getIsLoop())
                            {
                                // The follow-up number comes from the finished animation and
                                // indexes the same level table.
                                a.setCurrentAnimation(main.getCurrentLevel().getAnimations()[a.getCurrentAnimation()].getNextAnimation());
                            }
                            // The check reads the animation after any switch to the next one, so
                            // its random-start flag decides the frame.
                            if (main.getCurrentLevel().getAnimations()[a.getCurrentAnimation()].getStartsInRandomFrame() && a.getCurrentAnimation() != lastAn)
                            {
                                a.setCurrentFrame(main.getRandom().Next(0, main.getCurrentLevel().getAnimations()[a.getCurrentAnimation()].getTotalFrames()));
                            }
                            else
                            {
                                // Reached both when a loop wraps and when the follow-up animation
                                // does not start at a random frame.
                                a.setCurrentFrame(0);
                            }
                        }
                        else
                        {
                            // Frames below the last simply step forward by one.
                            a.setCurrentFrame(a.getCurrentFrame() + 1);
                        }
                    }
                }
            }
        }
    }
}
