// Stand-in for the BlackHen.Threading work-queue library, which no registry serves: the types only, no queue;
// callers run Perform as the queue would.
using System;
using System.Threading;

namespace BlackHen.Threading
{
    public interface IWorkQueue
    {
    }

    public enum WorkItemState
    {
    }

    public interface IWorkItem
    {
        IWorkQueue WorkQueue { get; set; }
        WorkItemState State { get; set; }
        Exception FailedException { get; set; }
        ThreadPriority Priority { get; set; }
        void Perform();
    }

    public abstract class WorkItem
    {
        public abstract void Perform();
    }
}
