/*
 * Lets the live-control notification panels appear on extra tab pages, not just on the base
 * class's own live control tab. A subclass registers pages with AddLivePage. AddEventHandlers then
 * calls CreateNotificationPanels, which gives each registered page its own copy of every panel
 * type the base class has created, and subscribes the copies' user-request events. Each Show
 * override hands off to the base when tabLiveControl is selected; otherwise it shows the panel on
 * the registered page that is selected. Each Hide override hides the base panel only when
 * tabLiveControl is selected, but hides the copies on every registered page. Pages registered
 * after AddEventHandlers has run get no panels from that call.
 */
using System.Collections.Generic;
using System.Windows.Forms;

using Teltetia.Core;
using Teltetia.Gui.Controls.LiveControl;
using Teltetia.Gui.Dialogs;
using Teltetia.Gui.Services;
using Teltetia.Network.Config;
using Teltetia.Resource;
using DevExpress.XtraTab;

namespace Teltetia.Gui.Controls.Hardware
{
    /// <summary>
    /// This is a live control enabled subclass of the Hardware Property View. To see what is defined as the hardware view, please
    /// refer to the <see cref="HardwarePropertyViewDialog"/> class definition.
    /// </summary>
    public class HardwarePropertyMultiLivePanelViewDialog : HardwarePropertyViewDialog
    {
        #region Private Data

        /// <summary>
        /// List of live tab pages.
        /// </summary>
        private List<LiveTabPage> liveTabPages = new List<LiveTabPage>();

        #endregion

        #region Construction

        public HardwarePropertyMultiLivePanelViewDialog()
        {
        }

        /// <summary>
        /// Passes the device straight to the base view and adds no state of its own.
        /// </summary>
        public HardwarePropertyMultiLivePanelViewDialog(HardwareDevice hardwareDevice)
            : base(hardwareDevice)
        {
        }

        #endregion

        #region Overridden Methods

        /// <summary>
        /// Creates the notification panels, adds them to the live control tab page and sets the
        /// resource strings.
        /// </summary>
        protected void CreateNotificationPanels()
        {
            // Each registered page gets new panel instances rather than sharing the base ones,
            // because a WinForms control can have only one parent container at a time.
            foreach (LiveTabPage liveTabPage in liveTabPages)
            {
                // The copy is made only when the base class has its own panel of that type, so a
                // page panel field stays null otherwise. Every later use of a page panel checks
                // for null.
                if (liveControlSynchronisationPanel != null)
                {
                    liveTabPage.liveControlSynchronisationPanel = new TransmitLiveControlPanel();
                    // The panel starts hidden; only the Show overrides set Visible to true.
                    liveTabPage.liveControlSynchronisationPanel.Visible = false;
                    // Fill docking, together with BringToFront, makes the panel cover the page's
                    // normal controls while it is visible.
                    liveTabPage.liveControlSynchronisationPanel.Dock = DockStyle.Fill;
                    liveTabPage.liveControlSynchronisationPanel.Padding = new Padding(3, 3, 3, 3);
                    liveTabPage.tabPage.Controls.Add(liveTabPage.liveControlSynchronisationPanel);
                    liveTabPage.liveControlSynchronisationPanel.BringToFront();
                    // Localised text is applied after the panel has been added to the page.
                    ResourceService.SetResourceStrings(liveTabPage.liveControlSynchronisationPanel);
                }

                // Same pattern as the synchronisation panel: created hidden, fill-docked, brought
                // to front and localised, and only if the base has this panel type.
                if (deviceOrLocalLiveCtrlPanel != null)
                {
                    liveTabPage.deviceOrLocalLiveCtrlPanel = new DeviceOrLocalLiveControlPanel();
                    liveTabPage.deviceOrLocalLiveCtrlPanel.Visible = false;
                    liveTabPage.deviceOrLocalLiveCtrlPanel.Dock = DockStyle.Fill;
                    liveTabPage.deviceOrLocalLiveCtrlPanel.Padding = new Padding(3, 3, 3, 3);
                    liveTabPage.tabPage.Controls.Add(liveTabPage.deviceOrLocalLiveCtrlPanel);
                    liveTabPage.deviceOrLocalLiveCtrlPanel.BringToFront();
                    ResourceService.SetResourceStrings(liveTabPage.deviceOrLocalLiveCtrlPanel);
                }

                // Same pattern again, for the not-responding panel.
                if (deviceNotRespondingLiveCtrlPanel != null)
                {
                    liveTabPage.deviceNotRespondingLiveCtrlPanel = new DeviceNotRespondingLiveControlPanel();
                    liveTabPage.deviceNotRespondingLiveCtrlPanel.Visible = false;
                    liveTabPage.deviceNotRespondingLiveCtrlPanel.Dock = DockStyle.Fill;
                    liveTabPage.deviceNotRespondingLiveCtrlPanel.Padding = new Padding(3, 3, 3, 3);
                    liveTabPage.tabPage.Controls.Add(liveTabPage.deviceNotRespondingLiveCtrlPanel);
                    liveTabPage.deviceNotRespondingLiveCtrlPanel.BringToFront();
                    ResourceService.SetResourceStrings(liveTabPage.deviceNotRespondingLiveCtrlPanel);
                }

                // Same pattern again, for the unavailable panel. This single per-page panel serves
                // both the version-mismatch and the device-offline cases.
                if (liveControlUnavailableLiveCtrlPanel != null)
                {
                    liveTabPage.liveControlUnavailableLiveCtrlPanel = new LiveControlUnavailableControlPanel();
                    liveTabPage.liveControlUnavailableLiveCtrlPanel.Visible = false;
                    liveTabPage.liveControlUnavailableLiveCtrlPanel.Dock = DockStyle.Fill;
                    liveTabPage.liveControlUnavailableLiveCtrlPanel.Padding = new Padding(3, 3, 3, 3);
                    liveTabPage.tabPage.Controls.Add(liveTabPage.liveControlUnavailableLiveCtrlPanel);
                    liveTabPage.liveControlUnavailableLiveCtrlPanel.BringToFront();
                    ResourceService.SetResourceStrings(liveTabPage.liveControlUnavailableLiveCtrlPanel);
                }
            }
        }

