/*
 * Holds one state instance per concrete runtime type and switches between them by type parameter.
 * Switching runs optional enter, update and exit callbacks held on each State. Callers register
 * states with AddState, select one with SetState, then call UpdateActiveState each tick. While
 * Locked, SetState changes nothing and returns null.
 */
namespace zendevex.Core
{
    using System;
    using System.Collections.Generic;

    public class ClassFiniteStateMachine<TState> where TState : State
    {
        private readonly Dictionary<Type, TState> _states;

        public event Action<TState, TState> StateChanged;
        public bool Locked { get; set; }

        public ClassFiniteStateMachine()
        {
            _states = new Dictionary<Type, TState>();
            Locked = false;
        }

        public void AddState(TState instance)
        {
            // Keys are runtime types, so a second instance of the same class throws, while a
            // subclass registers apart from its base.
            var type = instance.GetType();

            if (!_states.ContainsKey(type))
            {
                _states.Add(type, instance);
            }
            else
            {
                throw new Exception("You have already defined a state of type: " + type + "!");
            }
        }

        public Type ActiveType
        {
            // Requires a prior SetState, since ActiveState starts null.
            get { return ActiveState.GetType(); }
        }

        public TState ActiveState { get; private set; }

        public void UpdateActiveState()
        {
            if (ActiveState != null && ActiveState.StateUpdate != null)
            {
                ActiveState.StateUpdate();
            }
        }

        public T SetState<T>() where T : State
        {
            if (Locked) return null;

            var oldTypeState = ActiveState;
            // The lookup uses typeof(T) exactly, so naming a base type won't find a registered
            // subclass.
            var newType = typeof(T);

            if (!_states.ContainsKey(newType))
            {
                throw new Exception("You are trying to enter state: " + newType + ", but it does not exist!");
            }

            ActiveState = _states[newType];

            if (StateChanged != null)
            {
                // On the first transition the new state is passed as both old and new.
                StateChanged(oldTypeState != null ? oldTypeState : ActiveState, ActiveState);
            }

            // Exit runs after StateChanged and before the new state's enter.
            if (oldTypeState != null && oldTypeState.StateExit != null)
            {
                oldTypeState.StateExit();
            }

            if (ActiveState.StateEnter != null)
            {
                ActiveState.StateEnter();
            }

            return ActiveState as T;
        }
    }
}
