/*
 * Turns a request naming a grid, a scheme (collection/style/variant), a nonce and an optional hue
 * into a paint plan, and either previews it, applies it, or undoes a previous paint. Paint and
 * Preview both call TryCompile, which checks the grid, looks up the scheme, applies the configured
 * accent cap, picks a hue, samples the grid and compiles the plan. Paint also snapshots the grid
 * into the service's own history before the applier writes it, and Undo reads back from that same
 * history. Every public method catches exceptions, logs them and returns a failed result instead
 * of throwing.
 */
using System;
using PaintJob.App.Scheme;
using PaintJob.Shared.Config;
using PaintJob.Shared.Logging;
using Sandbox.Game.Entities;
using VRage.Game.Entity;

namespace PaintJob.App.Paint
{
    public sealed class PaintService : IPaintService
    {

        private readonly ISchemeLibrary _library;
        private readonly IPluginConfig _config;
        private readonly IPluginLogger _logger;
        private readonly PaintApplier _applier;
        /// <summary>
        /// Written by Paint through Capture and read by Undo through TryUndo; each service instance
        /// creates its own, so a new instance starts with no history.
        /// </summary>
        private readonly PaintHistory _history;

        public PaintService(ISchemeLibrary library, IPluginConfig config, IPluginLogger logger)
        {
            _library = library;
            _config = config;
            _logger = logger;
            // SkinCatalog caches role lookups for the running session, so keeping one applier for
            // the service's lifetime lets that cache carry over from one paint call to the next.
            _applier = new PaintApplier(new SkinCatalog());
            _history = new PaintHistory();
        }

        public ISchemeLibrary Library
        {
            get { return _library; }
        }

        /// <summary>
        /// A NaN hueOverrideDegrees means no override; any other value, 0 included, replaces the
        /// hue.
        /// </summary>
        public PaintOutcome Paint(MyCubeGrid grid, string collection, string style, string variant,
                                  uint nonce, float hueOverrideDegrees)
        {
            try
            {
                SchemeContext ctx;
                PaintPlan plan;
                SchemeDefinition scheme;
                string hueNote;
                string error;
                if (!TryCompile(grid, collection, style, variant, nonce, hueOverrideDegrees,
                                out ctx, out plan, out scheme, out hueNote, out error))
                {
                    return Fail(error);
                }

                // Snapshot first, so this click can be undone. Done after the plan is
                // known, so an invalid request never costs a history slot.
                _history.Capture(grid);

                int painted;
                int batches;
                // The applier returns the number of blocks it wrote and reports through batches
                // how many network batches it used.
                painted = _applier.Apply(grid, ctx, plan, out batches);

                return new PaintOutcome
                {
                    Success = true,
                    Message = "Painted " + painted + " block(s) of '" + scheme.Key() + "' in "
                              + batches + " network batch(es) (" + hueNote + ").",
                    BlocksPainted = painted,
                    NetworkBatches = batches,
                    Plan = plan
                };
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "PaintService.Paint failed for collection={0} style={1} variant={2}",
                              collection, style, variant);
                // The exception text goes into the returned message, so the caller sees it without
                // a rethrow.
                return Fail("Paint failed: " + ex.Message);
            }
        }