        /// <summary>
        /// Adds a tab page to the listof pages that should have live controls.
        /// </summary>
        /// <param name="tabPage"></param>
        protected void AddLivePage(ref XtraTabPage tabPage)
        {
            // The page is only recorded here. Its panels are attached later by
            // CreateNotificationPanels, and the ref parameter is never reassigned.
            LiveTabPage newLiveTab = new LiveTabPage();
            newLiveTab.tabPage = tabPage;

            // Nothing prevents a page from being registered twice. If it is, the Show loops stop
            // at the first matching entry, while the Hide loops still visit both entries.
            liveTabPages.Add(newLiveTab);
        }

        protected override void ShowLiveControlSynchronisationPanel(TransmitLiveControlPanel.TransmissionModes transmissionMode)
        {
            // The base class handles its own live control tab. If the selected page is neither
            // that tab nor a registered page, nothing is shown.
            if (tabControl.SelectedTabPage == tabLiveControl)
            {
                base.ShowLiveControlSynchronisationPanel(transmissionMode);
            }
            else
            {
                foreach (LiveTabPage liveTabPage in liveTabPages)
                {
                    // Pages are matched by reference against the tab control's current selection.
                    if (tabControl.SelectedTabPage == liveTabPage.tabPage)
                    {
                        if (liveTabPage.liveControlSynchronisationPanel != null)
                        {
                            // The mode is set before ResetStateOfControl, so the reset applies to
                            // the new transmission and clears any earlier block list.
                            liveTabPage.liveControlSynchronisationPanel.TransmissionMode = transmissionMode;
                            liveTabPage.liveControlSynchronisationPanel.ResetStateOfControl();
                            liveTabPage.liveControlSynchronisationPanel.BringToFront();
                            liveTabPage.liveControlSynchronisationPanel.Visible = true;
                        }

                        // The loop stops at the first matching page even when that page has no
                        // synchronisation panel.
                        break;
                    }
                }
            }
        }

