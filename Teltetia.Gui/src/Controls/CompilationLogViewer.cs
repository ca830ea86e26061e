namespace Teltetia.Gui.Controls
{
    /// <summary>
    /// The developer's compiler output log. The configuration compile writes its steps to the
    /// NetworkServiceConsole, so this is the console log viewer shown on the compiler log tab.
    /// </summary>
    public class CompilationLogViewer : NetworkLogViewer
    {
    }
}