        /// <summary>
        /// Runs the same compile as Paint but neither captures history nor applies anything. It
        /// returns the grid, context and plan so the caller can show them.
        /// </summary>
        public PaintPreview Preview(MyCubeGrid grid, string collection, string style, string variant,
                                    uint nonce, float hueOverrideDegrees)
        {
            try
            {
                SchemeContext ctx;
                PaintPlan plan;
                SchemeDefinition scheme;
                string hueNote;
                string error;
                if (!TryCompile(grid, collection, style, variant, nonce, hueOverrideDegrees,
                                out ctx, out plan, out scheme, out hueNote, out error))
                {
                    return new PaintPreview { Success = false, Message = error };
                }

                return new PaintPreview
                {
                    Success = true,
                    Grid = grid,
                    Context = ctx,
                    Plan = plan,
                    Message = "Preview: " + plan.Count + " block(s) of '" + scheme.Key()
                              + "' (" + hueNote + ")."
                };
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "PaintService.Preview failed for collection={0} style={1} variant={2}",
                              collection, style, variant);
                return new PaintPreview { Success = false, Message = "Preview failed: " + ex.Message };
            }
        }

        /// <summary>
        /// On failure it returns false, sets error to a readable reason and leaves the other
        /// outputs null. The grid check runs before the scheme lookup, so an unpaintable grid is
        /// reported even when the scheme name is also wrong.
        /// </summary>
        private bool TryCompile(MyCubeGrid grid, string collection, string style, string variant,
                                uint nonce, float hueOverrideDegrees,
                                out SchemeContext ctx, out PaintPlan plan, out SchemeDefinition scheme,
                                out string hueNote, out string error)
        {
            // Every out parameter has to be assigned before the early returns below can compile.
            ctx = null;
            plan = null;
            scheme = null;
            hueNote = null;
            error = null;

            string gridReason;
            if (!GridTargeting.CanPaint(grid, out gridReason))
            {
                error = gridReason;
                return false;
            }

            if (!_library.TryGet(collection, style, variant, out scheme))
            {
                error = "Unknown scheme '" + collection + "/" + style + "/" + variant + "'.";
                return false;
            }

            // A configured cap is applied at compile time, so every routine that reads
            // MaxAccentCoverage is consistent with what actually gets painted. When the
            // config sets a cap that differs from the scheme's own, the config wins.
            if (_config.MaxAccentCoverage > 0f
                && Math.Abs(_config.MaxAccentCoverage - scheme.MaxAccentCoverage) > 0.0001f)
            {
                // The copy carries every field over, the scheme's wear included, with the
                // configured cap in place of the scheme's own. A cap of 0 or less means the config
                // sets no cap. The 0.0001 tolerance avoids a rebuild when the two values match.
                scheme = new SchemeDefinition(
                    scheme.Collection, scheme.Style, scheme.Variant, scheme.Description, scheme.Recipe,
                    scheme.BaseRole, scheme.BaseSkin, _config.MaxAccentCoverage, scheme.Layers,
                    wear: scheme.Wear);
            }

            // The seed mixes the scheme key with the low 32 bits of the entity id, XORed with the
            // nonce. The same grid, scheme and nonce therefore always give the same seed, so a
            // Preview and a Paint called with the same arguments start from the same seed.
            uint seed = Hash.Combine(Hash.FromString(scheme.Key()),
                                     unchecked((uint)grid.EntityId) ^ nonce);
            HullColorProfile profile;
            // The returned profile is read only by the hue choice below.
            ctx = GridSampler.Sample(grid, seed, out profile);

            // ---- hue resolution -----------------------------------------------
            // Precedence: explicit hue override -> the scheme's own hue -> the grid's
            // dominant existing paint (when saturated enough) -> the grid seed.
            PaletteRecipe recipe = scheme.Recipe;
            // For example, a dominant saturation of 0.2 falls through to the seed branch, while
            // 0.3 seeds the hue from the grid.
            const float kSeedSaturation = 0.25f;   // below this, "no hue" - do not overwrite
            // An explicit override wins even when the scheme defines its own base hue.
            if (!float.IsNaN(hueOverrideDegrees))
            {
                recipe = RebuildRecipe(recipe, hueOverrideDegrees);
                hueNote = "hue overridden to " + hueOverrideDegrees.ToString("0") + "deg";
            }
            else if (float.IsNaN(recipe.BaseHueDegrees) && profile.DominantSaturation >= kSeedSaturation)
            {
                // Only reached when the scheme has no base hue of its own (NaN) and the grid's
                // existing paint is saturated enough.
                recipe = RebuildRecipe(recipe, profile.DominantHueDegrees);
                hueNote = "hue seeded from the grid's existing paint ("
                          + profile.DominantHueDegrees.ToString("0") + "deg)";
            }
            else
            {
                // Reached when there is no override and either the scheme sets its own hue or the
                // grid's paint is too unsaturated. The recipe stays as it is.
                hueNote = "hue derived from the grid seed";
            }

            // A reference check is enough here, because only the two hue branches create a new
            // recipe. Building the copy from the current scheme keeps any accent cap applied
            // above, so both changes end up in the final scheme.
            if (!ReferenceEquals(recipe, scheme.Recipe))
            {
                scheme = new SchemeDefinition(
                    scheme.Collection, scheme.Style, scheme.Variant, scheme.Description, recipe,
                    scheme.BaseRole, scheme.BaseSkin, scheme.MaxAccentCoverage, scheme.Layers,
                    wear: scheme.Wear);
            }

            // The compiler receives the final scheme, which may include both the config cap and
            // the new hue.
            plan = SchemeCompiler.Compile(ctx, scheme);
            return true;
        }

        /// <summary>
        /// Only a null grid is rejected here; unlike Paint, Undo does not run the GridTargeting
        /// checks before asking the history.
        /// </summary>
        public PaintOutcome Undo(MyCubeGrid grid)
        {
            try
            {
                if (grid == null)
                {
                    return Fail("No grid selected.");
                }

                int restored;
                int batches;
                if (!_history.TryUndo(grid, out restored, out batches))
                {
                    return Fail("No paint history for this grid.");
                }

                return new PaintOutcome
                {
                    Success = true,
                    Message = "Restored " + restored + " block(s) in " + batches
                              + " network batch(es).",
                    BlocksPainted = restored,
                    NetworkBatches = batches,
                    Plan = null
                };
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "PaintService.Undo failed");
                return Fail("Undo failed: " + ex.Message);
            }
        }

        // Validation only: same target and state checks the paint path runs.
        // Never throws.
        public bool CanPaint(MyCubeGrid grid, out string reason)
        {
            try
            {
                // Runs the same GridTargeting check that TryCompile starts with, but wrapped so
                // that an exception becomes a false result.
                return GridTargeting.CanPaint(grid, out reason);
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "PaintService.CanPaint failed");
                // reason is an out parameter, so the catch path must assign it as well.
                reason = "Validation failed: " + ex.Message;
                return false;
            }
        }

        // Keeps every other recipe field; overrides only the base hue.
        private static PaletteRecipe RebuildRecipe(PaletteRecipe r, float baseHueDegrees)
        {
            // The arguments are positional, so they must stay in the constructor's order. Only the
            // first one changes.
            return new PaletteRecipe(
                baseHueDegrees, r.HueJitterDegrees, r.Harmony, r.Chroma, r.Key,
                r.Contrast, r.WarningHueDegrees, r.Overrides);
        }

        /// <summary>
        /// Every failure, validation refusals included, is logged at warning level and reports zero
        /// blocks, zero batches and no plan.
        /// </summary>
        private PaintOutcome Fail(string message)
        {
            _logger.Warning(message);
            return new PaintOutcome
            {
                Success = false,
                Message = message,
                BlocksPainted = 0,
                NetworkBatches = 0,
                Plan = null
            };
        }

    }
}
