/*
 * Tests the state machine with a recording State double whose calls go into one shared log. The
 * first test loads four states under a NestedLoadingProgressMgr and reads the root's percentage
 * from inside each LoadContent, which shows the slice each state was given. It then changes state
 * and checks that only the new state is updated and rendered. The second test checks how a nested
 * manager maps a child's percentage into its range, and how the static helpers treat a plain
 * manager or null.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Shared.GameStateMachine;
using Xunit;

namespace Tests
{
    public class GameStateMachineTests
    {
        /// <summary>
        /// Every instance writes to the same log list, so the test can check the order of calls
        /// across different states.
        /// </summary>
        private class State : IGameState
        {
            public List<string> Log;
            public string Name;
            public ILoadingProgressMgr LoadManager;
            public ILoadingProgressMgr ActivationManager;
            /// <summary>
            /// The top-level manager, set by the test before loading so LoadContent can read the
            /// overall percentage while it is still inside its own slice.
            /// </summary>
            public ILoadingProgressMgr Root;
            public float RootDuringLoad;

            public State(string name, List<string> log)
            {
                Name = name;
                Log = log;
            }

            public bool Active { get; private set; }
            public bool StateFinished { get { return false; } }
            /// <summary>
            /// Becomes true only after LoadContent has stored the manager it was given.
            /// </summary>
            public bool ContentReady { get { return LoadManager != null; } }

            public void LoadContent(ILoadingProgressMgr loadingProgressMgr)
            {
                LoadManager = loadingProgressMgr;
                NestedLoadingProgressMgr.ReportPercentage(loadingProgressMgr, 50);
                // Read straight after reporting 50 into the child. With four states this gives
                // 12.5, 37.5, 62.5 and 87.5.
                RootDuringLoad = Root.FinishPercentage;
            }
            public void UnloadContent() { }
            public void Activate(ILoadingProgressMgr mgr) { Active = true; ActivationManager = mgr; Log.Add("activate " + Name); }
            public void Deactivate(ILoadingProgressMgr mgr) { Active = false; Log.Add("deactivate " + Name); }
            public void Update(GameTime gameTime) { Log.Add("update " + Name); }
            public void Render(float timeElapsedInSecs) { Log.Add("render " + Name); }
        }

        [Fact]
        public void LoadsEachStateIntoItsSliceAndRunsOnlyTheActiveOne()
        {
            List<string> log = new List<string>();
            State[] states = { new State("a", log), new State("b", log), new State("c", log), new State("d", log) };
            GameStateMachine machine = new GameStateMachine(states, states[0]);

            NestedLoadingProgressMgr progress = new NestedLoadingProgressMgr();
            foreach (State state in states)
                state.Root = progress;
            // With four states, each one gets a 25-point range of the root's 0..100.
            machine.LoadContent(progress);
            // Each state reported 50 into its child: the middle of 0..25, 25..50, 50..75, 75..100.
            for (int i = 0; i < states.Length; i++)
                Assert.Equal(25f * i + 12.5f, states[i].RootDuringLoad);

            // Drops the loading entries so the assert below sees only the calls made by the state
            // change.
            log.Clear();
            BaseLoadingProgressMgr changeMgr = new BaseLoadingProgressMgr();
            // The manager passed here must be the one the new state gets in Activate, which is
            // checked by Assert.Same below.
            machine.ChangeState(states[2], changeMgr);
            machine.Update(new GameTime(TimeSpan.Zero, TimeSpan.Zero));
            machine.Render(0.016f);

            // The old state is deactivated before the new one is activated, and only c is updated
            // and rendered.
            Assert.Equal(new[] { "deactivate a", "activate c", "update c", "render c" }, log);
            Assert.Same(changeMgr, states[2].ActivationManager);
            Assert.Equal(2, machine.ActiveStateIndex);
        }

        [Fact]
        public void NestedManagerScalesChildIntoItsRange()
        {
            NestedLoadingProgressMgr parent = new NestedLoadingProgressMgr();
            NestedLoadingProgressMgr child = parent.StartNewRange(20, 60);
            // 40% of the range 20..60 is 20 + 0.4 × 40 = 36 on the parent.
            child.FinishPercentage = 40;
            Assert.Equal(36f, parent.FinishPercentage);

            // Finishing the range moves the parent to the end of the range (60) and drops the
            // child manager.
            parent.FinishCurrentRange();
            Assert.Equal(60f, parent.FinishPercentage);
            Assert.Null(parent.NestedManager);

            BaseLoadingProgressMgr plain = new BaseLoadingProgressMgr();
            // A plain BaseLoadingProgressMgr cannot nest, so StartRange returns the same object
            // and sets it to the start of the range, 30.
            Assert.Same(plain, NestedLoadingProgressMgr.StartRange(plain, 30, 70));
            Assert.Equal(30f, plain.FinishPercentage);

            // A null manager gives null here, and ReportPercentage on null returns without
            // throwing.
            Assert.Null(NestedLoadingProgressMgr.StartRange(null, 0, 10));
            NestedLoadingProgressMgr.ReportPercentage(null, 50);
        }
    }
}
