/*
 * Wires the main window's menu items to commands and restores the window's saved placement from
 * the project settings. AttachMenuCommands binds each item through ToolStripService.AssignCommand,
 * mostly to shared instances from CommandCacheService. It removes a fixed set of items from the
 * developer menu. It ends by calling RefreshRecentMenuCommands, which rebuilds the recent-projects
 * submenu from the application settings and can also be called on its own later.
 * SetWindowPositionAndSize is separate: it reads MainWindowSettings and either applies the saved
 * normal bounds when they overlap the screen area, or fits the window to the saved display before
 * re-applying a maximized or minimized state.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraWizard;
using Teltetia.AudioFiles;
using Teltetia.BusinessLayer;
using Teltetia.BusinessLayer.Clipboard;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Framework;
using Teltetia.Gui.Commands;
using Teltetia.Gui.Menu;
using Teltetia.Gui.Services;
using Teltetia.Resource;
using Teltetia.TTS.NurseCall;
using Teltetia.TTS.VoicePackage;
using Teltetia.Win32Controls;
using System.Drawing;

namespace Teltetia.Gui.Main
{
    public partial class MainWindowView : BaseWindowView
    {
        /*************************************************************************/
        #region Menu/Toolstrip Event Handlers

        /// <summary>
        /// Assigns the commands to the menu items, removes the developer-only items
        /// and rebuilds the recent projects menu.
        /// </summary>
        private void AttachMenuCommands()
        {
            //--------------------------------------------------
            // FILE MENU Commands 
            //--------------------------------------------------
            ToolStripService.AssignCommand(mFileNewProjectToolStripMenuItemEx, CommandCacheService.ProjectCreate);
            // Each AssignCommand call pairs one menu item with one command object, so whatever the
            // command does when invoked is what the item does; swapping the second argument
            // changes the item's behaviour without touching the designer.
            ToolStripService.AssignCommand(mFileOpenProjectToolStripMenuItemEx, CommandCacheService.ProjectOpen);
            ToolStripService.AssignCommand(mFileSaveProjectToolStripMenuItemEx, CommandCacheService.ProjectSave);
            ToolStripService.AssignCommand(mFileSaveProjectAsToolStripMenuItemEx, CommandCacheService.ProjectSaveAs);
            ToolStripService.AssignCommand(closeProjectMenuItemEx, CommandCacheService.ProjectClose);
            ToolStripService.AssignCommand(mFileImportProjectToolStripMenuItemEx, CommandCacheService.ProjectImportBundle);
            ToolStripService.AssignCommand(mFileExportProjectToolStripMenuItemEx, CommandCacheService.ProjectExportBundle);
            ToolStripService.AssignCommand(mFileExportProjectAudioToolStripMenuItemEx, CommandCacheService.ProjectExportAudioBundle);
            ToolStripService.AssignCommand(mFileValidateBundleToolStripMenuItemEx, CommandCacheService.ProjectValidateBundle);
            ToolStripService.AssignCommand(mFileExitToolStripMenuItemEx, CommandCacheService.ApplicationExit);

            ToolStripService.AssignCommand(mEditCutToolStripMenuItemEx, CommandCacheService.Cut);
            ToolStripService.AssignCommand(mEditCopyToolStripMenuItemEx, CommandCacheService.Copy);
            ToolStripService.AssignCommand(mEditPasteToolStripMenuItemEx, CommandCacheService.Paste);
            // Paste special is the only Edit item given a freshly constructed command rather than
            // a cached one; default(PasteContexts) passes the enum's zero value, so no particular
            // paste context is preselected by this item.
            ToolStripService.AssignCommand(pasteSpecialToolStripMenuItem, new PasteSpecialCommand(Resources.IdPasteSpecial, default(PasteContexts)));

            //--------------------------------------------------
            // PROJECT MENU Commands 
            //--------------------------------------------------
            ToolStripService.AssignCommand(mProjectAudioFileManagerToolStripMenuItemEx, CommandCacheService.ShowAudioFileManager);
            // Validate and compile share the cached project commands, so any other control bound
            // to the same cache entries reflects the same command instance.
            ToolStripService.AssignCommand(mProjectValidateConfigToolStripMenuItemEx, CommandCacheService.ProjectValidateConfiguration);
            ToolStripService.AssignCommand(mProjectCompileConfigToolStripMenuItemEx, CommandCacheService.ProjectCompileConfiguration);
            ToolStripService.AssignCommand(mProjectAddWorldToolStripMenuItemEx, CommandCacheService.AddWorld);
            ToolStripService.AssignCommand(mAddMS1MenuItem, CommandCacheService.AddMS1);
            ToolStripService.AssignCommand(mAddMS1eMenuItem, CommandCacheService.AddMS1e);
            ToolStripService.AssignCommand(mAddTTS1MenuItem, CommandCacheService.AddTTS1);
            ToolStripService.AssignCommand(mAddTTS1eMenuItem, CommandCacheService.AddTTS1e);
            ToolStripService.AssignCommand(mAddTTS2MenuItem, CommandCacheService.AddTTS2);
            // In this group the command argument, not the menu item's field name, decides which
            // device type gets added or deleted, so read the right-hand side when tracing what an
            // item does.
            ToolStripService.AssignCommand(mProjectAddPD6ToolStripMenuItemEx, CommandCacheService.AddDS4);
            ToolStripService.AssignCommand(mProjectAddPD12ToolStripMenuItemEx, CommandCacheService.AddDS10);
            ToolStripService.AssignCommand(mProjectAddPW6ToolStripMenuItemEx, CommandCacheService.AddWS4);
            ToolStripService.AssignCommand(mProjectAddPW12ToolStripMenuItemEx, CommandCacheService.AddWS10);
            ToolStripService.AssignCommand(mProjectAddWI6ToolStripMenuItemEx, CommandCacheService.AddVI6);
            ToolStripService.AssignCommand(mProjectAddEWS10ToolStripMenuItemEx, CommandCacheService.AddEWS10);
            ToolStripService.AssignCommand(mProjectDeleteWorldToolStripMenuItemEx, CommandCacheService.DeleteWorld);
            ToolStripService.AssignCommand(mProjectAddNapToolStripMenuItemEx, CommandCacheService.AddVA8600);
            ToolStripService.AssignCommand(mProjectAddVA8150CVToolStripMenuItemEx, CommandCacheService.AddVA8150CV);
            ToolStripService.AssignCommand(mProjectAddVA4300CVToolStripMenuItemEx, CommandCacheService.AddVA4300CV);
            ToolStripService.AssignCommand(addVA4030MenuItem, CommandCacheService.AddVA4030);
            ToolStripService.AssignCommand(addVA4030eMenuItem, CommandCacheService.AddVA4030e);
            ToolStripService.AssignCommand(addVA2060MenuItem, CommandCacheService.AddVA2060);
            ToolStripService.AssignCommand(addVA2060eMenuItem, CommandCacheService.AddVA2060e);
            ToolStripService.AssignCommand(mProjectAddWO4ToolStripMenuItemEx, CommandCacheService.AddVO4);
            ToolStripService.AssignCommand(addVO4eToolStripMenuItem, CommandCacheService.AddVO4e);
            ToolStripService.AssignCommand(mProjectAddWD16ToolStripMenuItemEx, CommandCacheService.AddLSI);
            ToolStripService.AssignCommand(mProjectAddLSI16eToolStripMenuItemEx, CommandCacheService.AddLSI16e);
            ToolStripService.AssignCommand(mProjectAddANCMenuItemEx, CommandCacheService.AddANC);
            ToolStripService.AssignCommand(mProjectAddGPIO1ToolStripMenuItemEx, CommandCacheService.AddGPIO1);
            ToolStripService.AssignCommand(mProjectAddVI8ToolStripMenuItemEx, CommandCacheService.AddVI8);
            ToolStripService.AssignCommand(mProjectAddVoIP1ToolStripMenuItemEx, CommandCacheService.AddVoIP1);
            ToolStripService.AssignCommand(mProjectAddPOTS1ToolStripMenuItemEx, CommandCacheService.AddPOTS1);
            ToolStripService.AssignCommand(mProjectAddWS1ToolStripMenuItemEx, CommandCacheService.AddWR1);
            ToolStripService.AssignCommand(mProjectAddEWS4ToolStripMenuItemEx, CommandCacheService.AddEWS4);
            // Delete commands follow the same pattern as the add commands above, one cached
            // command per item.
            ToolStripService.AssignCommand(mDeleteMB1MenuItem, CommandCacheService.DeleteMS1);
            ToolStripService.AssignCommand(mDeleteTTS1MenuItem, CommandCacheService.DeleteTTS1);
            ToolStripService.AssignCommand(mProjectDeletePD6ToolStripMenuItemEx, CommandCacheService.DeleteDS4);
            ToolStripService.AssignCommand(mProjectDeletePD12ToolStripMenuItemEx, CommandCacheService.DeleteDS10);
            ToolStripService.AssignCommand(mProjectDeletePW6ToolStripMenuItemEx, CommandCacheService.DeleteWS4);
            ToolStripService.AssignCommand(mProjectDeletePW12ToolStripMenuItemEx, CommandCacheService.DeleteWS10);
            ToolStripService.AssignCommand(mProjectDeleteWI6ToolStripMenuItemEx, CommandCacheService.DeleteVI6);
            ToolStripService.AssignCommand(mProjectDeleteEWS4ToolStripMenuItemEx, CommandCacheService.DeleteEWS4);
            ToolStripService.AssignCommand(mProjectDeleteEWS10ToolStripMenuItemEx, CommandCacheService.DeleteEWS10);
            ToolStripService.AssignCommand(mProjectDeleteNapToolStripMenuItemEx, CommandCacheService.DeleteVA8600);
            ToolStripService.AssignCommand(mProjectDeleteVA8150CVToolStripMenuItemEx, CommandCacheService.DeleteVA8150CV);
            ToolStripService.AssignCommand(mProjectDeleteVA4300CVToolStripMenuItemEx, CommandCacheService.DeleteVA4300CV);
            ToolStripService.AssignCommand(mProjectDeleteVA2060ToolStripMenuItemEx, CommandCacheService.DeleteVA2060);
            ToolStripService.AssignCommand(mProjectDeleteVA4030ToolStripMenuItemEx, CommandCacheService.DeleteVA4030);
            ToolStripService.AssignCommand(mProjectDeleteWO4ToolStripMenuItemEx, CommandCacheService.DeleteVO4);
            ToolStripService.AssignCommand(deleteVO4eToolStripMenuItem, CommandCacheService.DeleteVO4e);
            ToolStripService.AssignCommand(mProjectDeleteLSI16ToolStripMenuItemEx, CommandCacheService.DeleteLSI16);
            ToolStripService.AssignCommand(mProjectDeleteWS1ToolStripMenuItemEx, CommandCacheService.DeleteWR1);
            ToolStripService.AssignCommand(mProjectDeleteANCMenuItemEx, CommandCacheService.DeleteANC);
            ToolStripService.AssignCommand(mProjectDeleteGPIO1MenuItemEx, CommandCacheService.DeleteGPIO1);
            ToolStripService.AssignCommand(mProjectDeleteVI8ToolStripMenuItemEx, CommandCacheService.DeleteVI8);
            ToolStripService.AssignCommand(mProjectDeleteVoIP1ToolStripMenuItemEx, CommandCacheService.DeleteVoIP1);
            ToolStripService.AssignCommand(mProjectDeletePOTS1ToolStripMenuItemEx, CommandCacheService.DeletePOTS1);

            //--------------------------------------------------
            // NETWORK MENU Commands 
            //--------------------------------------------------
            ToolStripService.AssignCommand(mNetworkOnlineToolStripMenuItemEx, CommandCacheService.NetworkOnline);
            ToolStripService.AssignCommand(mNetworkOfflineToolStripMenuItemEx, CommandCacheService.NetworkOffline);
            ToolStripService.AssignCommand(mNetworkLogViewerToolStripMenuItemEx, CommandCacheService.ShowLogViewer);
            ToolStripService.AssignCommand(mNetworkConfigUpgradeToolStripMenuItemEx, CommandCacheService.AquireConfig);
            ToolStripService.AssignCommand(mNetworkConfigAquireToolStripMenuItemEx, CommandCacheService.UpdateConfig);
            ToolStripService.AssignCommand(mNetworkAcknowledgeAlarmsToolStripMenuItemEx, CommandCacheService.AcknowledgeAlarms);
            ToolStripService.AssignCommand(mNetworkRediscoverDevicesToolstripMenuItemEx, CommandCacheService.RediscoverAllDevices);
            ToolStripService.AssignCommand(mNetworkShowDiscoveredDevicesWindowToolStripMenuItemEx, CommandCacheService.ShowDiscoveredDevices);
            ToolStripService.AssignCommand(mNetworkShowDuplicateDevicesWindowToolStripMenuItemEx, CommandCacheService.ShowDuplicateDevices);

            //--------------------------------------------------
            // DEVELOPER MENU Commands 
            //--------------------------------------------------

            ToolStripService.AssignCommand(mDeveloperNetworkLoggerToolStripMenuItemEx, new DeveloperNetworkLogger());
            // The two developer logger items get new command instances created here rather than
            // cached ones, so every call to this method builds fresh objects for them.
            ToolStripService.AssignCommand(mDeveloperCompilerLoggerToolStripMenuItemEx, new DeveloperCompilationLogger());
            // The following items are detached from the developer drop-down, so they are not shown
            // in that menu; only the items left in the collection stay visible there.
            this.mDeveloperToolStripMenuItem.DropDownItems.Remove(this.showTeltetiaProjectWizardToolStripMenuItem);
            this.mDeveloperToolStripMenuItem.DropDownItems.Remove(pagingActivityToolStripMenuItemEx);
            this.mDeveloperToolStripMenuItem.DropDownItems.Remove(mDeveloperInterWorldDisplayStateToolStripMenuItemEx);
            this.mDeveloperToolStripMenuItem.DropDownItems.Remove(mDeveloperExtractScheduleXMLFilesToDiskToolStripMenuItemEx);
            this.mDeveloperToolStripMenuItem.DropDownItems.Remove(mDeveloperDisplayConfigBlockToolStripMenuItemEx);
            this.mDeveloperToolStripMenuItem.DropDownItems.Remove(mDeveloperClearGUIConfigCacheToolStripMenuItemEx);
            this.mDeveloperToolStripMenuItem.DropDownItems.Remove(mDeveloperTestMB1LogParsingToolStripMenuItemEx);
            this.mDeveloperToolStripMenuItem.DropDownItems.Remove(mDeveloperEraseLocalWorldConfigToolStripMenuItemEx);
            this.mDeveloperToolStripMenuItem.DropDownItems.Remove(mDeveloperGarbageCollectionToolStripMenuItemEx);
            this.mDeveloperToolStripMenuItem.DropDownItems.Remove(mDeveloperShowADialogToolStripMenuItemEx);
            this.mDeveloperToolStripMenuItem.DropDownItems.Remove(mDeveloperGenerateETAPUSerListToXmlToolStripMenuItemEx);
            this.mDeveloperToolStripMenuItem.DropDownItems.Remove(mDeveloperGenerateTtsSequenceToXml);
            this.mDeveloperToolStripMenuItem.DropDownItems.Remove(mDeveloperSetWorldTime);
	        this.mDeveloperToolStripMenuItem.DropDownItems.Remove(mDeveloperAssignZonesToPageCode);
            this.mDeveloperToolStripMenuItem.DropDownItems.Remove(mDeveloperCreateWorld);

            //--------------------------------------------------
            // REPORTS MENU Commands 
            //--------------------------------------------------
            ToolStripService.AssignCommand(mReportByDeviceIdToolStripMenuItemEx, CommandCacheService.WorldDeviceReport);
            ToolStripService.AssignCommand(mReportUniverseListingToolStripMenuItemEx, CommandCacheService.ZoneOutputChannelReport);
            ToolStripService.AssignCommand(itmZoneByPageCode, CommandCacheService.PageCodeZoneReport);
            ToolStripService.AssignCommand(emergencyPageCodeZonesMenuItem, CommandCacheService.EmergencyPageCodeZoneReport);
            ToolStripService.AssignCommand(worldPagingPriorityReportMenuItem, CommandCacheService.PagingPriorityReport);
            ToolStripService.AssignCommand(nonTeltetiaDevicesToolStripMenuItem, CommandCacheService.NonTeltetiaDevicesReport);
            ToolStripService.AssignCommand(emergencyZoneReportToolStripMenuItem, CommandCacheService.EmergencyZonesCommand);
            ToolStripService.AssignCommand(emergencySystemReportToolStripMenuItem, CommandCacheService.EmergencySystemsCommand);

            //--------------------------------------------------
            // TOOLS MENU Commands
            //--------------------------------------------------
            ToolStripService.AssignCommand(mToolsOptionsToolStripMenuItemEx, CommandCacheService.ShowProjectOptions);
            ToolStripService.AssignCommand(mToolsManageUsersToolStripMenuItemEx, CommandCacheService.ManageUsers);
            ToolStripService.AssignCommand(mToolsManageRolesToolStripMenuItemEx, CommandCacheService.ManageRoles);
            ToolStripService.AssignCommand(ttsVoiceManagerToolStripMenuItemEx, CommandCacheService.TTSVoiceManager);
            ToolStripService.AssignCommand(mToolsUpgradeFirmwareToolStripMenuItemEx, CommandCacheService.UpgradeFirmware);
            ToolStripService.AssignCommand(mToolsSetWorldTimeToolStripMenuItemEx, CommandCacheService.SetWorldTime);

            //--------------------------------------------------
            // VIEW MENU Commands
            //--------------------------------------------------
            ToolStripService.AssignCommand(mProjectShowControlHandlesToolStripMenuItemEx, CommandCacheService.ShowControlHandles);
            ToolStripService.AssignCommand(autoRepeatMessagesToolStripMenuItemEx, CommandCacheService.ShowAutoRepeatMessages);
            ToolStripService.AssignCommand(mProjectShowNonTeltetiaDevicesToolStripMenuItemEx, CommandCacheService.ShowNonTeltetiaDevices);

            //--------------------------------------------------
            // HELP MENU Commands
            //--------------------------------------------------
            ToolStripService.AssignCommand(mHelpContentsToolStripMenuItemEx, CommandCacheService.HelpContents);
            ToolStripService.AssignCommand(mHelpAboutToolStripMenuItemEx, CommandCacheService.HelpAbout); 
	        
            // Refresh our state...
            RefreshRecentMenuCommands();
        }

		/// <summary>
		/// Rebuilds the recent-projects submenu from SettingsService. The list can change while the
		/// window is open, so this is public and runs at the end of AttachMenuCommands; clearing
		/// first makes repeated calls replace the items rather than append duplicates.
		/// </summary>
		public void RefreshRecentMenuCommands()
		{
			// Clear the recent menu item...
			mFileRecentProjectsToolStripMenuItemEx.DropDownItems.Clear();

			// Counts the items added so far; it limits the list length and supplies the one-based
			// number shown in each item's text.
			int controls = 0;

			// The array is sized to every stored recent path, not to MaxRecentProjects, so every
			// entry is turned into a FileInfo even if it will not be shown.
			FileInfo [] recent = new FileInfo[SettingsService.ApplicationSettings.Environment.RecentProjects.Count];
			for (int i = 0; i < recent.Length; i++)
			{
				// FileInfo only parses the path and does not require the file to exist, so missing
				// projects still get menu items; a path the constructor rejects, such as an empty
				// string, throws here and stops the rebuild.
				recent[i] = new FileInfo(SettingsService.ApplicationSettings.Environment.RecentProjects[i]);
			}

			foreach (FileInfo file in recent)
			{
				// The limit is checked before adding, so at most MaxRecentProjects items appear;
				// with a limit of 0 or less the loop breaks immediately and the submenu stays
				// empty.
				if (controls >= SettingsService.ApplicationSettings.Environment.MaxRecentProjects)
				{
					break;
				}
				// Each entry gets its own menu item and its own command holding that project's
				// full path, so clicking opens exactly the listed file.
				ToolStripMenuItemEx menuItem = new ToolStripMenuItemEx();
				ProjectOpenRecentProjectCommand rpoCmd = new ProjectOpenRecentProjectCommand (file.FullName);
				
			    ToolStripService.AssignCommand(menuItem, rpoCmd);

				// With controls at 0 and a path of C:\Data\a.prj the text becomes "1.
				// C:\Data\a.prj"; the next item is numbered 2.
				menuItem.Text = string.Format("{0}. {1}", controls + 1, file.FullName);
				mFileRecentProjectsToolStripMenuItemEx.DropDownItems.Add(menuItem);

				// Incremented only after an item is added, keeping the numbering and the limit
				// check in step.
				controls++;
			}
		}

	    /// <summary>
		/// Sets the size and position of the window
		/// </summary>
		public void SetWindowPositionAndSize()
		{
			// A negative stored WindowState skips all placement, leaving the window at whatever
			// bounds and state it already has.
			if (Project.MainWindowSettings.WindowState >= 0)
			{
				// Determine the square shaped area that encompasses all the screens (doesn't deal with differently sized screen heights or x/y offsetting)
				Rectangle allScreenBounds = new Rectangle(0, 0, 0, 0);
				// Builds a rectangle anchored at (0,0) whose width and height are the largest
				// right and bottom edges of any screen's working area; for example, a 1920x1040
				// area at (0,0) and a 1280x984 area at (1920,0) give a 3200x1040 rectangle.
				foreach (Screen screen in Screen.AllScreens)
				{
					// Right edge of this screen's working area; for the second screen in the
					// example, 1920 + 1280 = 3200.
					int x = screen.WorkingArea.X + screen.WorkingArea.Width;
					// Bottom edge of this working area, compared with the running maximum below.
					int y = screen.WorkingArea.Y + screen.WorkingArea.Height;
					if (x > allScreenBounds.Width)
					{
						allScreenBounds.Width = x;
					}
					if (y > allScreenBounds.Height)
					{
						allScreenBounds.Height = y;
					}
				}

				// Saved location and size are read as stored; nothing here checks them against the
				// screens until the normal-state test below.
				Point location = new Point(Project.MainWindowSettings.LocationX, Project.MainWindowSettings.LocationY);
				Size screenSize = new Size(Project.MainWindowSettings.Width, Project.MainWindowSettings.Height);
				// The stored integer is cast straight to FormWindowState, whose members Normal,
				// Minimized and Maximized are 0, 1 and 2.
				FormWindowState previousWindowState = (FormWindowState)Project.MainWindowSettings.WindowState;

				// Combines the saved location and size into the bounds that would be applied in
				// the normal state.
				Rectangle newWindowBounds = new Rectangle(location.X, location.Y, screenSize.Width, screenSize.Height);
				// Only a normal state uses the saved bounds directly; minimized and maximized both
				// take the else branch and are sized from a screen's working area.
				if (previousWindowState == FormWindowState.Normal)
				{
					// The saved bounds are applied only if they have a positive width and height
					// and overlap the screen rectangle; for example, (100,50,800,600) is applied,
					// while a window at x = 4000 against a 3200-wide area is ignored and the
					// current bounds are kept.
					if (!(newWindowBounds.Width <= 0 || newWindowBounds.Height <= 0) && (newWindowBounds.IntersectsWith(allScreenBounds) || allScreenBounds.Contains(newWindowBounds)))
					{
						// The new window bounds are valid and are within the set of all screens' maximized areas.  Apply the new bounds.
						this.Bounds = newWindowBounds;
					}
				}
				else
				{
					// If windows attempts to maximize for the wrong monitor then this is where we will force it to maximize for the correct monitor.

					// We have to do this because when using Maximized WindowState, windows is not smart enough to maximize the form to the specific screen that it was sized for.  
					// It always maximizes the form to the current screen.  So we need to this to set the current screen's WorkingArea as the form bounds.
					// Then we set the window state to maximized.

					// First reset the window state to normal so that when we set the bounds they will work.
					WindowState = FormWindowState.Normal;

					// Now set the current screens WorkingArea as the form bounds.
					foreach(Screen screen in Screen.AllScreens)
					{
						// Matches the saved display by its device name; if no current screen has
						// that name, the bounds are left as they are and the state set afterwards
						// acts on the window's current screen.
						if (screen.DeviceName == Project.MainWindowSettings.DisplayName)
						{
							// Takes that screen's working area, so the later maximize happens on
							// this display; break stops at the first screen with a matching name.
							this.Bounds = screen.WorkingArea;
							break;
						}
					}

				}
				// Finally set the window state to the desired window state.
				WindowState = previousWindowState;
			}
		}

        #endregion
    }
}