        protected override void HideLiveControlSynchronisationPanel()
        {
            // The base panel is hidden only when its own tab is the one selected.
            if (tabControl.SelectedTabPage == tabLiveControl)
            {
                base.HideLiveControlSynchronisationPanel();
            }

            // Need to hide it in all cases.
            foreach (LiveTabPage liveTabPage in liveTabPages)
            {
                // Copies on pages that are not currently selected are hidden as well, so switching
                // tabs cannot leave a stale panel visible elsewhere.
                if (liveTabPage.liveControlSynchronisationPanel != null)
                {
                    liveTabPage.liveControlSynchronisationPanel.Visible = false;
                }
            }
        }

        protected override void ShowDeviceOrLocalLiveControlPanel()
        {
            // Same dispatch as ShowLiveControlSynchronisationPanel: the base tab first, then the
            // first registered page that matches the selection.
            if (tabControl.SelectedTabPage == tabLiveControl)
            {
                base.ShowDeviceOrLocalLiveControlPanel();
            }
            else
            {
                foreach (LiveTabPage liveTabPage in liveTabPages)
                {
                    if (tabControl.SelectedTabPage == liveTabPage.tabPage)
                    {
                        if (liveTabPage.deviceOrLocalLiveCtrlPanel != null)
                        {
                            liveTabPage.deviceOrLocalLiveCtrlPanel.BringToFront();
                            liveTabPage.deviceOrLocalLiveCtrlPanel.Visible = true;

                            // Goes through this class's override, which hides the synchronisation
                            // panel on every registered page. This call happens only on the
                            // registered-page path, not when tabLiveControl is selected.
                            HideLiveControlSynchronisationPanel();
                        }

                        break;
                    }
                }
            }
        }

        protected override void HideDeviceOrLocalLiveControlPanel()
        {
            // Same rule as the other Hide overrides: the base panel is hidden only when its tab is
            // selected, and the page copies are always hidden.
            if (tabControl.SelectedTabPage == tabLiveControl)
            {
                base.HideDeviceOrLocalLiveControlPanel();
            }

            // Need to hide it in all cases.
            foreach (LiveTabPage liveTabPage in liveTabPages)
            {
                if (liveTabPage.deviceOrLocalLiveCtrlPanel != null)
                {
                    liveTabPage.deviceOrLocalLiveCtrlPanel.Visible = false;
                }
            }
        }

        protected override void ShowDeviceNotRespondingLiveControlPanel()
        {
            // Shows the not-responding panel on the selected page only. Other page copies keep
            // whatever visibility they already had.
            if (tabControl.SelectedTabPage == tabLiveControl)
            {
                base.ShowDeviceNotRespondingLiveControlPanel();
            }
            else
            {
                foreach (LiveTabPage liveTabPage in liveTabPages)
                {
                    if (tabControl.SelectedTabPage == liveTabPage.tabPage)
                    {
                        if (liveTabPage.deviceNotRespondingLiveCtrlPanel != null)
                        {
                            liveTabPage.deviceNotRespondingLiveCtrlPanel.BringToFront();
                            liveTabPage.deviceNotRespondingLiveCtrlPanel.Visible = true;
                        }

                        break;
                    }
                }
            }
        }

        protected override void HideNotRespondingLiveControlPanel()
        {
            // Hides the base not-responding panel only when tabLiveControl is selected; the page
            // copies are hidden below regardless.
            if (tabControl.SelectedTabPage == tabLiveControl)
            {
                base.HideNotRespondingLiveControlPanel();
            }

            // Need to hide it in all cases.
            foreach (LiveTabPage liveTabPage in liveTabPages)
            {
                if (liveTabPage.deviceNotRespondingLiveCtrlPanel != null)
                {
                    liveTabPage.deviceNotRespondingLiveCtrlPanel.Visible = false;
                }
            }
        }

