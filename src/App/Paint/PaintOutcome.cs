/*
 * Holds a paint run's result: whether it succeeded, a message, counts and the plan.
 */
using PaintJob.App.Scheme;

namespace PaintJob.App.Paint
{
    /// <summary>Result of a paint run.</summary>
    public sealed class PaintOutcome
    {
        public bool Success;
        public string Message;
        public int BlocksPainted;
        public int NetworkBatches;
        public PaintPlan Plan;
    }
}
