/*
 * Bundles a Windows Forms DragEventArgs with the drag stage that produced it, so one handler can
 * take enter, over and drop events and branch on Action.
 */
using System;
using System.Windows.Forms;

namespace Teltetia.Gui.Controls
{
    public class DragAndDropEventArg
    {
        public enum DragAndDropAction
        {
            Enter,
            Over,
            Drop
        }

        DragAndDropAction action;
        DragEventArgs argument;

        /// <summary>
        /// Keeps the passed reference itself, so setting Effect through Argument changes the
        /// caller's DragEventArgs.
        /// </summary>
        public DragAndDropEventArg(DragAndDropAction action, DragEventArgs argument)
        {
            this.action = action;
            this.argument = argument;
        }

        public DragAndDropAction Action
        {
            get
            {
                return action;
            }
        }

        public DragEventArgs Argument
        {
            get
            {
                return argument;
            }
        }
    }
}