        protected override void ShowLiveControlUnavailableLiveControlPanel(bool releaseTypeMismatch, bool buildNumberMismatch)
        {
            // The two mismatch flags are passed on unchanged, to either the base method or the
            // page panel.
            if (tabControl.SelectedTabPage == tabLiveControl)
            {
                base.ShowLiveControlUnavailableLiveControlPanel(releaseTypeMismatch, buildNumberMismatch);
            }
            else
            {
                foreach (LiveTabPage liveTabPage in liveTabPages)
                {
                    if (tabControl.SelectedTabPage == liveTabPage.tabPage)
                    {
                        if (liveTabPage.liveControlUnavailableLiveCtrlPanel != null)
                        {
                            // The mismatch type is set before the panel is shown. Whichever of
                            // SetMismatchType or SetUnavailableReason was called last decides what
                            // this shared panel displays.
                            liveTabPage.liveControlUnavailableLiveCtrlPanel.SetMismatchType(releaseTypeMismatch, buildNumberMismatch);
                            liveTabPage.liveControlUnavailableLiveCtrlPanel.BringToFront();
                            liveTabPage.liveControlUnavailableLiveCtrlPanel.Visible = true;
                        }

                        break;
                    }
                }
            }
        }

        protected override void HideLiveControlUnavailableLiveControlPanel()
        {
            // The unavailable panel copies are hidden on every page, whatever reason was last set
            // on them.
            if (tabControl.SelectedTabPage == tabLiveControl)
            {
                base.HideLiveControlUnavailableLiveControlPanel();
            }

            // Need to hide it in all cases.
            foreach (LiveTabPage liveTabPage in liveTabPages)
            {
                if (liveTabPage.liveControlUnavailableLiveCtrlPanel != null)
                {
                    liveTabPage.liveControlUnavailableLiveCtrlPanel.Visible = false;
                }
            }
        }

