using System;
using System.Collections.Generic;

namespace VellaDor.StateKit
{
    /// <summary>
    /// A finite state machine over a context object, holding one instance of each state type. The
    /// initial state is current from the start; it begins on the first ChangeState to it.
    /// </summary>
    public class SKStateMachine<T>
    {
        T context;
        Dictionary<Type, SKState<T>> states = new Dictionary<Type, SKState<T>>();

        public SKState<T> CurrentState { get; private set; }

        public SKStateMachine(T context, SKState<T> initialState)
        {
            this.context = context;
            AddState(initialState);
            CurrentState = initialState;
        }

        public void AddState(SKState<T> state)
        {
            state.SetMachineAndContext(this, context);
            states[state.GetType()] = state;
        }

        /// <summary>
        /// Ends the current state and begins R, which must have been added.
        /// </summary>
        public R ChangeState<R>() where R : SKState<T>
        {
            if (CurrentState != null)
                CurrentState.End();
            var next = (R)states[typeof(R)];
            CurrentState = next;
            next.Begin();
            return next;
        }

        public void Update(float deltaTime)
        {
            CurrentState.Update(deltaTime);
        }
    }
}
