/*
 * Builds the right-click menu items for a tree-list node from its EntityCommandList.
 * ContextMenuStrip walks the context-menu commands in order and turns each into a menu item
 * through ToolStripService. A null command becomes a separator, and a paste-special command with
 * children becomes a header with a drop-down of its children. PasteSpecialToolStripMenuItems walks
 * the same list but keeps only the children of paste-special commands, plus separators. Both run
 * the result through ToolStripService.SanitizeSeparators before returning it.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Teltetia.Gui.Commands;
using Teltetia.Gui.Menu;
using Teltetia.Gui.Services;
using Teltetia.Gui.Views;
using Teltetia.Resource;

namespace Teltetia.Gui.Models.Adapters
{
    public abstract class TreeListNodeAdapter : Adapter
    {
        /// <summary>
        /// Backing field for CommandList; it is protected, so subclasses can set it without going
        /// through the virtual setter.
        /// </summary>
        protected EntityCommandList commandList;

        public virtual bool Expanded { get; set; }

        public virtual EntityCommandList CommandList
        {
            get { return commandList; }
            set { commandList = value; }
        }

        /// <summary>
        /// Each read builds a new ContextMenuStrip. If CommandList is null, the strip holds no
        /// items.
        /// </summary>
        public virtual ContextMenuStrip ContextMenuStrip
        {
            get
            {
                ContextMenuStrip contextMenuStrip = new ContextMenuStrip();
                contextMenuStrip.Font = BaseWindowView.TeltetiaDialogFont;

                if (CommandList != null)
                {
                    // This becomes true only for a FolderEntityAdapter whose World has more than
                    // one LSI and whose FolderType is None or Controllers. Example: with 2 LSIs
                    // and FolderType.Controllers it is true, but with 1 LSI it stays false.
                    bool addControllerCommandsEnabled = false;

                    FolderEntityAdapter folderEntityAdapter = this as FolderEntityAdapter;

                    if (folderEntityAdapter != null)
                    {
                        if (folderEntityAdapter.World.LSIs.Count > 1)
                        {
                            if ((folderEntityAdapter.FolderType == FolderType.None) || (folderEntityAdapter.FolderType == FolderType.Controllers))
                            {
                                addControllerCommandsEnabled = true;
                            }
                        }
                    }
                    // A null entry in ContextMenuCommands stands for a separator, not a missing
                    // command.
                    foreach (BaseCommand command in CommandList.ContextMenuCommands)
                    {
                        if (command == null)
                        {
                            contextMenuStrip.Items.Add(new ToolStripSeparator());
                        }
                        else if (!addControllerCommandsEnabled || ((command.Name != Resources.IdAddEWS10) && (command.Name != Resources.IdAddEWS4) && (command.Name != Resources.IdAddLSI) && command.Name != Resources.IdAddLSI16e))
                        {
                            PasteSpecialCommand pasteSpecialCommand = command as PasteSpecialCommand;
                            // A paste-special command with children is shown as one header item
                            // holding its children. Any other command, including a paste-special
                            // command without children, becomes a single flat item.
                            if (pasteSpecialCommand != null && pasteSpecialCommand.HasChildren)
                            {
                                // Add a header menu item, and then add a drop down item inside it 
                                var headerMenuItem = ToolStripService.BuildToolStripItem(command, null);
                                foreach (PasteSpecialCommand command2 in pasteSpecialCommand.ChildCommands)
                                {
                                    var commandMenuItem = ToolStripService.BuildToolStripItem(command2, null);
                                    headerMenuItem.DropDownItems.Add(commandMenuItem);
                                }
                                contextMenuStrip.Items.Add(headerMenuItem);
                            }
                            else
                            {
                                var menuItem = ToolStripService.BuildToolStripItem(command, null);
                                contextMenuStrip.Items.Add(menuItem);
                            }
                        }
                    }
                }
                // This runs once on the finished strip, after the null entries and the skipped
                // commands have both shaped the item list.
                ToolStripService.SanitizeSeparators(contextMenuStrip);
                return contextMenuStrip;
            }
        }

        /// <summary>
        /// Gives a flat list in which each paste-special child is a top-level item and no header is
        /// built. The controller-command filter is not applied here.
        /// </summary>
        public virtual List<ToolStripItem> PasteSpecialToolStripMenuItems
        {
            get
            {
                var items = new List<ToolStripItem>();
                if (CommandList != null)
                {
                    foreach (BaseCommand command in CommandList.ContextMenuCommands)
                    {
                        if (command == null)
                        {
                            items.Add(new ToolStripSeparator());
                        }
                        else
                        {
                            PasteSpecialCommand pasteSpecialCommand = command as PasteSpecialCommand;
                            if (pasteSpecialCommand != null)
                            {
                                // A paste-special command without children adds nothing, and
                                // neither does any command that is not paste-special.
                                if (pasteSpecialCommand.HasChildren)
                                {
                                    foreach (PasteSpecialCommand command2 in pasteSpecialCommand.ChildCommands)
                                    {
                                        var menuItem = ToolStripService.BuildToolStripItem(command2, null);
                                        items.Add(menuItem);
                                    }
                                }
                            }

                        }

                    }
                }
                ToolStripService.SanitizeSeparators(items);
                return items;
            }
        }
    }
}
