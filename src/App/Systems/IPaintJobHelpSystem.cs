namespace PaintJob.App.Systems {

    /// <summary>Shows the /paint help screen.</summary>
    public interface IPaintJobHelpSystem {
        void DisplayHelp();
    }
}
