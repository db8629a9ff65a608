using System.Runtime.CompilerServices;

namespace Aircraft_Systems
{
  internal class TimedInvocation : EntityBinding
  {
    private bool cancelRequested;
    private readonly EntityBinding parent;
    private readonly System.Diagnostics.Stopwatch stopwatch = new System.Diagnostics.Stopwatch();

    internal TimedInvocation(
      string id,
      string category,
      EntityBinding parent)
    {
      this.parent = parent;
      // The guard checks IsStopwatchRunning on each call, so the action may run only while the
      // stopwatch runs; nothing shown starts it, so it stays blocked until started.
      new GuardedExecution(id, category, true, new GuardedExecution.RunningCheck(this.IsStopwatchRunning), true);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void RequestCancel() => this.cancelRequested = true;

    [MethodImpl(MethodImplOptions.NoInlining)]
    private bool IsStopwatchRunning() => this.stopwatch.IsRunning;
  }
}
