/*
 * Holds one sprite animation as plain data: an ordered list of frame values, a tick count per
 * frame, a loop flag, a random-start flag and the id of the animation that follows. drawSprites
 * reads getFrame with an actor's current frame and uses the result as an index into the level's
 * image list. Values are set through setters or addFrame, and no method here advances frames or
 * checks indexes. AnimationMap is a separate holder of left and right int pairs, one pair per
 * action name.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace TBMNT
{
    public class Animation
    {
        String name;
        /// <summary>
        /// totalFrames is the count addFrame trusts when copying, so after setFrames it has to be
        /// set to the same length through setTotalFrames.
        /// </summary>
        int id, nextAnimation, totalFrames;
        bool isLoop, startsInRandomFrame;
        int[] frames, ticksPerFrame;

        public String getName()
        {
            return name;
        }

        public int getID()
        {
            return id;
        }

        public int getNextAnimation()
        {
            return nextAnimation;
        }

        public int getTotalFrames()
        {
            return totalFrames;
        }

        public int[] getTicksPerFrame()
        {
            return ticksPerFrame;
        }

        /// <summary>
        /// Indexes by frame position with no bounds check, so frame must lie in 0 to
        /// ticksPerFrame.Length - 1.
        /// </summary>
        public int getTicksForThisFrame(int frame)
        {
            return ticksPerFrame[frame];
        }

        public bool getIsLoop()
        {
            return isLoop;
        }

        public bool getStartsInRandomFrame()
        {
            return startsInRandomFrame;
        }

        public int[] getFrames()
        {
            return frames;
        }

        public int getFrame(int frame)
        {
            return frames[frame];
        }

        public void setName(String name)
        {
            this.name = name;
        }

        public void setID(int id)
        {
            this.id = id;
        }

        public void setNextAnimation(int nextAnimation)
        {
            this.nextAnimation = nextAnimation;
        }

        public void setTotalFrames(int totalFrames)
        {
            this.totalFrames = totalFrames;
        }

        public void setTicksPerFrame(int[] ticksPerFrame)
        {
            this.ticksPerFrame = ticksPerFrame;
        }

        public void setIsLoop(bool isLoop)
        {
            this.isLoop = isLoop;
        }

        public void setStartsInRandomFrame(bool startsInRandomFrame)
        {
            this.startsInRandomFrame = startsInRandomFrame;
        }

        public void setFrames(int[] frames)
        {
            this.frames = frames;
        }

        /// <summary>
        /// Grows frames by one on each call by copying into a new array, and starts from an empty
        /// list when frames is null. Example: frames [4, 5] with totalFrames 2, then addFrame(9),
        /// gives [4, 5, 9] and totalFrames 3.
        /// </summary>
        public void addFrame(int frame)
        {
            if (frames == null)
            {
                totalFrames = 0;
                frames = new int[0];
            }
            int[] newFrames = new int[totalFrames + 1];
            int i = 0;

            for (; i < totalFrames; i++)
            {
                newFrames[i] = frames[i];
            }
            newFrames[i] = frame;

            frames = newFrames;

            totalFrames++;
        }
    }

    public class AnimationMap
    {
        public int dead_left, dead_right;
        public int idle_left, idle_right;
        public int walk_left, walk_right;
        public int jump_left, jump_right;
        public int punch_left, punch_right;
        public int kick_left, kick_right;
        public int punched_left, punched_right;
        public int kicked_left, kicked_right;
        public int melee_left, melee_right;
        public int missile_left, missile_right;
    }
}
