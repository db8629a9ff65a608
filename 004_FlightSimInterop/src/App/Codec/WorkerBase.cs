/*
 * A named worker that can be started and returns a bool for each command string given to Handle.
 */
namespace App.Codec
{
    interface WorkerBase
    {
        void
        Start();
        string
        GetName();
        bool
        Handle(
            string command
        );
    }
}
