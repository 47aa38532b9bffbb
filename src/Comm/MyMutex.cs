using System;
using System.Threading;

namespace LoggerReferenceTool.Comm
{
    internal class MyMutex : IDisposable
    {
        private Mutex m_mutex;

        public MyMutex(string mutexName)
        {
            // Not owned on creation; a named mutex is shared by every process that opens the same
            // name.
            m_mutex = new Mutex(false, mutexName);
        }

        public bool MyMutexWaitOne()
        {
            // Returns at once: true if this call took ownership, false if another holder has it.
            return m_mutex.WaitOne(0, false);
        }

        public void Dispose()
        {
            try
            {
                // Throws when the calling thread does not own the mutex; the empty catch absorbs
                // that, and the handle is closed either way.
                m_mutex.ReleaseMutex();
            }
            catch
            {
            }
            m_mutex.Close();
        }
    }
}
