using System;

namespace PaintJob.App {
    // The plug-in's running part: the loaded plug-in calls Update once per frame.
    public interface IPaintApp : IDisposable {
        void Update();
    }
}
