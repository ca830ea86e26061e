using System.Collections.Generic;

namespace Teltetia.Gui.Config
{
    /// <summary>
    /// Adds a formatted message to a list of messages, as the validation rules report them.
    /// </summary>
    public static class StringListExtensions
    {
        public static void AddFormat(this List<string> list, string format, params object[] args)
        {
            list.Add(string.Format(format, args));
        }
    }
}
