/// <summary>
/// Abstract base for tasks on a combat character; subclasses supply the task type plus enter and
/// exit handling.
/// </summary>
public abstract class ITask
{
        protected ITask () {}
        /// <summary>
        /// Unless overridden, a task never reports itself finished.
        /// </summary>
        public virtual bool IsFinishTask (M2CombatCharacterBase owner) { return false; }
        public abstract TaskType GetTaskType ();
        public abstract void OnEnterTask (M2CombatCharacterBase owner);
        public abstract void OnExitTask (M2CombatCharacterBase owner);
        public virtual bool IsStoppedAI () { return false; }
}
