/*
 * Integer-keyed state machine hosted on a MonoBehaviour, with Unity's Update and LateUpdate
 * forwarded to the current state's hooks. T is the concrete subclass, so states receive it typed
 * without casting.
 */
using UnityEngine;
using System.Collections.Generic;

public abstract class FSMState<T> where T : FSMSystem<T>
{
    public abstract int GetStateID();
    public abstract void OnEnter(T fsm, FSMState<T> prevState);       // 지정한 상태로 바꿀때 실행
    public abstract void OnUpdate(T fsm);
    public abstract void OnLateUpdate(T fsm);
    public abstract void OnExit(T fsm, FSMState<T> nextState);        // 지정한 상태를 벗어날때 실행
}

public class FSMSystem<T> : MonoBehaviour where T : FSMSystem<T>
{
    T thisT;
    FSMState<T> currentState;
    Dictionary<int, System.Object> m_states = new Dictionary<int, System.Object>();
    
    public FSMSystem()
    {
        // Null if the runtime type is not T, which would pass null to every state hook.
        thisT = this as T;
    }

    /// <summary>
    /// Drops the current state without calling its OnExit.
    /// </summary>
    public void Reset()
    {
        currentState = null;
        m_states.Clear();
    }

    public void AddState(FSMState<T> state)
    {
        // A state whose ID is already registered is ignored, and the first one stays.
        if (!m_states.ContainsKey(state.GetStateID()))
        {
            m_states.Add(state.GetStateID(), state);
        }
    }

    public int GetCurrentState()
    {
        if( currentState != null)
            return currentState.GetStateID();
                
        return -1;
    }

    protected virtual void Update()
    {
        if( currentState != null )
            currentState.OnUpdate(thisT);
    }

    void LateUpdate()
    {
        if (currentState != null)
            currentState.OnLateUpdate(thisT);
    }

    public virtual void ChangeState( int stateID )
    {
        FSMState<T> _prevState;
        FSMState<T> _nextState;

        // An unknown ID only logs, and the current state is kept.
        if (m_states.ContainsKey(stateID) == false)
        {
            Debug.LogErrorFormat("Change State Fail! - Invalid State Id ({0})", stateID);
            return;
        }
        
        _prevState = currentState;
        _nextState = (FSMState<T>)m_states[stateID];
        // Assigned before OnExit runs, so GetCurrentState already reports the new ID inside both
        // OnExit and OnEnter.
        currentState = _nextState;

        if (_prevState != null)
        {
            _prevState.OnExit(thisT, _nextState);
        }

        _nextState.OnEnter(thisT, _prevState);
    }
}