        protected override void ShowLiveControlUnavailableLiveControlPanelBecauseDeviceIsOffline()
        {
            // This offline variant reuses the same unavailable panel as the mismatch variant.
            if (tabControl.SelectedTabPage == tabLiveControl)
            {
                base.ShowLiveControlUnavailableLiveControlPanelBecauseDeviceIsOffline();
            }
            else
            {
                foreach (LiveTabPage liveTabPage in liveTabPages)
                {
                    if (tabControl.SelectedTabPage == liveTabPage.tabPage)
                    {
                        if (liveTabPage.liveControlUnavailableLiveCtrlPanel != null)
                        {
                            // The reason text comes from the resource strings rather than from
                            // mismatch flags.
                            liveTabPage.liveControlUnavailableLiveCtrlPanel.SetUnavailableReason(Resources.IdLiveControlIsNotAvailableAsThisDeviceIsOffline);
                            liveTabPage.liveControlUnavailableLiveCtrlPanel.BringToFront();
                            liveTabPage.liveControlUnavailableLiveCtrlPanel.Visible = true;
                        }

                        break;
                    }
                }
            }
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// The order matters. The page panels must exist before the subscriptions in the loop
        /// below, and the base panel fields must already be non-null for any copies to be created.
        /// </summary>
        protected override void AddEventHandlers()
        {
            // add notification panels
            CreateNotificationPanels();

            // The base class wires its own controls here; the page copies are wired in the loop
            // that follows.
            base.AddEventHandlers();

            foreach (LiveTabPage liveTabPage in liveTabPages)
            {
                // Only the device-or-local and not-responding copies get subscriptions here. The
                // synchronisation and unavailable copies are display-only in this class.
                if (liveTabPage.deviceOrLocalLiveCtrlPanel != null)
                {
                    // Local and network choices on any page go to the same handlers, whichever
                    // page raised them.
                    liveTabPage.deviceOrLocalLiveCtrlPanel.UserRequestedUseLocal += OnUserRequestedUseLocalLiveControlAfterSuccessfulRequest;
                    liveTabPage.deviceOrLocalLiveCtrlPanel.UserRequestedUseNetwork += OnUserRequestedUseNetworkLiveControlAfterSuccessfulRequest;
                }

                if (liveTabPage.deviceNotRespondingLiveCtrlPanel != null)
                {
                    // Retry and use-local-settings from a page's not-responding panel go to the
                    // handlers used after a failed request.
                    liveTabPage.deviceNotRespondingLiveCtrlPanel.UserRequestedRetryLiveControlAcquire += OnUserRequestedRetryLiveControlRequestAfterFailedRequest;
                    liveTabPage.deviceNotRespondingLiveCtrlPanel.UserRequestedUseLocalSettings += OnUserRequestedUseLocalLiveControlAfterFailedRequest;
                }
            }
        }

        /// <summary>
        /// The result is true if the base class recognises the page or the page is registered here.
        /// For example, a registered page the base does not know gives false from the base, then
        /// true from the loop.
        /// </summary>
        protected override bool IsLiveControlTabPage(XtraTabPage tabPage)
        {
            bool isLiveControlTabPage = base.IsLiveControlTabPage(tabPage);

            if (isLiveControlTabPage == false)
            {
                foreach (LiveTabPage liveTabPage in liveTabPages)
                {
                    if (liveTabPage.tabPage == tabPage)
                    {
                        return true;
                    }
                }
            }

            return isLiveControlTabPage;
        }

        /// <summary>
        /// Blocks go only to the selected page's panel. If the selected page is neither
        /// tabLiveControl nor registered, the list is not delivered anywhere.
        /// </summary>
        protected override void AddBlocksToLiveControlSynchronsationPanel(List<ConfigBlockLiveControl> blockList)
        {
            if (tabControl.SelectedTabPage == tabLiveControl)
            {
                base.AddBlocksToLiveControlSynchronsationPanel(blockList);
            }
            else
            {
                foreach (LiveTabPage liveTabPage in liveTabPages)
                {
                    if (tabControl.SelectedTabPage == liveTabPage.tabPage)
                    {
                        if (liveTabPage.liveControlSynchronisationPanel != null)
                        {
                            liveTabPage.liveControlSynchronisationPanel.AddRequestedBlocks(blockList);
                        }

                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Resets only the selected page's synchronisation panel; copies on other pages keep their
        /// state.
        /// </summary>
        protected override void ResetStateOfLiveControlSynchronisationPanel()
        {
            if (tabControl.SelectedTabPage == tabLiveControl)
            {
                base.ResetStateOfLiveControlSynchronisationPanel();
            }
            else
            {
                foreach (LiveTabPage liveTabPage in liveTabPages)
                {
                    if (tabControl.SelectedTabPage == liveTabPage.tabPage)
                    {
                        if (liveTabPage.liveControlSynchronisationPanel != null)
                        {
                            liveTabPage.liveControlSynchronisationPanel.ResetStateOfControl();
                        }

                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Each transmitted block and its receivedOk flag go only to the panel on the page selected
        /// at the moment of the call.
        /// </summary>
        protected override void AddTransmittedBlockToSynchronisationPanel(ConfigBlockLiveControl liveControlBlock, bool receivedOk)
        {
            if (tabControl.SelectedTabPage == tabLiveControl)
            {
                base.AddTransmittedBlockToSynchronisationPanel(liveControlBlock, receivedOk);
            }
            else
            {
                foreach (LiveTabPage liveTabPage in liveTabPages)
                {
                    if (tabControl.SelectedTabPage == liveTabPage.tabPage)
                    {
                        if (liveTabPage.liveControlSynchronisationPanel != null)
                        {
                            liveTabPage.liveControlSynchronisationPanel.AddTransmittedBlock(liveControlBlock, receivedOk);
                        }

                        break;
                    }
                }
            }
        }

        #endregion

        #region Private Classes

        /// <summary>
        /// Class that represents a tab page holding an instance of each type of live control.
        /// </summary>
        private class LiveTabPage
        {
            /// <summary>
            /// Set by AddLivePage; the dispatch loops compare it by reference with the selected tab
            /// page.
            /// </summary>
            public XtraTabPage tabPage;
            /// <summary>
            /// This field and the three below stay null unless the matching base panel existed when
            /// CreateNotificationPanels ran.
            /// </summary>
            public TransmitLiveControlPanel liveControlSynchronisationPanel;
            public DeviceOrLocalLiveControlPanel deviceOrLocalLiveCtrlPanel;
            public DeviceNotRespondingLiveControlPanel deviceNotRespondingLiveCtrlPanel;
            public LiveControlUnavailableControlPanel liveControlUnavailableLiveCtrlPanel;
        }

        #endregion
    }
}
