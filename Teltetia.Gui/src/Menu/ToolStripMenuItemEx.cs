/*
 * Menu item that holds a command and a drop-down opening handler, and reports itself enabled or
 * disabled according to its command when that command is a BaseCommand.
 */
using System.Windows.Forms;
using Teltetia.Gui.Commands;

namespace Teltetia.Gui.Menu
{
    public sealed class ToolStripMenuItemEx : ToolStripMenuItem, ICommandHolder
    {
        ICommand mCommand;
        IDropDownOpeningHandler mDropDownOpeningHandler;

        public ICommand Command
        {
            get {return mCommand;}
            set {mCommand = value;}
        }

        public override bool Enabled
        {
            get 
            {
                // A BaseCommand decides the result. Any other command, or no command, falls back
                // to the value last set on the item.
                if((mCommand != null) && (mCommand is BaseCommand))
                {
                    return ((BaseCommand)mCommand).Enabled;
                }
                return base.Enabled;
            }
            set {base.Enabled = value;} 
        }

        public IDropDownOpeningHandler DropDownOpeningHandler
        {
            get {return mDropDownOpeningHandler;}
            set {mDropDownOpeningHandler = value;}
        }

    }
}
