/*
 * Validation-capable counterpart of the reactive disposable base: subscriptions registered through
 * CleanOnDispose, or added to CleanUp directly, are released together on the first Dispose, and
 * later calls do nothing.
 */
using System;
using System.Reactive.Disposables;
using ReactiveUI.Validation.Helpers;

namespace CYTEREN.UI.Models
{
    public abstract class DisposableReactiveValidationObject : ReactiveValidationObject, IDisposable
    {
        private bool _disposed;
        
        /// <summary>
        /// private protected limits direct access to derived types in this assembly; other derived
        /// types register through CleanOnDispose.
        /// </summary>
        private protected readonly CompositeDisposable CleanUp;

        protected DisposableReactiveValidationObject()
        {
            CleanUp = new CompositeDisposable();
        }
        
        ~DisposableReactiveValidationObject() 
        {
            Dispose(false);
        }

        /// <summary>
        /// A CompositeDisposable that is already disposed disposes an added item at once, so
        /// registering after Dispose still releases it.
        /// </summary>
        protected void CleanOnDispose(IDisposable disposable)
        {
            CleanUp.Add(disposable);
        }
        
        protected virtual void Dispose(bool disposing) 
        {
            if (_disposed)
                return; 
            if (disposing) 
            {
                CleanUp.Dispose();
            }
         
            _disposed = true;        
        }

        public void Dispose() 
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
