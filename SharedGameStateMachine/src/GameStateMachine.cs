/*
 * Holds a list of game states, forwards Update and Render to a single active state, and switches
 * states by deactivating the old one before activating the new one, passing both the same progress
 * manager. LoadContent walks the states in list order and gives each an equal slice of the 0..100
 * progress range through NestedLoadingProgressMgr.StartRange. When the caller's manager is a
 * NestedLoadingProgressMgr, each state's own 0..100 reports are scaled into that slice by the
 * parent's FinishPercentage getter. BaseLoadingProgressMgr only stores the last value set. The
 * interfaces at the end define what the machine calls on states and managers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace Shared.GameStateMachine
{
    public class GameStateMachine
    {
        protected List<IGameState> states = new List<IGameState>();

        /// <summary>
        /// Stays null until ChangeState runs, and Update and Render call it without a null check,
        /// so an active state must be set before either is called.
        /// </summary>
        protected IGameState activeState = null;

        public IGameState ActiveState
        {
            get
            {
                return activeState;
            }
        }

        public int ActiveStateIndex
        {
            get
            {
                // Yields -1 when there is no active state, or when the active state was never
                // added, since ChangeState does not require membership in the list.
                return states.IndexOf(activeState);
            }
        }

        public int NumberOfStates
        {
            get
            {
                return states.Count;
            }
        }

        public GameStateMachine()
        {
        }

        public GameStateMachine(IEnumerable<IGameState> states, IGameState initState)
        {
            foreach (IGameState state in states)
            {
                this.states.Add(state);
            }

            // The initial state is activated with no progress manager, and it does not have to be
            // one of the listed states.
            ChangeState(initState, null);
        }

        public GameStateMachine(IEnumerable<IGameState> states, IGameState initState, ILoadingProgressMgr loadingProgressMgr)
        {
            foreach (IGameState state in states)
            {
                this.states.Add(state);
            }

            ChangeState(initState, loadingProgressMgr);
        }

        public virtual void Update(GameTime gameTime)
        {
            activeState.Update(gameTime);
        }

        public virtual void Render(float elapsedTimeInSecs)
        {
            activeState.Render(elapsedTimeInSecs);
        }

        public virtual void LoadContent(ILoadingProgressMgr progressMgr)
        {
            for (int i = 0; i < states.Count; ++i)
            {
                // Example: with 4 states, state 1 gets the slice 25..50. With a nested manager,
                // each call replaces the previous child, so the parent reports the slice start
                // plus the child's share. With null, the state gets null. With any other manager,
                // that manager's percentage is set to the slice start and the same manager is
                // passed on.
                ILoadingProgressMgr internalProgressMgr = NestedLoadingProgressMgr.StartRange(progressMgr, 100.0f * i / states.Count, 100.0f * (i+1) / states.Count);
                states[i].LoadContent(internalProgressMgr);
            }
        }

        public virtual void UnloadContent()
        {
            foreach (IGameState state in states)
            {
                state.UnloadContent();
            }
        }

        /// <summary>
        /// Passing null deactivates the current state and leaves none active. Passing the already
        /// active state deactivates and then reactivates it.
        /// </summary>
        public virtual void ChangeState(IGameState newActiveState, ILoadingProgressMgr loadingProgressMgr)
        {
            if (activeState != null)
            {
                activeState.Deactivate(loadingProgressMgr);
            }

            activeState = newActiveState;

            if (activeState != null)
            {
                activeState.Activate(loadingProgressMgr);
            }
        }

        public void AddState(IGameState state)
        {
            states.Add(state);
        }

        public IGameState GetState(int index)
        {
            return states[index];
        }

        public int GetStateIndex(IGameState state)
        {
            return states.IndexOf(state);
        }

        public bool Contains(IGameState state)
        {
            return states.Contains(state);
        }
    }


    public class NestedLoadingProgressMgr : ILoadingProgressMgr
    {
        /// <summary>
        /// Child created by StartNewRange; its 0..100 progress is mapped into the span from
        /// baseProgressPerc to nextProgressPerc.
        /// </summary>
        private NestedLoadingProgressMgr nestedMgr = null;
        private string currentLoadingProcess = "";
        private float baseProgressPerc = 0;
        private float nextProgressPerc = 1;

        public virtual string CurrentLoadingProcess
        {
            get
            {
                return currentLoadingProcess;
            }
            set
            {
                currentLoadingProcess= value;
            }
        }

        public virtual float FinishPercentage
        {
            // Example: base 25, next 50, child at 40 gives 25 + 0.4 * 25 = 35.
            get
            {
                // calculate the percentage of this manager
                float currentPerc = baseProgressPerc;
                

                // check to see if there is any nested manager
                if (nestedMgr != null)
                {
                    // get the percentage from the nested manager
                    float nestedPerc = nestedMgr.FinishPercentage;

                    // convert the percentage from the nested manager to a 0..1 scale
                    float nestedPercFraction = nestedPerc / 100.0f;

                    // calculate the current percentage by adding a fraction of the nested percentage (relative
                    // to the scale define by this current manager) to the current percentage.
                    currentPerc += nestedPercFraction * (nextProgressPerc - baseProgressPerc);
                }

                // return the calculated percentage
                return currentPerc;
            }
            // Collapses the range to a single point, so any attached child adds 0 and the getter
            // returns exactly the value set.
            set
            {
                baseProgressPerc = value;
                nextProgressPerc = value;
            }
        }

        public virtual NestedLoadingProgressMgr NestedManager
        {
            get
            {
                return nestedMgr;
            }
        }

        public NestedLoadingProgressMgr()
            : base()
        {
            
        }

        /// <summary>
        /// Replaces any existing child, so progress reported to an earlier child no longer counts.
        /// </summary>
        public NestedLoadingProgressMgr StartNewRange(float startPerc, float endPerc)
        {
            baseProgressPerc = startPerc;
            nextProgressPerc = endPerc;

            nestedMgr = new NestedLoadingProgressMgr();
            return nestedMgr;
        }

        /// <summary>
        /// Moves the base to the end of the range and drops the child, so the getter then returns
        /// the range's end exactly.
        /// </summary>
        public void FinishCurrentRange()
        {
            baseProgressPerc = nextProgressPerc;
            nestedMgr = null;
        }

        /// <summary>
        /// Tolerates a null manager, so loading code can run with no progress reporting.
        /// </summary>
        public static void ReportPercentage(ILoadingProgressMgr mgr, float percentage)
        {
            if(mgr != null)
            {
                mgr.FinishPercentage = percentage;
            }
        }


        /// <summary>
        /// Returns null for null, a fresh child for a NestedLoadingProgressMgr, and otherwise the
        /// same manager after setting it to the range start.
        /// </summary>
        public static ILoadingProgressMgr StartRange(ILoadingProgressMgr mgr, float startPerc, float endPerc)
        {
            ILoadingProgressMgr nestedMgr = mgr;

            if (mgr != null)
            {
                if (mgr is NestedLoadingProgressMgr)
                {
                    nestedMgr = ((NestedLoadingProgressMgr)mgr).StartNewRange(startPerc, endPerc);                        
                }
                else
                {
                    mgr.FinishPercentage = startPerc;
                }
            }

            return nestedMgr;
        }
    }


    /// <summary>
    /// Stores whatever percentage is set, with no scaling or nesting.
    /// </summary>
    public class BaseLoadingProgressMgr : ILoadingProgressMgr
    {
        private string currentLoadingProcess = "";
        private float finishedPercentage = 0;

        public virtual string CurrentLoadingProcess
        {
            get
            {
                return currentLoadingProcess;
            }
            set
            {
                currentLoadingProcess= value;
            }
        }

        public virtual float FinishPercentage
        {
            get
            {
                return finishedPercentage;
            }
            set
            {
                finishedPercentage = value;
            }
        }
    }

    /// <summary>
    /// The machine calls LoadContent and UnloadContent on every listed state, Activate and
    /// Deactivate when switching, and Update and Render only on the active state.
    /// </summary>
    public interface IGameState
    {
        bool Active
        {
            get;
        }

        bool StateFinished
        {
            get;
        }

        bool ContentReady
        {
            get;
        }

        void LoadContent(ILoadingProgressMgr loadingProgressMgr);

        void UnloadContent();

        void Activate(ILoadingProgressMgr loadingProgressMgr);

        void Deactivate(ILoadingProgressMgr loadingProgressMgr);

        void Update(GameTime gameTime);

        void Render(float timeElapsedInSecs);
    }

    /// <summary>
    /// Percentages are on a 0..100 scale, since the nested getter divides by 100 to turn a child's
    /// value into a fraction.
    /// </summary>
    public interface ILoadingProgressMgr
    {
        string CurrentLoadingProcess
        {
            get;
            set;
        }

        float FinishPercentage
        {
            get;
            set;
        }
    }
}
