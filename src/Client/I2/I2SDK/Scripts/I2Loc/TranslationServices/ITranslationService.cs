/*
 * Base job that starts Running and reports its state through a virtual getter; disposing it does
 * nothing.
 */
using UnityEngine;
using System;


namespace I2.Loc
{
	public class TranslationJob : IDisposable
    {
        public enum eJobState { Running, Succeeded, Failed };

        /// <summary>
        /// Public and writable, so any code can change the state; GetState returns it unless
        /// overridden.
        /// </summary>
        public eJobState mJobState = eJobState.Running;

        public virtual eJobState GetState()
        {
            return this.mJobState;
        }

        public virtual void Dispose ()
        {
            
        }
    }
}
