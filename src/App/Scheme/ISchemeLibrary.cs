using System.Collections.Generic;

namespace PaintJob.App.Scheme {
    // The scheme catalogue as the commands, the help screen and the paint window browse it.
    public interface ISchemeLibrary {
        IList<string> Collections();
        string CollectionLabel(string collection);
        IList<string> Styles(string collection);
        IList<string> Variants(string collection, string style);
        bool TryGet(string collection, string style, string variant, out SchemeDefinition scheme);
        IList<SchemeDefinition> All();
    }
}
