/*
 * Base for reactive objects that own subscriptions: derived types add disposables to CleanUp, and
 * the first Dispose call releases all of them together.
 */
using System;
using System.Reactive.Disposables;
using ReactiveUI;

namespace CYTEREN.UI.Models
{
    public abstract class DisposableReactiveObject : ReactiveObject, IDisposable
    {
        protected readonly CompositeDisposable CleanUp;

        private bool _disposed;

        protected DisposableReactiveObject()
        {
            CleanUp = new CompositeDisposable();
        }
        
        ~DisposableReactiveObject() 
        {
            Dispose(false);
        }

        protected virtual void Dispose(bool disposing) 
        {
            if (_disposed)
                return; 
            // The finalizer passes false, so CleanUp is only disposed on an explicit Dispose call
            // and never from the finalizer thread.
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
