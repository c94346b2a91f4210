/*
 * Carries the name and exception of a failed scan item to a handler, with a ContinueRunning flag
 * that starts true and that the handler may clear to ask the scan to stop.
 */
using System;

namespace IxtaVik.Archive.Core
{
    public class ScanFailureEventArgs
    {
        private string name_;
        private Exception exception_;
        private bool continueRunning_;

        public ScanFailureEventArgs(string name, Exception e)
        {
            name_ = name;
            exception_ = e;
            continueRunning_ = true;
        }

        public string Name
        {
            get { return name_; }
        }

        public Exception Exception
        {
            get { return exception_; }
        }

        public bool ContinueRunning
        {
            get { return continueRunning_; }
            set { continueRunning_ = value; }
        }
    }
}
