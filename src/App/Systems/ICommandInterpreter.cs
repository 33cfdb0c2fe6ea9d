namespace PaintJob.App.Systems {

    /// <summary>Runs one typed chat line, split into words.</summary>
    public interface ICommandInterpreter {
        void Interpret(string[] args);
    }
}
