using System.Threading;

namespace Utility.Common
{
    /// <summary>
    /// Gate that lets at most maxCount callers pass WaitOne; later callers block until Release,
    /// ReleaseAll or Reset.
    /// </summary>
    public class LoginSync
    {
        public TBoolResult<string> LoginResult;
        private int usedCount = 0;
        private int maxCount = 1;
        private int waitCount = 0;


        public LoginSync(int initialCount)
        {
            this.maxCount = initialCount;
        }

        public int WaitingCount
        {
            get
            {
                return this.waitCount;
            }
        }

        public void WaitOne()
        {
            // CompareExchange with usedCount as both value and comparand is just an atomic read;
            // the check and the increment below are separate steps, so the count can pass maxCount
            // under contention.
            if (System.Threading.Interlocked.CompareExchange(ref this.usedCount, this.usedCount, this.maxCount) >= this.maxCount)
            {
                lock (this)
                {
                    this.waitCount++;
                    // Monitor.Wait must run inside lock(this); a waiter woken by Pulse does not
                    // raise usedCount.
                    System.Threading.Monitor.Wait(this);
                    this.waitCount--;
                }
            }
            else
            {
                System.Threading.Interlocked.Increment(ref this.usedCount);
            }
        }

        public void Release()
        {
            // Pulse only when someone is waiting; with no waiters the release does nothing and is
            // not remembered.
            if (System.Threading.Interlocked.CompareExchange(ref this.waitCount, this.waitCount, 0) > 0)
            {
                lock (this)
                {
                    System.Threading.Monitor.Pulse(this);
                }
            }
        }

        public void ReleaseAll()
        {
            if (System.Threading.Interlocked.CompareExchange(ref this.waitCount, this.waitCount, 0) > 0)
            {
                lock (this)
                {
                    System.Threading.Monitor.PulseAll(this);
                }
            }
        }

        /// <summary>
        /// Zeroes the pass count so the next WaitOne calls go straight through again, but wakes no
        /// one already waiting.
        /// </summary>
        public void Reset()
        {
            System.Threading.Interlocked.Exchange(ref this.usedCount, 0);
        }
    }
}
