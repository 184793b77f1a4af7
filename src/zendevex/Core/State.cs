namespace zendevex.Core
{
    using System;

    /// <summary>
    /// A state of ClassFiniteStateMachine: the machine calls each action that is set.
    /// </summary>
    public class State
    {
        public Action StateEnter;
        public Action StateUpdate;
        public Action StateExit;
    }
}
