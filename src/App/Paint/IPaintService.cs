/*
 * A contract for painting a grid with a scheme chosen by collection, style and variant, previewing
 * the same job, undoing it, and checking whether a grid may be painted at all.
 */
using PaintJob.App.Scheme;
using Sandbox.Game.Entities;

namespace PaintJob.App.Paint
{
    /// <summary>Paints, previews and undoes scheme jobs on a grid.</summary>
    public interface IPaintService
    {
        ISchemeLibrary Library { get; }

        PaintOutcome Paint(MyCubeGrid grid, string collection, string style, string variant,
                           uint nonce, float hueOverrideDegrees);

        PaintPreview Preview(MyCubeGrid grid, string collection, string style, string variant,
                             uint nonce, float hueOverrideDegrees);

        PaintOutcome Undo(MyCubeGrid grid);

        bool CanPaint(MyCubeGrid grid, out string reason);
    }
}
