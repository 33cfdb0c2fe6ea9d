using PaintJob.App.Scheme;
using Sandbox.Game.Entities;

namespace PaintJob.App.Paint
{
    /// <summary>A planned paint job for a grid, not yet applied.</summary>
    public sealed class PaintPreview
    {
        public bool Success;
        public string Message;
        public MyCubeGrid Grid;
        /// <summary>
        /// Context and Plan belong together: plan entry i refers to Context.Samples[i], which is
        /// how PaintApplier.Apply reads them.
        /// </summary>
        public SchemeContext Context;
        public PaintPlan Plan;
    }
}
