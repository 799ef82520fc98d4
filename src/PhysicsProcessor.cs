/*
 * Applies one update step to every actor in the current level. Walking actors move by their speed
 * in their facing direction, and punching or kicking actors damage other actors that stand close
 * enough on the side they face. Actors are handled in array order, so a move made earlier in the
 * pass is already visible to later attack checks. The static helpers compute rectangle overlap,
 * distance and the compass direction from one point to another, using the same direction constants
 * as Actor.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace TBMNT
{
    public class PhysicsProcessor
    {
        /// <summary>
        /// Does nothing when the level has no actors.
        /// </summary>
        public void allActorsMove(Main main)
        {
            Level l = main.getCurrentLevel();
            Actor[] actors = l.getLevelActors();
            if (actors != null && actors.Count() > 0)
            {
                for (int i = 0; i < actors.Count(); i++)
                {
                    //Moves in the current direction
                    if (actors[i].getCurrentAction() == Actor.WALKING)
                    {
                        // Diagonals add speed to both axes, so speed 0.1 moves 0.1 in X and 0.1 in
                        // Y, about 0.141 in distance. Y grows toward SOUTH.
                        switch (actors[i].getCurrentDirection())
                        {
                            case Actor.NORTHWEST:
                                actors[i].setCoords(new Vector3(actors[i].getCoords().X - actors[i].getSpeed(), actors[i].getCoords().Y - actors[i].getSpeed(), actors[i].getCoords().Z));
                                break;
                            case Actor.NORTH:
                                actors[i].setCoords(new Vector3(actors[i].getCoords().X, actors[i].getCoords().Y - actors[i].getSpeed(), actors[i].getCoords().Z));
                                break;
                            case Actor.NORTHEAST:
                                actors[i].setCoords(new Vector3(actors[i].getCoords().X + actors[i].getSpeed(), actors[i].getCoords().Y - actors[i].getSpeed(), actors[i].getCoords().Z));
                                break;
                            case Actor.EAST:
                                actors[i].setCoords(new Vector3(actors[i].getCoords().X + actors[i].getSpeed(), actors[i].getCoords().Y, actors[i].getCoords().Z));
                                break;
                            case Actor.SOUTHEAST:
                                actors[i].setCoords(new Vector3(actors[i].getCoords().X + actors[i].getSpeed(), actors[i].getCoords().Y + actors[i].getSpeed(), actors[i].getCoords().Z));
                                break;
                            case Actor.SOUTH:
                                actors[i].setCoords(new Vector3(actors[i].getCoords().X, actors[i].getCoords().Y + actors[i].getSpeed(), actors[i].getCoords().Z));
                                break;
                            case Actor.SOUTHWEST:
                                actors[i].setCoords(new Vector3(actors[i].getCoords().X - actors[i].getSpeed(), actors[i].getCoords().Y + actors[i].getSpeed(), actors[i].getCoords().Z));
                                break;
                            case Actor.WEST:
                                actors[i].setCoords(new Vector3(actors[i].getCoords().X - actors[i].getSpeed(), actors[i].getCoords().Y, actors[i].getCoords().Z));
                                break;
                            // A direction value outside the eight constants leaves the actor in
                            // place.
                            default:
                                //Noop
                                break;
                        }
                    }
                    //Process attacks
                    else if (
                        actors[i].getCurrentAction() == Actor.PUNCHING || 
                        actors[i].getCurrentAction() == Actor.KICKING
                    )
                    {
                        // A target is in reach when it is less than 0.4 away in Y and its X gap is
                        // below both girths plus the attacker's melee distance. Example: attacker
                        // at X 5 with girth 0.3 and melee 0.5, target at X 5.9 with girth 0.3: the
                        // gap 0.9 is under 1.1.
                        for (int j = 0; j < actors.Count(); j++)
                        {
                            if (j != i && (Math.Abs(actors[i].getCoords().Y - actors[j].getCoords().Y)) < 0.4f)
                            {
                                if ((Math.Abs(actors[i].getCoords().X - actors[j].getCoords().X)) < 
                                    (actors[i].getGirth() + actors[i].getMeleeDistance() + actors[j].getGirth()))
                                {
                                    // The target must also lie on the side the attacker faces;
                                    // NORTH and SOUTH match neither side, so an attack facing
                                    // straight up or down hits nothing.
                                    if (((actors[i].getCurrentDirection() == Actor.NORTHWEST ||
                                        actors[i].getCurrentDirection() == Actor.WEST ||
                                        actors[i].getCurrentDirection() == Actor.SOUTHWEST) &&
                                        actors[j].getCoords().X < actors[i].getCoords().X)
                                        ||
                                        ((actors[i].getCurrentDirection() == Actor.NORTHEAST ||
                                        actors[i].getCurrentDirection() == Actor.EAST ||
                                        actors[i].getCurrentDirection() == Actor.SOUTHEAST) &&
                                        actors[j].getCoords().X > actors[i].getCoords().X))
                                    {
                                        // Damage is applied on every update while the action stays
                                        // PUNCHING or KICKING, once per target in reach per
                                        // update.
                                        if (actors[j].isAttackable())
                                        {
                                            if (actors[i].getCurrentAction() == Actor.PUNCHING)
                                            {
                                                actors[j].takePunch(actors[i].getBaseDamage());
                                            }
                                            else if (actors[i].getCurrentAction() == Actor.KICKING)
                                            {
                                                actors[j].takeKick(actors[i].getBaseDamage());
                                            }
                                            // Records the attacker's index in the actors array,
                                            // not an actor reference.
                                            actors[j].setLastHitBy(i);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Treats y as growing upward: each box spans from y down to y - height. Edges that only
        /// touch count as a collision; boxes at x 0 and 2 with width 2 share the edge x = 2 and
        /// collide.
        /// </summary>
        public static bool rectanglesCollide(float x1, float y1, float width1, float height1, float x2, float y2, float width2, float height2)
        {
            float left1 = x1;
            float left2 = x2;
            float right1 = x1 + width1;
            float right2 = x2 + width2;
            float top1 = y1;
            float top2 = y2;
            float bottom1 = y1 - height1;
            float bottom2 = y2 - height2;

            return ((left1 >= left2 && left1 <= right2) || (left2 >= left1 && left2 <= right1)) &&
                   ((bottom1 >= bottom2 && bottom1 <= top2) || (bottom2 >= bottom1 && bottom2 <= top1));
        }

        public static bool isInRadius(float x, float y, float centerX, float centerY, float radius)
        {
            return (distanceBetween(x, y, centerX, centerY) <= radius);
        }

        /// <summary>
        /// Tests the target's girth box against a box of side 2 * distanceRadius around the centre.
        /// </summary>
        public static bool isInRadiusConsideringWidth(float x, float y, float girth, float centerX, float centerY, float distanceRadius)
        {
            // The square's top-left corner is (centerX - distanceRadius, centerY +
            // distanceRadius), so it reaches distanceRadius on each side of the centre in both
            // axes.
            return(rectanglesCollide(x, y, girth, girth,
                centerX-distanceRadius, centerY + distanceRadius,
                2 * distanceRadius, 2 * distanceRadius));
        }

        /// <summary>
        /// Differences are squared in double before the square root, then narrowed back to float.
        /// </summary>
        public static float distanceBetween(float x1, float y1, float x2, float y2)
        {
            double xDistance = x2 - x1;
            double yDistance = y2 - y1;

            return (float)Math.Sqrt(xDistance * xDistance + yDistance * yDistance);
        }

        /// <summary>
        /// A smaller y than the target means the target lies SOUTH, matching the walk code where
        /// SOUTH adds to Y; identical points return EAST. Example: from (5, 5) to (3, 7) gives
        /// SOUTHWEST.
        /// </summary>
        public static int getDirectionOf(float x, float y, float targetX, float targetY)
        {
            if (x > targetX)
            {
                if (y < targetY)
                {
                    return Actor.SOUTHWEST;
                }
                else if (y > targetY)
                {
                    return Actor.NORTHWEST;
                }
                else
                {
                    return Actor.WEST;
                }
            }
            else if (x < targetX)
            {
                if (y < targetY)
                {
                    return Actor.SOUTHEAST;
                }
                else if (y > targetY)
                {
                    return Actor.NORTHEAST;
                }
                else
                {
                    return Actor.EAST;
                }
            }
            else
            {
                if (y < targetY)
                {
                    return Actor.SOUTH;
                }
                else if (y > targetY)
                {
                    return Actor.NORTH;
                }
                else
                {
                    return Actor.EAST;
                }
            }
        }
    }
}
