/*
 * Builds every service once at startup and stores it in SimpleIoC, so later code can fetch them
 * through Resolve. Each dependency is constructed before the objects that take it. The paint
 * window and hologram renderer are optional: if building them throws, the error is logged and the
 * rest of the wiring continues with null in their place.
 */
using System;
using PaintJob.Shared.Config;
using PaintJob.Shared.Logging;
using PaintJob.App;
using PaintJob.App.Paint;
using PaintJob.App.Scheme;
using PaintJob.App.Scheme.Library;
using PaintJob.App.Systems;

namespace PaintJob;

public class IoC
{
    public static void Init(IPluginLogger pluginLogger, IPluginConfig config)
    {
        // Type arguments are inferred from the parameter types, so these are stored under
        // IPluginLogger and IPluginConfig; calling Init a second time throws here as already
        // registered.
        SimpleIoC.Register(pluginLogger);
        SimpleIoC.Register(config);

        var schemeLibrary = new SchemeLibrary();
        SimpleIoC.Register<ISchemeLibrary, SchemeLibrary>(schemeLibrary);

        var paintService = new PaintService(schemeLibrary, config, pluginLogger);
        SimpleIoC.Register<IPaintService, PaintService>(paintService);

        var paintPreviewRenderer = new PaintPreviewRenderer(config, pluginLogger);
        SimpleIoC.Register(paintPreviewRenderer);

        var skinCatalog = new SkinCatalog();
        SimpleIoC.Register(skinCatalog);
        PaintHologramRenderer paintHologramRenderer = null;
        PaintJob.GUI.RichHud.PaintJobWindow paintWindow = null;
        // If the window constructor throws after the hologram renderer succeeded, the renderer
        // stays registered while paintWindow remains null.
        try
        {
            paintHologramRenderer = new PaintHologramRenderer(skinCatalog, config, pluginLogger);
            SimpleIoC.Register(paintHologramRenderer);
            paintWindow = new PaintJob.GUI.RichHud.PaintJobWindow(paintService, paintHologramRenderer, config, pluginLogger);
            SimpleIoC.Register(paintWindow);
        }
        catch (Exception ex)
        {
            pluginLogger.Error(ex, "Optional paint UI wiring failed; /paint will use the native dialog");
        }

        var paintJobHelpSystem = new PaintJobHelpSystem(schemeLibrary);
        SimpleIoC.Register<IPaintJobHelpSystem, PaintJobHelpSystem>(paintJobHelpSystem);

        var commandInterpreter = new CommandInterpreter(paintJobHelpSystem, paintService, paintPreviewRenderer, paintWindow);
        SimpleIoC.Register<ICommandInterpreter, CommandInterpreter>(commandInterpreter);

        var paintJobApp = new PaintApp(commandInterpreter, paintPreviewRenderer, paintHologramRenderer, pluginLogger);
        SimpleIoC.Register<IPaintApp, PaintApp>(paintJobApp);
    }

    public static T Resolve<T>() where T : class => SimpleIoC.Resolve<T>();
}
