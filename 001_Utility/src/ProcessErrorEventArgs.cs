/*
 * Event data for a processing error, carrying a message and an exception, either of which may be
 * left null.
 */
using System;

namespace Utility
{
    public class ProcessErrorEventArgs : EventArgs
    {
        private string err;

        public string Error
        {
            get { return err; }
            set { err = value; }
        }
        private Exception exp;

        public Exception Exception
        {
            get { return exp; }
            set { exp = value; }
        }
    }
}
