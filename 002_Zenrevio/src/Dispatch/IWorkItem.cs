/*
 * Unit of work with an Execute step and an OnError handler that receives exceptions.
 */
using System;

namespace Dispatch
{
    interface IWorkItem
    {
        void Execute();
        void OnError(Exception exception);
    }
}
