// Stand-in for the SevenZip archive library's shared base: no 7z.dll is loaded, and the events of a
// background job reach their handlers on the thread that started it.
using System;
using System.Threading;

namespace SevenZip
{
    public abstract class SevenZipBase
    {
        /// <summary>
        /// Kept for the callers of the Windows library; this replacement loads no DLL, so the path is
        /// not used.
        /// </summary>
        public static void SetLibraryPath(string libraryPath)
        {
        }

        /// <summary>
        /// Raises an event through the starting thread's context when it has one, else directly.
        /// </summary>
        protected void Raise<T>(SynchronizationContext context, EventHandler<T> handler, T e)
        {
            if (handler == null) return;
            if (context == null) handler(this, e);
            else context.Post(delegate { handler(this, e); }, null);
        }
    }
}
