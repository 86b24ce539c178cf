/*
 * Dispose runs CleanupManagedResources once and then suppresses finalization; every later call
 * returns immediately.
 */
using System;

namespace KS.Common
{
    /// <summary>Basisklasse mit Dispose-Muster; abgeleitete Klassen geben in CleanupManagedResources frei.</summary>
    public abstract class DisposableObject : IDisposable
    {
        private bool disposed;

        protected virtual void CleanupManagedResources() { }

        public void Dispose()
        {
            if (disposed) return;
            // Setting the flag before cleanup makes a nested Dispose call from
            // CleanupManagedResources return at once.
            disposed = true;
            CleanupManagedResources();
            GC.SuppressFinalize(this);
        }
    }
}
