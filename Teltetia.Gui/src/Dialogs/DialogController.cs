/*
 * Maps each kind of universe entity to a routine that opens its property window, and keeps at most
 * one recorded window per entity so that a repeated request brings the existing window forward
 * instead of building another. ShowPropertyDialogFor is the entry point: it first swaps a
 * one-to-one failover secondary amplifier for its primary, then either reveals the window recorded
 * in mOpenPropertyDialogs or looks up the entity's exact runtime type in
 * mPropertyDialogOpeningMethodsList and runs that opener, which creates the window, records it and
 * shows it owned by the main window. A second table tracks IP address mismatch windows per
 * hardware device; their close handler drops the entry and may then open the device's property
 * window or change its id. All of this state is static and shared by every caller, and the shown
 * code takes no locks around it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Net;

using Teltetia.Core;
using Teltetia.Gui.Main;
using Teltetia.Gui.Base;
using Teltetia.Network;
using Teltetia.BusinessLayer;
using Teltetia.Devices;
using Teltetia.BusinessLayer.Managers;
using Teltetia.Core.Xml;

namespace Teltetia.Gui.Dialogs
{
    /// <summary>
    /// Holds no instance state: every table lives in static fields that the static constructor
    /// fills before any member of the class is first used.
    /// </summary>
    public static class DialogController
    {
        //----------------------------------------------------------------------------------------------------
        #region Variables

        private delegate void UniverseEntityDialogOpener(UniverseEntity universeEntity);
        /// <summary>
        /// Keyed by exact runtime type, because lookups use GetType(); a subclass that is not
        /// registered here has no entry, and the indexer then throws KeyNotFoundException. Several
        /// world-level types share one opener, so a single world window serves all of them.
        /// </summary>
        static Dictionary<Type, UniverseEntityDialogOpener> mPropertyDialogOpeningMethodsList;
        
        // Key: Device Entity, Item: Device Properties View
        static Dictionary<UniverseEntity, BasePropertyView> mOpenPropertyDialogs;
        /// <summary>
        /// At most one mismatch window per hardware device. An entry is added when the window is
        /// first shown and removed by OnIPAddressMismatchDialogFormClosed, so the table only lists
        /// windows that are still open.
        /// </summary>
        static Dictionary<HardwareDevice, IPAddressMismatchDialog> mIPAddressMismatchDialogs;

        /// <summary>
        /// Backing field for OpenConfigurationWindow; the property setter repaints the main window
        /// after every change.
        /// </summary>
        private static bool mOpenConfigurationWindow;
        #endregion
        //----------------------------------------------------------------------------------------------------

        /// <summary>
        /// Indicates if the Configuration window is visible.
        /// </summary>
        public static bool OpenConfigurationWindow
        {
            get
            {
                return mOpenConfigurationWindow;
            }
            set
            {
                mOpenConfigurationWindow = value;

                // Forces an immediate repaint so the main window redraws right after the flag
                // changes. It runs even when the new value equals the old one.
                MainWindowView.MainWindow.Refresh();

            }
        }
        //----------------------------------------------------------------------------------------------------
        #region Constructors

        static DialogController()
        {
            // All three tables are created here, before any opener is registered, so later members
            // can assume none of them is null.
            mPropertyDialogOpeningMethodsList = new Dictionary<Type, UniverseEntityDialogOpener>();
            mOpenPropertyDialogs = new Dictionary<UniverseEntity, BasePropertyView>();
            mIPAddressMismatchDialogs = new Dictionary<HardwareDevice, IPAddressMismatchDialog>();

            // The dictionary was just created and is already empty. Add throws ArgumentException
            // on a duplicate key, so each type may be registered only once in this list.
            mPropertyDialogOpeningMethodsList.Clear();
            mPropertyDialogOpeningMethodsList.Add(typeof(Universe), new UniverseEntityDialogOpener(OpenUniversePropertyDialog));
            mPropertyDialogOpeningMethodsList.Add(typeof(World), new UniverseEntityDialogOpener(OpenWorldPropertyDialog));
            // Zone through UserAudioInputEvent all go to the world opener. It resolves the owning
            // world, shows that world's single window and then jumps to the entity inside it.
            mPropertyDialogOpeningMethodsList.Add(typeof(Zone), new UniverseEntityDialogOpener(OpenWorldPropertyDialog));
            mPropertyDialogOpeningMethodsList.Add(typeof(PageCode), new UniverseEntityDialogOpener(OpenWorldPropertyDialog));
            mPropertyDialogOpeningMethodsList.Add(typeof(EmergencyMessage), new UniverseEntityDialogOpener(OpenWorldPropertyDialog));
            mPropertyDialogOpeningMethodsList.Add(typeof(EmergencyPageCode), new UniverseEntityDialogOpener(OpenWorldPropertyDialog));
            mPropertyDialogOpeningMethodsList.Add(typeof(EmergencyZone), new UniverseEntityDialogOpener(OpenWorldPropertyDialog));
            mPropertyDialogOpeningMethodsList.Add(typeof(TTSSequence), new UniverseEntityDialogOpener(OpenWorldPropertyDialog));
            mPropertyDialogOpeningMethodsList.Add(typeof(BackgroundEvent), new UniverseEntityDialogOpener(OpenWorldPropertyDialog));
            mPropertyDialogOpeningMethodsList.Add(typeof(RecordedAnnouncementEvent), new UniverseEntityDialogOpener(OpenWorldPropertyDialog));
            mPropertyDialogOpeningMethodsList.Add(typeof(ControlHandleEvent), new UniverseEntityDialogOpener(OpenWorldPropertyDialog));
            mPropertyDialogOpeningMethodsList.Add(typeof(UserAudioInputEvent), new UniverseEntityDialogOpener(OpenWorldPropertyDialog));
            // Each hardware type gets its own opener. VA8150CV and VA4300CV have separate openers
            // but build the same VAXXXXCVPropertyDialog class.
            mPropertyDialogOpeningMethodsList.Add(typeof(MS1), new UniverseEntityDialogOpener(OpenMS1PropertyDialog));
            mPropertyDialogOpeningMethodsList.Add(typeof(VA2060), new UniverseEntityDialogOpener(OpenVA2060PropertyDialog));
            mPropertyDialogOpeningMethodsList.Add(typeof(VA4030), new UniverseEntityDialogOpener(OpenVA4030PropertyDialog));
            mPropertyDialogOpeningMethodsList.Add(typeof(VA8600), new UniverseEntityDialogOpener(OpenVA8600PropertyDialog));
            mPropertyDialogOpeningMethodsList.Add(typeof(VA8150CV), new UniverseEntityDialogOpener(OpenVA8150CVPropertyDialog));
            mPropertyDialogOpeningMethodsList.Add(typeof(VA4300CV), new UniverseEntityDialogOpener(OpenVA4300CVPropertyDialog));
            mPropertyDialogOpeningMethodsList.Add(typeof(LSI), new UniverseEntityDialogOpener(OpenLSIPropertyDialog));
            mPropertyDialogOpeningMethodsList.Add(typeof(VI6), new UniverseEntityDialogOpener(OpenVI6PropertyDialog));
            mPropertyDialogOpeningMethodsList.Add(typeof(VI8), new UniverseEntityDialogOpener(OpenVI8PropertyDialog));
            mPropertyDialogOpeningMethodsList.Add(typeof(VO4), new UniverseEntityDialogOpener(OpenVO4PropertyDialog));
            mPropertyDialogOpeningMethodsList.Add(typeof(VO4e), new UniverseEntityDialogOpener(OpenVO4ePropertyDialog));
            mPropertyDialogOpeningMethodsList.Add(typeof(WR1), new UniverseEntityDialogOpener(OpenWR1Dialog));
            // The four paging station types share one opener, which casts them to their common
            // type PagingStation.
            mPropertyDialogOpeningMethodsList.Add(typeof(DS4), new UniverseEntityDialogOpener(OpenPagingStationPropertyDialog));
            mPropertyDialogOpeningMethodsList.Add(typeof(DS10), new UniverseEntityDialogOpener(OpenPagingStationPropertyDialog));
            mPropertyDialogOpeningMethodsList.Add(typeof(WS4), new UniverseEntityDialogOpener(OpenPagingStationPropertyDialog));
            mPropertyDialogOpeningMethodsList.Add(typeof(WS10), new UniverseEntityDialogOpener(OpenPagingStationPropertyDialog));
            mPropertyDialogOpeningMethodsList.Add(typeof(TTS1), new UniverseEntityDialogOpener(OpenTTSPropertyDialog));
            mPropertyDialogOpeningMethodsList.Add(typeof(ANC), new UniverseEntityDialogOpener(OpenANCPropertyDialog));
            mPropertyDialogOpeningMethodsList.Add(typeof(GPIO1), new UniverseEntityDialogOpener(OpenGPIO1PropertyDialog));
            mPropertyDialogOpeningMethodsList.Add(typeof(VoIP1), new UniverseEntityDialogOpener(OpenVOIP1PropertyDialog));
            mPropertyDialogOpeningMethodsList.Add(typeof(POTS1), new UniverseEntityDialogOpener(OpenPOTS1PropertyDialog));
            // The non-Teltetia device dialog is modal and covers the whole world, not one device.
            // It is never entered into mOpenPropertyDialogs.
            mPropertyDialogOpeningMethodsList.Add(typeof(NonTeltetiaCobraNetDevice), new UniverseEntityDialogOpener(OpenNonTeltetiaDevicesDialog));

        }
        #endregion
        //----------------------------------------------------------------------------------------------------

        /// <summary>
        /// Returns a reference for all open property dialogs.
        /// Updating the dictionary should not be done via this reference.
        /// </summary>
        public static Dictionary<UniverseEntity, BasePropertyView> OpenViews
        {
            get
            {
                // Hands out the live dictionary rather than a copy, so any change a caller makes
                // goes straight into the controller's own bookkeeping.
                return mOpenPropertyDialogs;
            }
        }
        //----------------------------------------------------------------------------------------------------
        #region Internal Methods

        
        /// <summary>
        /// Shows the property dialog for the given entity. If the dialog is
        /// already open it is made visible, otherwise a new one is opened.
        /// </summary>
        internal static void ShowPropertyDialogFor(UniverseEntity universeEntity)
        {
            // The failover swap happens before the open check, so a secondary amplifier and its
            // primary share one window keyed by the primary.
            universeEntity = GetPrimaryUniverseEntityInCaseOfDeviceFailover(universeEntity);
            // An entity that already has a recorded window is only made visible; no new window is
            // created.
            if (IsPropertyDialogOpenFor(universeEntity))
            {
                GetOpenedPropertyDialogFor(universeEntity).MakeVisible();
            }
            else
            {
                // Start invoking the opening method
                mPropertyDialogOpeningMethodsList[universeEntity.GetType()].Invoke(universeEntity);
            }
        }

        /// <summary>
        /// If a secondary amplifier is being displayed, the primary device will be returned so that property can be displayed.
        /// </summary>
        internal static UniverseEntity GetPrimaryUniverseEntityInCaseOfDeviceFailover(UniverseEntity universeEntity)
        {
            // Only networked amplifier processors can stand in as failover secondaries; any other
            // entity is returned unchanged.
            if (universeEntity is NetworkedAmplifierProcessor)
            {
                NetworkedAmplifierProcessor ampSecondary = (NetworkedAmplifierProcessor)universeEntity;
                // Walks the world's amplifiers in list order and stops at the secondary's own
                // position, so only amplifiers listed before it count as possible primaries.
                // Example: with the list [A, B], A in One2One mode and A.Secondary being B, asking
                // for B finds A and returns A; asking for A breaks at once and returns A itself.
                foreach (NetworkedAmplifierProcessor amp in ampSecondary.World.GetNetworkedAmplifierProcessors())
                {
                    if (ampSecondary == amp)
                    {
                        break;
                    }
                    // Both conditions must hold: an amplifier that names this secondary but runs
                    // another failover mode does not count as its primary.
                    if (amp.FailoverMode == AmplifierFailoverMode.One2One && amp.Secondary == ampSecondary)
                    {
                        return amp;
                    }
                }
            }
            // Reached for non-amplifiers, for amplifiers with no earlier one-to-one primary, and
            // when the loop breaks on the entity itself.
            return universeEntity;
        }

        /// <summary>
        /// Closes the open property dialog for a device entity type. If there is no
        /// open window, nothing is done.
        /// </summary>
        internal static void ClosePropertyDialogFor(UniverseEntity entity)
        {
            // Only the record is dropped; the window is not closed here. The next
            // ShowPropertyDialogFor for this entity therefore builds a new window. An entity with
            // no record is ignored.
            if (mOpenPropertyDialogs.ContainsKey(entity))
            {
                BasePropertyView deviceProperties = GetOpenedPropertyDialogFor(entity);
                mOpenPropertyDialogs.Remove(entity);
            }
        }
        /// <summary>
        /// Indicates if the given entity has a properties dialog open.
        /// </summary>
        internal static bool IsPropertyDialogOpenFor(UniverseEntity entity)
        {
            // Uses the dictionary's key equality for UniverseEntity, so the answer depends on how
            // that type compares for equality.
            if (mOpenPropertyDialogs.ContainsKey(entity))
            {
                return true;
            }

            return false;
        }
        /// <summary>
        /// Indicates if the given entity type has a properties dialog open.
        /// </summary>
        internal static bool IsPropertyDialogOpenFor(Type type)
        {
            // Linear scan over the open windows. The match is on exact type, so asking for a base
            // type does not match entities of its subclasses. ShowIPAddressMismatchDialogFor uses
            // this to detect open MS1 or TTS1 windows.
            foreach (UniverseEntity entity in mOpenPropertyDialogs.Keys)
            {
                if (entity.GetType() == type)
                {
                    return true;
                }
            }
            return false;
        }


        /// <summary>
        /// Returns the Device Properties Dialog for a given device entity type.
        /// </summary>		
        internal static BasePropertyView GetOpenedPropertyDialogFor(UniverseEntity entity)
        {
            // Throws when no window is recorded, so callers check IsPropertyDialogOpenFor first,
            // as every opener in this class does.
            if (mOpenPropertyDialogs.ContainsKey(entity))
            {
                return mOpenPropertyDialogs[entity];
            }
            else
            {
                throw new KeyNotFoundException("Could not find the device entity in the Dialog list");
            }

        }
        
        /// <summary>
        /// Replaces an existing entry instead of throwing. Re-recording an entity swaps in the new
        /// view reference, and the old window is left as it is.
        /// </summary>
        internal static void MarkPropertyDialogAsOpened(UniverseEntity entity, BasePropertyView view)
        {
            if (!mOpenPropertyDialogs.ContainsKey(entity))
            {
                mOpenPropertyDialogs.Add(entity, view);
            }
            else
            {
                mOpenPropertyDialogs[entity] = view;
            }
        }

        /// <summary>
        /// Repeats the open check already made in ShowPropertyDialogFor; the window is created only
        /// when no record exists.
        /// </summary>
        private static void OpenUniversePropertyDialog(UniverseEntity universeEntity)
        {
            Universe universe = (Universe)universeEntity;
            if (IsPropertyDialogOpenFor(universe))
            {
                (GetOpenedPropertyDialogFor(universe) as UniversePropertyDialog).MakeVisible();
            }
            else
            {
                // The window is recorded before Show, so any code that runs while it is being
                // shown already sees it as open.
                UniversePropertyDialog dialog = new UniversePropertyDialog(universe);
                MarkPropertyDialogAsOpened(universe, dialog);
                // Passing the main window to Show makes it the owner: the property window stays
                // above the main window and minimizes with it, but it is not modal.
                dialog.Show(MainWindowView.MainWindow);
            }
        }
        /// <summary>
        /// Serves World itself and every world-level entity type, and it keys the window by the
        /// world, not by the entity passed in.
        /// </summary>
        private static void OpenWorldPropertyDialog(UniverseEntity universeEntity)
        {
            World world = universeEntity as World;
            // For an entity that is a WorldEntity, its World replaces the result of the first
            // as-cast. A Zone, for example, opens the window of the world that holds it.
            WorldEntity worldEntity = universeEntity as WorldEntity;
            if (worldEntity != null)
            {
                world = worldEntity.World;
            }

            WorldPropertyDialog dialog = null;
            // Because the key is the world, opening a zone and then a page code of the same world
            // reuses the same window.
            if (IsPropertyDialogOpenFor(world))
            {
                dialog = (GetOpenedPropertyDialogFor(world) as WorldPropertyDialog);
                dialog.MakeVisible();
                dialog.Focus();
            }
            else // Creates and opens the dialog
            {
                dialog = new WorldPropertyDialog(world);
                MarkPropertyDialogAsOpened(world, dialog);
                dialog.Show(MainWindowView.MainWindow);
            }

            // Focus is set again after either branch, so a newly created window also takes focus
            // before the jump.
            dialog.Focus();
            // A World opens with no jump. Any other entity makes the window jump to that entity's
            // location through BaseLocationJumpTo.
            if (!(universeEntity is World))
            {
                dialog.JumpToLocation(new BaseLocationJumpTo(universeEntity));
            }
        }

        private static void OpenMS1PropertyDialog(UniverseEntity universeEntity)
        {
            // Every mismatch window is closed before the MS1 window opens. While such a window is
            // open, ShowIPAddressMismatchDialogFor makes no new mismatch windows. Each close fires
            // OnIPAddressMismatchDialogFormClosed, which also acts on whatever SelectedAction that
            // dialog holds.
            CloseAllIPAddressMissmatchDialog();

            MS1 ms = (MS1)universeEntity;
            if (IsPropertyDialogOpenFor(ms))
            {
                (GetOpenedPropertyDialogFor(ms) as MS1PropertyDialog).MakeVisible();
            }
            else // Creates and opens the dialog
            {
                MS1PropertyDialog dialog = new MS1PropertyDialog(ms);
                MarkPropertyDialogAsOpened(ms, dialog);
                dialog.Show(MainWindowView.MainWindow);
            }
        }
        private static void OpenTTSPropertyDialog(UniverseEntity universeEntity)
        {
            // Same as the MS1 opener: mismatch windows are closed before a TTS1 window appears,
            // and the guard in ShowIPAddressMismatchDialogFor keeps new ones away while it stays
            // open.
            CloseAllIPAddressMissmatchDialog();

            TTS1 tts = (TTS1)universeEntity;
            if (IsPropertyDialogOpenFor(tts))
            {
                (GetOpenedPropertyDialogFor(tts) as TTS1PropertyDialog).MakeVisible();
            }
            else // Creates and opens the dialog
            {
                TTS1PropertyDialog dialog = new TTS1PropertyDialog(tts);
                MarkPropertyDialogAsOpened(tts, dialog);
                dialog.Show(MainWindowView.MainWindow);
            }
        }
 
        /// <summary>
        /// Uses an as-cast where other openers use a direct cast. Because dispatch is by exact
        /// type, the entity is always a VA2060 when it comes through ShowPropertyDialogFor.
        /// </summary>
        private static void OpenVA2060PropertyDialog(UniverseEntity universeEntity)
        {
            VA2060 va = universeEntity as VA2060;
            if (IsPropertyDialogOpenFor(va))
            {
                (GetOpenedPropertyDialogFor(va) as VA2060PropertyDialog).MakeVisible();
            }
            else // Creates and opens the dialog
            {
                VA2060PropertyDialog dialog = new VA2060PropertyDialog(va);
                MarkPropertyDialogAsOpened(va, dialog);
                dialog.Show(MainWindowView.MainWindow);
            }
        }
        /// <summary>
        /// Same pattern as the other amplifier openers, written with the class name on each call.
        /// </summary>
        private static void OpenVA4030PropertyDialog(UniverseEntity universeEntity)
        {
            VA4030 va = universeEntity as VA4030;
            if (DialogController.IsPropertyDialogOpenFor(va))
            {
                (DialogController.GetOpenedPropertyDialogFor(va) as VA4030PropertyDialog).MakeVisible();
            }
            else // Creates and opens the dialog
            {
                VA4030PropertyDialog dialog = new VA4030PropertyDialog(va);
                DialogController.MarkPropertyDialogAsOpened(va, dialog);
                dialog.Show(MainWindowView.MainWindow);
            }
        }
        private static void OpenVA8600PropertyDialog(UniverseEntity universeEntity)
        {
            VA8600 va = universeEntity as VA8600;
            if (IsPropertyDialogOpenFor(va))
            {
                (GetOpenedPropertyDialogFor(va) as VA8600PropertyDialog).MakeVisible();
            }
            else // Creates and opens the dialog
            {
                VA8600PropertyDialog dialog = new VA8600PropertyDialog(va);
                MarkPropertyDialogAsOpened(va, dialog);
                dialog.Show(MainWindowView.MainWindow);
            }
        }
        /// <summary>
        /// Builds the shared VAXXXXCVPropertyDialog. The record is keyed by the amplifier entity,
        /// so each amplifier still gets its own window.
        /// </summary>
        private static void OpenVA8150CVPropertyDialog(UniverseEntity universeEntity)
        {
            VA8150CV va = universeEntity as VA8150CV;
            if (IsPropertyDialogOpenFor(va))
            {
                (GetOpenedPropertyDialogFor(va) as VAXXXXCVPropertyDialog).MakeVisible();
            }
            else // Creates and opens the dialog
            {
                VAXXXXCVPropertyDialog dialog = new VAXXXXCVPropertyDialog(va);
                MarkPropertyDialogAsOpened(va, dialog);
                dialog.Show(MainWindowView.MainWindow);
            }
        }
        /// <summary>
        /// Same shared dialog class as the VA8150CV opener; a VA4300CV and a VA8150CV never share
        /// one window.
        /// </summary>
        private static void OpenVA4300CVPropertyDialog(UniverseEntity universeEntity)
        {
            VA4300CV va = universeEntity as VA4300CV;
            if (IsPropertyDialogOpenFor(va))
            {
                (GetOpenedPropertyDialogFor(va) as VAXXXXCVPropertyDialog).MakeVisible();
            }
            else // Creates and opens the dialog
            {
                VAXXXXCVPropertyDialog dialog = new VAXXXXCVPropertyDialog(va);
                MarkPropertyDialogAsOpened(va, dialog);
                dialog.Show(MainWindowView.MainWindow);
            }
        }

        /// <summary>
        /// Follows the common pattern: check the record, reveal the window if it exists, otherwise
        /// create it, record it and show it owned by the main window.
        /// </summary>
        private static void OpenLSIPropertyDialog(UniverseEntity universeEntity)
        {
            LSI lsi = (LSI)universeEntity;
            if (IsPropertyDialogOpenFor(lsi))
            {
                (GetOpenedPropertyDialogFor(lsi) as LSIPropertyDialog).MakeVisible();
            }
            else // Creates and opens the dialog
            {
                LSIPropertyDialog dialog = new LSIPropertyDialog(lsi);
                MarkPropertyDialogAsOpened(lsi, dialog);
                dialog.Show(MainWindowView.MainWindow);
            }
        }
        private static void OpenVI6PropertyDialog(UniverseEntity universeEntity)
        {
            VI6 vi = (VI6)universeEntity;
            if (IsPropertyDialogOpenFor(vi))
            {
                (GetOpenedPropertyDialogFor(vi) as VI6PropertyDialog).MakeVisible();
            }
            else // Creates and opens the dialog
            {
                VI6PropertyDialog dialog = new VI6PropertyDialog(vi);
                MarkPropertyDialogAsOpened(vi, dialog);
                dialog.Show(MainWindowView.MainWindow);
            }
        }
        private static void OpenVI8PropertyDialog(UniverseEntity universeEntity)
        {
            VI8 vi = (VI8)universeEntity;
            if (IsPropertyDialogOpenFor(vi))
            {
                (GetOpenedPropertyDialogFor(vi) as VI8PropertyDialog).MakeVisible();
            }
            else // Creates and opens the dialog
            {
                VI8PropertyDialog dialog = new VI8PropertyDialog(vi);
                MarkPropertyDialogAsOpened(vi, dialog);
                dialog.Show(MainWindowView.MainWindow);
            }
        }
        private static void OpenVOIP1PropertyDialog(UniverseEntity universeEntity)
        {
            VoIP1 voip = (VoIP1)universeEntity;
            if (IsPropertyDialogOpenFor(voip))
            {
                (GetOpenedPropertyDialogFor(voip) as VoIP1PropertyDialog).MakeVisible();
            }
            else // Creates and opens the dialog
            {
                VoIP1PropertyDialog dialog = new VoIP1PropertyDialog(voip);
                MarkPropertyDialogAsOpened(voip, dialog);
                dialog.Show(MainWindowView.MainWindow);
            }
        }
        private static void OpenPOTS1PropertyDialog(UniverseEntity universeEntity)
        {
            POTS1 pots = (POTS1)universeEntity;
            if (IsPropertyDialogOpenFor(pots))
            {
                (GetOpenedPropertyDialogFor(pots) as POTS1PropertyDialog).MakeVisible();
            }
            else // Creates and opens the dialog
            {
                POTS1PropertyDialog dialog = new POTS1PropertyDialog(pots);
                MarkPropertyDialogAsOpened(pots, dialog);
                dialog.Show(MainWindowView.MainWindow);
            }
        }
        private static void OpenVO4PropertyDialog(UniverseEntity universeEntity)
        {
            VO4 vo = (VO4)universeEntity;
            if (IsPropertyDialogOpenFor(vo))
            {
                (GetOpenedPropertyDialogFor(vo) as VO4PropertyDialog).MakeVisible();
            }
            else // Creates and opens the dialog
            {
                VO4PropertyDialog dialog = new VO4PropertyDialog(vo);
                MarkPropertyDialogAsOpened(vo, dialog);
                dialog.Show(MainWindowView.MainWindow);
            }
        }
        private static void OpenVO4ePropertyDialog(UniverseEntity universeEntity)
        {
            VO4e vo = (VO4e)universeEntity;
            if (IsPropertyDialogOpenFor(vo))
            {
                (GetOpenedPropertyDialogFor(vo) as VO4ePropertyDialog).MakeVisible();
            }
            else // Creates and opens the dialog
            {
                VO4ePropertyDialog dialog = new VO4ePropertyDialog(vo);
                MarkPropertyDialogAsOpened(vo, dialog);
                dialog.Show(MainWindowView.MainWindow);
            }
        }

        /// <summary>
        /// The WR1 opener follows the same create, record and show order as the other device
        /// openers.
        /// </summary>
        private static void OpenWR1Dialog(UniverseEntity universeEntity)
        {
            WR1 wr1 = (WR1)universeEntity;
            if (IsPropertyDialogOpenFor(wr1))
            {
                (GetOpenedPropertyDialogFor(wr1) as WR1PropertyDialog).MakeVisible();
            }
            else // Creates and opens the dialog
            {
                WR1PropertyDialog dialog = new WR1PropertyDialog(wr1);
                MarkPropertyDialogAsOpened(wr1, dialog);
                dialog.Show(MainWindowView.MainWindow);
            }
        }
        private static void OpenANCPropertyDialog(UniverseEntity universeEntity)
        {
            ANC anc = (ANC)universeEntity;
            if (IsPropertyDialogOpenFor(anc))
            {
                (GetOpenedPropertyDialogFor(anc) as ANCPropertyDialog).MakeVisible();
            }
            else // Creates and opens the dialog
            {
                ANCPropertyDialog dialog = new ANCPropertyDialog(anc);
                MarkPropertyDialogAsOpened(anc, dialog);
                dialog.Show(MainWindowView.MainWindow);
            }
        }
        private static void OpenGPIO1PropertyDialog(UniverseEntity universeEntity)
        {
            GPIO1 gpio = (GPIO1)universeEntity;
            if (IsPropertyDialogOpenFor(gpio))
            {
                (GetOpenedPropertyDialogFor(gpio) as GPIO1PropertyDialog).MakeVisible();
            }
            else // Creates and opens the dialog
            {
                GPIO1PropertyDialog dialog = new GPIO1PropertyDialog(gpio);
                MarkPropertyDialogAsOpened(gpio, dialog);
                dialog.Show(MainWindowView.MainWindow);
            }
        }

        /// <summary>
        /// The cast to PagingStation covers DS4, DS10, WS4 and WS10, and the dialog is built from
        /// that shared type.
        /// </summary>
        private static void OpenPagingStationPropertyDialog(UniverseEntity universeEntity)
        {
            PagingStation panel = (PagingStation)universeEntity;
            if (IsPropertyDialogOpenFor(panel))
            {
                (GetOpenedPropertyDialogFor(panel) as PagingStationPropertyDialog).MakeVisible();
            }
            else // Creates and opens the dialog
            {
                PagingStationPropertyDialog dialog = new PagingStationPropertyDialog(panel);
                MarkPropertyDialogAsOpened(panel, dialog);
                dialog.Show(MainWindowView.MainWindow);
            }
        }
        /// <summary>
        /// Unlike the others, this opener builds a new modal window on every call and never records
        /// it, so IsPropertyDialogOpenFor never reports it as open.
        /// </summary>
        private static void OpenNonTeltetiaDevicesDialog(UniverseEntity universeEntity)
        {
            NonTeltetiaCobraNetDevice nonTeltetiaCobraNetDevice = (NonTeltetiaCobraNetDevice)universeEntity;

            NonTeltetiaDevicesDialog dialog = new NonTeltetiaDevicesDialog();
            // The window is configured for the device's whole world, not for the single device
            // that was clicked.
            dialog.SetWorld(nonTeltetiaCobraNetDevice.World);
            // ShowDialog blocks until the user closes the window. A form shown this way is not
            // disposed on close, so the next line releases it.
            dialog.ShowDialog();
            dialog.Dispose();
        }
        //----------------------------------------------------------------------------------------------------

        internal static void ShowIPAddressMismatchDialogFor(HardwareDevice hardwareDevice, HardwareDevice actualHardwareDevice, IPAddress ip, DeviceTypeId actualDevice)
        {
            // Returns at once while any MS1 or TTS1 property window is recorded as open, matching
            // the way those openers close all mismatch windows.
            if (DialogController.IsPropertyDialogOpenFor(typeof(MS1)) || DialogController.IsPropertyDialogOpenFor(typeof(TTS1)))
            {
                // Scpecial case where the MS1 or TTS1 Dialog is open. These dialogs
                // have sequative places where they can change the device ID before
                // they actually commit (edit) the changes. During such moments, 
                // the IP Address Mismatch dialog should not do anything.
                return;
            }

            // A device that already has a mismatch window only gets it shown and raised. The
            // arguments of this newer call are ignored.
            if (mIPAddressMismatchDialogs.ContainsKey(hardwareDevice))
            {
                IPAddressMismatchDialog ipmDialog = mIPAddressMismatchDialogs[hardwareDevice];
                ipmDialog.Show();
                ipmDialog.BringToFront();
                return;
            }

            // Nothing happens unless the software device has a nonzero id and both device types
            // are known.
            if (hardwareDevice.Id != 0
                && actualDevice.DeviceType != DeviceType.NONE
                && hardwareDevice.DeviceType != DeviceType.NONE)
            {
                // A window opens only when the types match and the device reports a nonzero id.
                // Example: a software device with id 5 and a device of the same type reporting id
                // 7 gets a window; a device of another type is only logged.
                if (actualDevice.DeviceType == hardwareDevice.DeviceType
                    && actualDevice.DeviceId != 0)
                {
                    IPAddressMismatchDialog ipmDialog = new IPAddressMismatchDialog(hardwareDevice, ip, actualDevice, actualHardwareDevice == null);
                    // The close handler is attached before the window is recorded and shown, so
                    // closing it always clears its entry.
                    ipmDialog.FormClosed += new FormClosedEventHandler(OnIPAddressMismatchDialogFormClosed);
                    mIPAddressMismatchDialogs.Add(hardwareDevice, ipmDialog);
                    ipmDialog.Show();
                }
                else
                {
                    // A type mismatch opens no window and is only written to the network console.
                    NetworkServiceConsole.LogToConsole(typeof(DialogController)
                        , String.Format("Device Type Id missmatch device {0}, actual device {1}", hardwareDevice.GetDeviceTypeId().ToString(), actualDevice.ToString()));
                }
            }
        }

        private static void CloseAllIPAddressMissmatchDialog()
        {
            // The windows are copied into a list first, because each Close fires a handler that
            // removes an entry from mIPAddressMismatchDialogs. Enumerating the dictionary while it
            // changes would throw InvalidOperationException.
            List<IPAddressMismatchDialog> dialogs = new List<IPAddressMismatchDialog>();
           
            foreach (KeyValuePair<HardwareDevice, IPAddressMismatchDialog> pair in mIPAddressMismatchDialogs)
            {
                dialogs.Add(pair.Value);
            }

            foreach (IPAddressMismatchDialog dialog in dialogs)
            {
                dialog.Close();
            }
        }
        //----------------------------------------------------------------------------------------------------
        #endregion
        
        //----------------------------------------------------------------------------------------------------
        #region Event Handlers

        private static void OnIPAddressMismatchDialogFormClosed(object sender, FormClosedEventArgs e)
        {
            // The entry is removed before the selected action runs. ShowPropertyDialogFor on an
            // MS1 then calls CloseAllIPAddressMissmatchDialog, which no longer finds this window,
            // and a later mismatch on the same device can open a new window.
            IPAddressMismatchDialog dialog = sender as IPAddressMismatchDialog;
            mIPAddressMismatchDialogs.Remove(dialog.HardwareDevice);

            // Only two selections cause any action; any other value just closes the window.
            switch (dialog.SelectedAction)
            {
                case IPAddressMismatchDialog.Selection.ManualResolve:
                    // Opens the property window for the software device, going through the usual
                    // failover swap and the open check.
                    DialogController.ShowPropertyDialogFor(dialog.HardwareDevice);
                    break;
                case IPAddressMismatchDialog.Selection.UpdateSoftware:
                    // Changes the software device's id to the id the device reported, so the two
                    // agree afterwards.
                    IdManager.ChangeId(null, dialog.HardwareDevice, dialog.ActualDeviceTypeId.DeviceId);
                    break;
            }
        }
        //----------------------------------------------------------------------------------------------------
        #endregion

    }
}
