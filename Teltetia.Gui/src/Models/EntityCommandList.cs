using System.Collections.Generic;

using Teltetia.Gui.Commands;
using System.Windows.Forms;

namespace Teltetia.Gui.Models
{
    /// <summary>
    /// Container class created to encapsulate a list of <see cref="BaseCommand"/>s and the <see cref="DefaultCommand"/>.
    /// </summary>
    public class EntityCommandList
    {
        /// <summary>
        /// Constructs a new <see cref="EntityCommandList"/>.
        /// </summary>
        /// <param name="defaultCommand">The default <see cref="BaseCommand"/>.</param>
        /// <param name="contextMenuCommands">List of <see cref="BaseCommand"/> available to the context menu.</param>
        /// <param name="keyboardCommands">KeyboardCommands</param>
        public EntityCommandList(
            BaseCommand defaultCommand,
            BaseCommand[] contextMenuCommands,
            KeyboardCommand[] keyboardCommands
            )
        {
            // The default command may be null, as it is in Empty.
            this.defaultCommand = defaultCommand;

            // Fresh lists are made here so the arrays passed in are copied and the lists do not
            // share storage with the caller.
            this.contextMenuCommands = new List<BaseCommand>();
            this.keyboardCommands = new List<KeyboardCommand>();

            // AddRange throws ArgumentNullException when an array is null, so callers must pass
            // empty arrays rather than null.
            this.contextMenuCommands.AddRange(contextMenuCommands);
            this.keyboardCommands.AddRange(keyboardCommands);
        }

        /// <summary>
        /// Backing field for the DefaultCommand property.
        /// </summary>
        private BaseCommand defaultCommand;

        /// <summary>
        /// Backing field for ContextMenuCommands property.
        /// </summary>
        private List<BaseCommand> contextMenuCommands;

        /// <summary>
        /// Backing field for KeyboardCommands property.
        /// </summary>
        private List<KeyboardCommand> keyboardCommands;

        /// <summary>
        /// Gets or sets the <see cref="BaseCommand"/> that applies some process based on double click.
        /// </summary>
        public BaseCommand DefaultCommand
        {
            get { return this.defaultCommand; }
            set { this.defaultCommand = value; }
        }

        /// <summary>
        /// Gets or sets the list of <see cref="BaseCommand"/> available to the context menu.
        /// </summary>
        public List<BaseCommand> ContextMenuCommands
        {
            get { return this.contextMenuCommands; }
            set { this.contextMenuCommands = value; }
        }

        /// <summary>
        /// Gets or sets the list of <see cref="KeyboardCommand" /> available to the context menu.
        /// </summary>
        public List<KeyboardCommand> KeyboardCommands
        {
            get { return this.keyboardCommands; }
            set { this.keyboardCommands = value; }
        }

        /// <summary>
        /// Constructs empty EntityCommandList.
        /// </summary>
        public static EntityCommandList Empty
        {
            // Every read builds a new instance, so callers that change one empty list do not
            // affect any other.
            get { return new EntityCommandList(null, new BaseCommand[0], new KeyboardCommand[0]); }
        }
    }
}
