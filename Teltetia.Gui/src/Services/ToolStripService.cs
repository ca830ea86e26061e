namespace Teltetia.Gui.Services
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;

    using Teltetia.Gui.Base;
    using Teltetia.Gui.Commands;
    using Teltetia.Gui.Menu;

    /// <summary>
    /// Builds menu and toolbar items bound to commands and removes unneeded separators from item
    /// lists.
    /// </summary>
    public static class ToolStripService
    {
        /// <summary>
        /// Ensures there are no leading, trailing or multiples of the same seperator.
        /// </summary>
        /// <param name="toolStripItems">the tool strip items to sanitize</param>
        public static void SanitizeSeparators(List<ToolStripItem> toolStripItems)
        {
            // A null list throws here and is silently ignored by the empty catch.
            try
            {
                // Remove Leading Separators
                while ((toolStripItems.Count > 0) && (toolStripItems[0] is ToolStripSeparator))
                {
                    toolStripItems.RemoveAt(0);
                }

                // Remove Trailing Separators
                while ((toolStripItems.Count > 0) && (toolStripItems[toolStripItems.Count - 1] is ToolStripSeparator))
                {
                    toolStripItems.RemoveAt(toolStripItems.Count - 1);
                }

                // Remove Multiple Separators
                for (int i = 0; i < toolStripItems.Count; )
                {
                    if (toolStripItems[i] is ToolStripSeparator)
                    {
                        if (i + 1 < toolStripItems.Count && toolStripItems[i + 1] is ToolStripSeparator)
                        {
                            toolStripItems.RemoveAt(i + 1);
                        }
                        else
                        {
                            i++;
                        }
                    }
                    else
                    {
                        i++;
                    }
                }
            }
            catch
            {
                // Don't Care - Very unlikely possibility of this occuring
                // but at this point in the application life there is only value in capturing the exception
            }
        }

        /// <summary>
        /// Ensures there are no leading, trailing or multiples of the same seperator.
        /// </summary>
        /// <param name="strip">the context menu strip to sanitize</param>
        public static void SanitizeSeparators(ContextMenuStrip strip)
        {
            // Items whose command is hidden are left out before trimming, so separators next to
            // hidden items are also cleaned up.
            try
            {
                // Copy Tool Strip Items
                List<ToolStripItem> toolStripItemList = new List<ToolStripItem>();

                foreach (ToolStripItem item in strip.Items)
                {
                    ToolStripMenuItemEx menu = item as ToolStripMenuItemEx;
                    if (menu != null)
                    {
                        BaseCommand command = menu.Command as BaseCommand;
                        if (command != null)
                        {
                            // Only ToolStripMenuItemEx items with a BaseCommand can be hidden; all
                            // other items are always kept.
                            if (!command.Visible)
                            {
                                continue;
                            }
                        }
                    }

                    toolStripItemList.Add(item);
                }

                // Remove Leading Separators
                while ((toolStripItemList.Count > 0) && (toolStripItemList[0] is ToolStripSeparator))
                {
                    toolStripItemList.RemoveAt(0);
                }

                // Remove Trailing Separators
                while ((toolStripItemList.Count > 0) && (toolStripItemList[toolStripItemList.Count - 1] is ToolStripSeparator))
                {
                    toolStripItemList.RemoveAt(toolStripItemList.Count - 1);
                }

                // Remove Multiple Separators
                bool previousItemIsASpearator = false;

                for (int i = 0; i < toolStripItemList.Count; i++)
                {
                    if (toolStripItemList[i] is ToolStripSeparator)
                    {
                        if (previousItemIsASpearator)
                        {
                            toolStripItemList.RemoveAt(i);
                            // Stepping back after RemoveAt checks the item that moved into slot i,
                            // so consecutive separators are all removed.
                            i--;
                        }

                        previousItemIsASpearator = true;
                    }
                    else
                    {
                        previousItemIsASpearator = false;
                    }
                }

                // Store back in the original tool strip
                strip.Items.Clear();
                // Items left out of the list, such as hidden commands, are removed from the strip
                // entirely, not just hidden.
                strip.Items.AddRange(toolStripItemList.ToArray());
            }
            catch
            {
                // Don't Care - Very unlikely possibility of this occuring
                // but at this point in the application life there is only value in capturing the exception
            }
        }

        /// <summary>
        /// Creates a toolstrip Item using the command associated with the control with the onclick method assigned to the handler method provided
        /// </summary>
        /// <param name="cmd">command given to Item as visible, name images shortcut keys</param>
        /// <returns>the tool strip menu item</returns>
        public static ToolStripMenuItemEx BuildToolStripItem(BaseCommand cmd)
        {
            ToolStripMenuItemEx item = new ToolStripMenuItemEx();
            item.Visible = cmd.Visible;
            item.Text = cmd.Name;
            // The cast throws InvalidCastException if the command's image is not an Image.
            item.Image = (Image)cmd.Image;
            item.ShortcutKeys = cmd.ShortcutKeys;

            // MakeTransparent changes the command's own bitmap, so every item sharing that image
            // sees the change.
            if (item.Image != null)
            {
                (item.Image as Bitmap).MakeTransparent(Color.Magenta);
            }

            // The command is attached last; OnItemClick reads it from the item through
            // ICommandHolder.
            item.Command = cmd;

            return item;
        }
        
        /// <summary>
        /// Creates a toolstrip Item using the command associated with the control with the onclick method assigned to the handler method provided
        /// </summary>
        /// <param name="cmd">command given to Item as visible, name images shortcut keys</param>
        /// <param name="handler">the eventhandler for the menu item</param>
        /// <returns>the tool strip menu item</returns>
        public static ToolStripMenuItemEx BuildToolStripItem(BaseCommand cmd, EventHandler handler)
        {
            ToolStripMenuItemEx item = BuildToolStripItem(cmd);

            // With no handler, clicks fall back to OnItemClick, which runs the attached command.
            if (handler != null)
            {
                item.Click += handler;
            }
            else
            {
                item.Click += new EventHandler(OnItemClick);
            }

            return item;
        }

        /// <summary>
        /// Removes the click event handler.
        /// </summary>
        /// <param name="item">The item to remove it from.</param>
        public static void RemoveClickEventHandler(ToolStripDropDownItem item)
        {
            if (item != null)
            {
                // A new delegate to the same static method matches the subscribed one, so -=
                // removes the default handler; a custom handler passed at build time stays
                // attached.
                item.Click -= new EventHandler(OnItemClick);
            }
        }

        /// <summary>
        /// Removes the click event handler.
        /// </summary>
        /// <param name="item">The item to remove it from.</param>
        public static void RemoveClickEventHandler(ToolStripMenuItemEx item)
        {
            if (item != null)
            {
                item.Click -= new EventHandler(OnItemClick);
            }
        }


        /// <summary>
        /// Creates a toolstrip Item using the command associated with the control onclick using the default handler passed in on the item type reuired
        /// </summary>
        /// <param name="menu">the menu to attach the item to</param>
        /// <param name="command">command given to Item as image and image and shortcut keys</param>
        /// <param name="defaultHandler">the defaulthandler sets the handler to the command for generic commands</param>
        /// <param name="text">text to display on the item</param>
        public static void AddMenuItem(ToolStripMenuItem menu, ICommand command, EventHandler defaultHandler, string text)
        {
            // Items for features the current user lacks permission for are never added, rather
            // than added and disabled.
            if (SecurityService.CurrentUserHasPermissionForFeature(command.GetType()))
            {
                ToolStripMenuItemEx item = new ToolStripMenuItemEx();
                item.Text = text;
                item.Command = command;
                if (command is BaseCommand)
                {
                    item.ShortcutKeys = (command as BaseCommand).ShortcutKeys;
                }

                // A null defaultHandler adds no handler, so the item does nothing on click.
                item.Click += defaultHandler;
                menu.DropDownItems.Add(item);
            }
        }

        /// <summary>
        /// Creates a toolstrip Item using the command associated with the control onclick using the default handler passed in and adds it to the toolstrip
        /// </summary>
        /// <param name="toolStrip">toolstrip to attach it to</param>
        /// <param name="command">command given to Item as image and image and shortcut keys</param>
        /// <param name="handler">the defaulthandler sets the handler to the command for generic commands</param>
        /// <param name="image">the image for the tool strip item</param>        
        /// <param name="text">text to display on the item</param>
        public static void AddToolbarItems(ToolStrip toolStrip, ICommand command, EventHandler handler, Image image, string text)
        {
            ToolStripButtonEx button = new ToolStripButtonEx();
            // Toolbar buttons use the shared transparent colour rather than changing the bitmap.
            button.ImageTransparentColor = ImageService.TransparentColour;

            if (handler != null)
            {
                button.Click += handler;
            }
            else
            {
                button.Click += new EventHandler(OnItemClick);
            }

            button.Text = text;
            button.Image = image;

            button.Command = command;
            toolStrip.Items.Add(button);
        }

        /// <summary>
        /// Assigns a command to a toolstrip button (sets text, image and the ShortcutKeys, and onclick as onitemclick
        /// </summary>
        /// <param name="button">button to assign command to</param>
        /// <param name="command">command to use for assignment</param>
        public static void AssignCommand(ToolStripButtonEx button, BaseCommand command)
        {
            // Each call adds another handler, so assigning a command twice runs it twice per
            // click.
            button.Click += new EventHandler(OnItemClick);
            button.Text = command.Name;
            button.Command = command;
            button.Image = (Image)command.Image;
            button.ImageTransparentColor = ImageService.TransparentColour;
        }

        /// <summary>
        /// Assigns a command to the menuitem.
        /// </summary>
        /// <param name="menuItem">The menu item.</param>
        /// <param name="command">The command.</param>
        public static void AssignCommand(ToolStripMenuItemEx menuItem, BaseCommand command)
        {
            menuItem.Click += new EventHandler(OnItemClick);
            menuItem.Text = command.Name;
            menuItem.Command = command;
            menuItem.Image = (Image)command.Image;
            menuItem.ImageTransparentColor = ImageService.TransparentColour;
            menuItem.ShortcutKeys = command.ShortcutKeys;
        }

        /// <summary>
        /// Assigns the command.
        /// </summary>
        /// <param name="menuItem">The menu item.</param>
        /// <param name="command">The command.</param>
        /// <param name="dropDownHandler">The drop down handler.</param>
        public static void AssignCommand(ToolStripMenuItemEx menuItem, BaseCommand command, IDropDownOpeningHandler dropDownHandler)
        {
            // With no dropDownHandler, clicks fall back to OnItemClick, which runs the attached
            // command.
            if (dropDownHandler != null)
            {
                menuItem.Click += new EventHandler(dropDownHandler.OnMenuItemClick);
            }
            else
            {
                menuItem.Click += new EventHandler(OnItemClick);
            }

            menuItem.Text = command.Name;
            menuItem.Command = command;
            menuItem.Image = (Image)command.Image;
            menuItem.ImageTransparentColor = ImageService.TransparentColour;
            if (dropDownHandler != null)
            {
                menuItem.DropDownOpeningHandler = dropDownHandler;
            }

            menuItem.ShortcutKeys = command.ShortcutKeys;
        }

        /// <summary>
        /// Called when [item click].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        public static void OnItemClick(object sender, EventArgs e)
        {
            // Senders that do not hold a command are ignored.
            if (sender is ICommandHolder)
            {
                (sender as ICommandHolder).Command.Execute();
            }
        }//end of method - OnItemClick(object sender,EventArgs e)
    }//end of class - ToolStripService
}
