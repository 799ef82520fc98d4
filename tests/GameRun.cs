using System;
using System.Diagnostics;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace TBMNT.Tests
{
    /// <summary>
    /// Starts Main as Program does: a few frames at a time, or in its real loop with a key held
    /// on its window through xdotool. No Main is disposed: once one is, the next one's loop
    /// crashes in the GL driver.
    /// </summary>
    public static class GameRun
    {
        /// <summary>
        /// Main after the given number of frames of RunOneFrame, each updated and drawn.
        /// </summary>
        public static Main start(int frames)
        {
            Main main = new Main();
            for (int i = 0; i < frames; i++)
            {
                main.RunOneFrame();
            }
            return main;
        }

        /// <summary>
        /// Runs a new Main's loop. After its first frame setup runs and xdotool presses the key,
        /// which is let go once it has been down for heldFrames frames. eachFrame gets, after each
        /// later frame, whether the key was down in it. Returns the number of frames it was down.
        /// </summary>
        public static int holdKey(string xdoKey, Keys key, int heldFrames, Action<Main> setup, Action<Main, bool> eachFrame)
        {
            int held = 0;
            Main main = new Main();
            main.Components.Add(new FrameHook(main, frame =>
            {
                bool down = Keyboard.GetState().IsKeyDown(key);
                if (frame == 0)
                {
                    setup(main);
                    xdotool("keydown " + xdoKey);
                    return;
                }
                eachFrame(main, down);
                if (down && ++held == heldFrames)
                {
                    xdotool("keyup " + xdoKey);
                }
                if ((held >= heldFrames && !down) || frame > 600)
                {
                    main.Exit();
                }
            }));
            try
            {
                main.Run();
            }
            finally
            {
                xdotool("keyup " + xdoKey).WaitForExit();
            }
            return held;
        }

        /// <summary>
        /// Leaves only the kept actors in play: the others are put out of reach, each in a lane of
        /// its own, standing and not alive, so that no decision or hit of theirs comes in.
        /// </summary>
        public static Actor[] isolate(Main main, params int[] kept)
        {
            Actor[] actors = main.getCurrentLevel().getLevelActors();
            for (int i = 0; i < actors.Length; i++)
            {
                if (!kept.Contains(i))
                {
                    actors[i].setCoords(new Vector3(90, 5 + i, 10));
                    actors[i].setCurrentAction(Global.ACTION_IDLE_STANDING);
                    actors[i].setAlive(false);
                }
            }
            return actors;
        }

        private static Process xdotool(string args)
        {
            return Process.Start("xdotool", args);
        }

        /// <summary>
        /// Calls back after Main.Update on every frame, with the frame's number.
        /// </summary>
        private class FrameHook : GameComponent
        {
            private Action<int> onFrame;
            private int frame;

            public FrameHook(Game game, Action<int> onFrame) : base(game)
            {
                this.onFrame = onFrame;
            }

            public override void Update(GameTime gameTime)
            {
                onFrame(frame++);
            }
        }
    }
}
