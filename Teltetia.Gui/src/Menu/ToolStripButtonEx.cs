/*
 * A toolbar button that can carry a command and, when that command is a BaseCommand, takes its
 * enabled state from it.
 */
using System.Windows.Forms;

using Teltetia.Gui.Commands;

namespace Teltetia.Gui.Menu
{
    public sealed class ToolStripButtonEx : ToolStripButton, ICommandHolder
    {
        private ICommand mCommand;
        public ICommand Command
        {
            get { return mCommand; }
            set { mCommand = value; }
        }

        public override bool Enabled 
        {
            get 
            {
                // Each read of Enabled copies the command's state into base.Enabled; with any
                // other command, or none, the last assigned value is returned.
                if ((mCommand != null) && (mCommand is BaseCommand))
                {
                    base.Enabled = ((BaseCommand)mCommand).Enabled;
                }
                return base.Enabled;
            }
            set { base.Enabled = value; }
        }
    }
}
