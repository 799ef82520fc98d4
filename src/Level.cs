/*
 * Holds one level's state: identifiers, name, background numbers, a pause flag, the ground, and
 * arrays that other processors index by number. Actor positions serve as target ids in
 * ASProcessor, and animation positions serve as animation numbers in AnimationProcessor, so an
 * element's index is its identity. Getters hand out the stored arrays themselves and setters keep
 * the reference they are given, so changes made through either side are shared.
 */
using System;
using Microsoft.Xna.Framework.Graphics;

namespace TBMNT
{
    public class Level
    {
        private int id;
        private int nextLevel;
        private int background1;
        private int background2;
        private String name;
        /// <summary>
        /// Indexed by animation number; the order of adding sets each number.
        /// </summary>
        private Animation[] animations;
        private Microsoft.Xna.Framework.Graphics.Texture2D[] images;
        /// <summary>
        /// Indexed by actor number; with ASProcessor, slots 0 to 2 are the players.
        /// </summary>
        private Actor[] levelActors;
        private Ground levelGround;
        private bool paused;

        public int getID()
        {
            return id;
        }
        public int getNextLevel()
        {
            return nextLevel;
        }
        public String getName()
        {
            return name;
        }
        public Animation[] getAnimations()
        {
            return animations;
        }
        public Actor[] getLevelActors()
        {
            return levelActors;
        }
        /// <summary>
        /// Throws IndexOutOfRangeException for an index outside the array, and
        /// NullReferenceException before any actor is set.
        /// </summary>
        public Actor getLevelActor(int index)
        {
            return levelActors[index];
        }
        public Microsoft.Xna.Framework.Graphics.Texture2D[] getImages()
        {
            return images;
        }
        public Ground getGround()
        {
            return levelGround;
        }
        public bool isPaused()
        {
            return paused;
        }
        public int getBackground1()
        {
            return background1;
        }
        public int getBackground2()
        {
            return background2;
        }
        ////////////////////////
        public void setID(int id)
        {
            this.id = id;
        }
        public void setNextLevel(int nextLevel)
        {
            this.nextLevel = nextLevel;
        }
        public void setName(string name)
        {
            this.name = name;
        }
        public void setAnimations(Animation[] animations)
        {
            this.animations = animations;
        }
        /// <summary>
        /// Grows by copying into a new array one longer, so each add copies the whole array. An
        /// array reference handed out earlier does not see later additions. A null array counts as
        /// empty, which gives the first animation index 0.
        /// </summary>
        public void addAnimation(Animation animation)
        {
            if (animations == null)
            {
                animations = new Animation[0];
            }
            Animation[] animationsTemp = new Animation[animations.Length + 1];
            int i = 0;
            for (; i < animations.Length; i++)
            {
                animationsTemp[i] = animations[i];
            }
            animationsTemp[i] = animation;
            animations = animationsTemp;
        }
        public void setLevelActors(Actor[] levelActors)
        {
            this.levelActors = levelActors;
        }
        /// <summary>
        /// Works the same copy-and-append way as for animations. The first actor added gets index
        /// 0, and the first three added are the ones ASProcessor treats as players.
        /// </summary>
        public void addLevelActor(Actor actor)
        {
            if (levelActors == null)
            {
                levelActors = new Actor[0];
            }
            Actor[] actorsTemp = new Actor[levelActors.Length + 1];
            int i = 0;
            for (; i < levelActors.Length; i++)
            {
                actorsTemp[i] = levelActors[i];
            }
            actorsTemp[i] = actor;
            levelActors = actorsTemp;
        }
        public void setGround(Ground ground)
        {
            this.levelGround = ground;
        }
        public void setImages(Microsoft.Xna.Framework.Graphics.Texture2D[] images)
        {
            this.images = images;
        }
        public void setPaused(bool paused)
        {
            this.paused = paused;
        }
        public void setBackground1(int background1)
        {
            this.background1 = background1;
        }
        public void setBackground2(int background2)
        {
            this.background2 = background2;
        }
    }
}
