using Teltetia.Gui.Commands;
using System.Windows.Forms;

namespace Teltetia.Gui.Models
{
    /// <summary>
    /// Container class loaded with modifier and key code for use with Command system keyboard input gestures.
    /// </summary>
    public class KeyboardCommand
    {
        /// <summary>
        /// A pair of a key combination and the command it runs; either field may be changed after
        /// construction.
        /// </summary>
        private BaseCommand _command;
        private Keys _key;

        /// <summary>
        /// Construct a <see cref="KeyboardCommand"/>.
        /// </summary>
        /// <param name="key"></param>
        /// <param name="cmd"></param>
        public KeyboardCommand(Keys key, BaseCommand cmd)
        {
            // Neither argument is checked, so a null command is stored as given.
            this.Key = key;
            this.Command = cmd;
        }

        /// <summary>
        /// The Windows.Forms.Keys combination that will execute the associated command.
        /// </summary>
        public Keys Key
        {
            get { return _key; }
            set { _key = value; }
        }

        /// <summary>
        /// The command that will be executed by the specified key combination.
        /// </summary>
        public BaseCommand Command
        {
            get { return _command; }
            set { _command = value; }
        }
    }
}
