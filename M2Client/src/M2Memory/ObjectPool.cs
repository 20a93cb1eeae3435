/*
 * Keeps a locked stack of reusable PoolObject instances. The constructor fills the stack with
 * initCount objects from the factory. Pop takes an object, growing the stack by expandCount when
 * it is empty, and calls OnPop on it. Push calls OnPush and then puts the object back. PoolObject
 * records whether an instance was just created, is in the pool or is in use, and subclasses put
 * their setup and reset work in Init and Clear.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace M2Memory
{
    public class ObjectPool<T> where T : PoolObject
    {
        private int mExpandCount;
        private Func<T> mGenerateFunc;
        private Stack<T> mPool = new Stack<T>();
        private object mLock = new object();

        public ObjectPool(Func<T> generateFunc, int initCount, int expandCount)
        {
            mGenerateFunc = generateFunc;
            mExpandCount = expandCount;
            Expand(initCount);
        }

        /// <summary>
        /// Generates count objects from the factory under the lock. SuppressFinalize means the
        /// runtime will not run a finalizer for these objects when they are collected.
        /// </summary>
        void Expand(int count)
        {
            lock (mLock)
            {
                for (int i = 0; i < count; ++i)
                {
                    var temp = mGenerateFunc.Invoke();
                    GC.SuppressFinalize(temp);
                    mPool.Push(temp);
                }
            }
        }

        /// <summary>
        /// The stack is read under the lock, but expansion and the retry run after the lock is
        /// released. Another thread may take the new objects first, and the recursive call then
        /// tries again.
        /// </summary>
        public T Pop()
        {
            T value = null;

            lock (mLock)
            {
                if (mPool.Count() > 0)
                {
                    value = mPool.Pop();
                }
            }

            if (value == null)
            {
                Expand(mExpandCount);
                return Pop();
            }
            else
            {
                value.OnPop();
                return value;
            }
        }

        /// <summary>
        /// A null value only triggers an assertion and is not stored. OnPush runs Clear outside the
        /// lock, before the object is visible to other callers.
        /// </summary>
        public void Push(T value)
        {
            if (value == null)
            {
                Debug.Assert(value != null, string.Format("object pool take back null object type : {0}", typeof(T).ToString()));
                return;
            }

            value.OnPush();

            lock (mLock)
            {
                mPool.Push(value);
            }
        }
    }
    
    public class PoolObject :  System.IDisposable
    {
        public enum PoolObjectState
        {
            JUST_CREATED,
            IN_POOL,
            USING
        }

        protected int mDisposeFlag;
        public PoolObjectState State { get; private set; }

        public PoolObject()
        {
            mDisposeFlag = 0;
            State = PoolObjectState.JUST_CREATED;
        }

        public virtual void Dispose()
        {
            Debug.Assert(false, "Pool Object's Dispose func shouldn't be called.");
        }

        /// <summary>
        /// Resets the dispose flag to 0 atomically and marks the object USING before calling Init,
        /// so Init runs with the in-use state already set.
        /// </summary>
        public void OnPop()
        {
            System.Threading.Interlocked.Exchange(ref mDisposeFlag, 0);
            State = PoolObjectState.USING;
            Init();
        }

        public void OnPush()
        {
            Clear();
            State = PoolObjectState.IN_POOL;
        }

        public virtual void Init()
        {
        }

        public virtual void Clear()
        {
        }
    }
}
