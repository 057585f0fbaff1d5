/*
 * Event data pairing a queue of PromptInfo items with an Action. The queue is held by reference,
 * so a handler that dequeues from it also empties the sender's queue.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Utility
{
    public class PromptEventargs : EventArgs
    {
        private Action m_Action;
        private Queue<PromptInfo> m_PromptQueue;

        public PromptEventargs(Queue<PromptInfo> queue, Action action)
        {
            this.PromptQueue = queue;
            this.Action = action;
        }

        public Action Action
        {
            get { return m_Action; }
            set { m_Action = value; }
        }

        public Queue<PromptInfo> PromptQueue
        {
            get { return m_PromptQueue; }
            set { m_PromptQueue = value; }
        }
    }
}
