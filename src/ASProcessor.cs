/*
 * Drives each non-player actor of the current level for one update. Actors at index
 * GAME_MAX_PLAYERS and above pick a task and a target, then turn that task into a direction and an
 * action. Slots 0 to 2 are treated as the players. Target fields hold indices into the same actor
 * array, with -1 meaning none. Choices come from Main's shared random source weighed against each
 * actor's own factors. The previous/current action and direction pairs written here are what
 * AnimationProcessor compares to switch animations.
 */
using System;
using System.Linq;

namespace TBMNT
{
    public class ASProcessor
    {
        public void allActorsDecide(Main main) 
        {
            Level level = main.getCurrentLevel();
            Actor[] actors = level.getLevelActors();
            // More than three actors means player slots 0 to 2 exist for the checks below and at
            // least one non-player is present; with null or three or fewer actors nothing happens.
            if (actors != null && actors.Count() > 3)
            {
                // Starting at GAME_MAX_PLAYERS keeps the player slots out of this loop, and dead
                // actors are skipped entirely.
                for (int i = Global.GAME_MAX_PLAYERS; i < actors.Count(); i++)
                {
                    if (actors[i].isAlive())
                    {
                        // Being hit overrides the current task: the hitter becomes the target with
                        // a fresh kick task. lastHitBy is reset to -1 so the hit is acted on only
                        // once. Because the task is now incomplete, the re-decision below is
                        // skipped unless the hitter is already dead or inactive.
                        if (actors[i].getLastHitBy() >= 0)
                        {
                            actors[i].setTargetActor(actors[i].getLastHitBy());
                            actors[i].setCurrentTask(Global.TASK_KICK_ASS);
                            actors[i].setTaskComplete(false);
                            actors[i].setLastHitBy(-1);
                        }

                        // A new decision is made when the task is finished or the target index
                        // points at a dead or inactive actor; a target of -1 alone does not
                        // trigger one.
                        if (
                            (actors[i].isTaskComplete()) || 
                            (actors[i].getTargetActor() >= 0 && (actors[actors[i].getTargetActor()].isAlive() == false || actors[actors[i].getTargetActor()].isActive() == false ))
                            )
                        {
                            // Two separate draws in [0, 1) are taken. An actor with linger factor
                            // 0.3 stands still on a first draw of 0.2; otherwise its getGayFactor
                            // value is compared with the second draw.
                            float ptsLingerHere = (float)main.getRandom().NextDouble();
                            float ptsGoInHere = (float)main.getRandom().NextDouble();
                            if (actors[i].getLingerFactor() > ptsLingerHere)
                            {
                                // Next(0, 8) yields 0 to 7, one of the eight direction codes. The
                                // task is marked complete at once, so the next call decides again.
                                actors[i].setCurrentDirection(main.getRandom().Next(0, 8));
                                actors[i].setTargetActor(-1);
                                actors[i].setCurrentTask(Global.TASK_STAND_STILL);
                                actors[i].setTaskComplete(true);
                            }
                            else if (actors[i].getGayFactor() > ptsGoInHere)
                            {
                                // The index is drawn over the whole array, players and non-players
                                // alike, so any actor can become the harass target.
                                actors[i].setTargetActor(main.getRandom().Next(0, actors.Count()));
                                actors[i].setCurrentTask(Global.TASK_HARASS);
                                actors[i].setTaskComplete(false);
                            }
                            else
                            {
                                // Each alive, active player gets a random salience, and the others
                                // stay at -1 and are never picked; saliences 0.4, -1 and 0.7 make
                                // player 2 the target.
                                float[] actorSalience = new float[3];
                                actorSalience[0] = -1.0f;
                                actorSalience[1] = -1.0f;
                                actorSalience[2] = -1.0f;
                                if (actors[0].isAlive() && actors[0].isActive())
                                {
                                    actorSalience[0] = (float)main.getRandom().NextDouble();
                                }
                                if (actors[1].isAlive() && actors[1].isActive())
                                {
                                    actorSalience[1] = (float)main.getRandom().NextDouble();
                                }
                                if (actors[2].isAlive() && actors[2].isActive())
                                {
                                    actorSalience[2] = (float)main.getRandom().NextDouble();
                                }
                                // If no player is alive and active, the index stays -1 and the
                                // kick task with no target is marked complete, so the next call
                                // decides again.
                                int indexOfMostSalience = -1;
                                Double valueOfMostSalience = -1;
                                for (int j = 0; j < Global.GAME_MAX_PLAYERS; j++)
                                {
                                    if (actorSalience[j] >= 0 && actorSalience[j] > valueOfMostSalience)
                                    {
                                        indexOfMostSalience = j;
                                        valueOfMostSalience = actorSalience[j];
                                    }
                                }
                                actors[i].setTargetActor(indexOfMostSalience);
                                actors[i].setCurrentTask(Global.TASK_KICK_ASS);
                                actors[i].setTaskComplete(indexOfMostSalience < 0);
                            }
                        }
                        if (!actors[i].isTaskComplete())
                        {
                            if (actors[i].getCurrentTask() == Global.TASK_KICK_ASS || actors[i].getCurrentTask() == Global.TASK_HARASS)
                            {
                                if (actors[i].getTargetActor() >= 0)
                                {
                                    Actor target = actors[actors[i].getTargetActor()];
                                    if (PhysicsProcessor.isInRadiusConsideringWidth(target.getCoords().X, target.getCoords().Y, target.getGirth(), actors[i].getCoords().X, actors[i].getCoords().Y, actors[i].getMeleeDistance()) == false)
                                    {
                                        // Saving the old direction and action first leaves
                                        // previous and current different whenever they change,
                                        // which is what AnimationProcessor reacts to.
                                        actors[i].setPreviousDirection(actors[i].getCurrentDirection());
                                        actors[i].setCurrentDirection(PhysicsProcessor.getDirectionOf(actors[i].getCoords().X, actors[i].getCoords().Y, target.getCoords().X, target.getCoords().Y));
                                        actors[i].setPreviousAction(actors[i].getCurrentAction());
                                        actors[i].setCurrentAction(Global.ACTION_WALKING);
                                    }
                                    else
                                    {
                                        actors[i].setPreviousAction(actors[i].getCurrentAction());
                                        if (actors[i].getCurrentTask() == Global.TASK_KICK_ASS)
                                        {
                                            // One draw picks the unarmed attack: with kick factor
                                            // 0.6, a draw of 0.5 kicks and 0.7 punches.
                                            float ptsForStab=(float)main.getRandom().NextDouble();
                                            // A held weapon, meaning any index above 0 (0 is
                                            // none), always wins over kick or punch.
                                            if (actors[i].getWeapon() > 0)
                                            {
                                                actors[i].setCurrentAction(Global.ACTION_FIRE_MELEE);
                                            }
                                            else if (actors[i].getKickFactor() > ptsForStab)
                                            {
                                                actors[i].setCurrentAction(Global.ACTION_KICKING);
                                            }
                                            else
                                            {
                                                actors[i].setCurrentAction(Global.ACTION_PUNCHING);
                                            }
                                        }
                                        else if (actors[i].getCurrentTask() == Global.TASK_HARASS)
                                        {
                                            actors[i].setCurrentAction(Global.ACTION_HARASS);
                                        }
                                    }
                                }
                            }
                            else if (actors[i].getCurrentTask() == Global.TASK_STAND_STILL)
                            {
                                // An unfinished stand-still ends when a fresh draw exceeds the
                                // linger factor, so a factor of 0.9 keeps it going about nine
                                // calls in ten.
                                float pts = (float)main.getRandom().NextDouble();
                                if (actors[i].getLingerFactor() < pts)
                                {
                                    actors[i].setTaskComplete(true);
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
