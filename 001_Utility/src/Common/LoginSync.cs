/*
 * Gate that lets up to maxCount threads through WaitOne and parks the rest on this object's
 * monitor until Release wakes one or ReleaseAll wakes them all. usedCount only grows in WaitOne
 * and only returns to zero in Reset. Release does not lower it, so whether later callers pass or
 * wait depends on Reset.
 */
using System.Threading;

namespace Utility.Common
{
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
            // The check and the increment run under lock(this), so the count cannot pass maxCount
            // under contention, and Release sees a waiter as soon as it has decided to wait.
            lock (this)
            {
                // Comparing usedCount with maxCount and writing usedCount back leaves the field
                // unchanged, so the call only reads it. With maxCount 1, the first caller sees 0
                // and passes, and the second sees 1 and waits.
                if (System.Threading.Interlocked.CompareExchange(ref this.usedCount, this.usedCount, this.maxCount) >= this.maxCount)
                {
                    this.waitCount++;
                    // A thread woken here returns without incrementing usedCount.
                    System.Threading.Monitor.Wait(this);
                    this.waitCount--;
                }
                else
                {
                    System.Threading.Interlocked.Increment(ref this.usedCount);
                }
            }
        }

        public void Release()
        {
            lock (this)
            {
                // With no thread waiting, the call does nothing and is not remembered for a later
                // WaitOne.
                if (System.Threading.Interlocked.CompareExchange(ref this.waitCount, this.waitCount, 0) > 0)
                {
                    System.Threading.Monitor.Pulse(this);
                }
            }
        }

        public void ReleaseAll()
        {
            lock (this)
            {
                if (System.Threading.Interlocked.CompareExchange(ref this.waitCount, this.waitCount, 0) > 0)
                {
                    System.Threading.Monitor.PulseAll(this);
                }
            }
        }

        /// <summary>
        /// Only zeroes usedCount; threads already waiting stay blocked until Release or ReleaseAll.
        /// </summary>
        public void Reset()
        {
            System.Threading.Interlocked.Exchange(ref this.usedCount, 0);
        }
    }
}
