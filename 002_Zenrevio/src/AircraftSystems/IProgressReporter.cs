/*
 * Single-method sink that receives an int progress value.
 */
namespace AircraftSystems
{
    public interface IProgressReporter
    {
        void ReportProgress(int p0);
    }
}
