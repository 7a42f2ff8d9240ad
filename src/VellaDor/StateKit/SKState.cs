namespace VellaDor.StateKit
{
    /// <summary>
    /// One state of an SKStateMachine. Begin runs on entering it, Update every machine update while
    /// it is current, End on leaving it.
    /// </summary>
    public abstract class SKState<T>
    {
        protected SKStateMachine<T> machine;
        protected T context;

        public void SetMachineAndContext(SKStateMachine<T> machine, T context)
        {
            this.machine = machine;
            this.context = context;
        }

        public virtual void Begin()
        {
        }

        public abstract void Update(float deltaTime);

        public virtual void End()
        {
        }
    }
}
