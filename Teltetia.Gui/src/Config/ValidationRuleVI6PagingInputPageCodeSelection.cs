using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using Teltetia.Core;
using Teltetia.Resource;

namespace Teltetia.Gui.Config
{
    /// <summary>
    /// Checks the page code on each paging input channel of one VI6 against what a VI6 in its world
    /// can use.
    /// </summary>
    public static class ValidationRuleVI6PagingInputPageCodeSelection
    {
        /// <summary>
        /// Returns one error per paging channel whose page code is unset or unusable. An empty list
        /// means every paging channel passed, and non-paging channels are never examined.
        /// </summary>
        public static List<ValidationMessage> Validate(VI6 vi6)
        {
            List<ValidationMessage> validationMessages = new List<ValidationMessage>();

            foreach (DeviceAudioInputChannel channel in vi6.InputChannels)
            {
                if (channel.InputChannelType == Teltetia.Devices.InputChannelType.Paging)
                {
                    // The null case is reported separately so the message can tell the user the
                    // page code is missing rather than unsupported.
                    if (channel.PageCode == null)
                    {
                        validationMessages.Add(new ValidationMessage(ValidationMessageType.Error, vi6,
                            String.Format(Resources.IdErrVI6PagingInputPageCodeNull, channel.ChannelNumber),
                            new ValidationManualResolver(ManualResolver)));
                    }
                    else if (!DoesVI6InWorldSupportPagingUsingPageCode(vi6.World, channel.PageCode))
                    {
                        validationMessages.Add(new ValidationMessage(ValidationMessageType.Error, vi6,
                            String.Format(Resources.IdErrVI6PagingInputPageCodeNotSupported, channel.ChannelNumber),
                            new ValidationManualResolver(ManualResolver)));
                    }
                }
            }

            return validationMessages;
        }

        // This was changed to not validate pagecode features based on the VI6s zones.  It's
        // same design as for assigning background input channels - any zone in the world can be
        // selected.  Also, IP Notification and Advanced Dynamics checks were disabled, although this check
        // stub could easily be brought back in the future if it's decided those features are required per
        // world.
        public static bool DoesVI6InWorldSupportPagingUsingPageCode(World world, PageCode pageCode)
        {
            // Auto-repeat rules the page code out no matter what else is set.
            if (pageCode.AutoRepeat.Enabled)
            {
                return false;
            }

            // Delayed release and store-and-forward are accepted only on recorded announcements.
            // On a live page either one fails the check.
            if (!pageCode.IsRecordedAnnouncement)
            {
                if (pageCode.DelayedRelease || pageCode.StoreAndForward)
                {
                    return false;
                }
            }

            bool invalidZone = false;

            // Every zone targeted by the page code must belong to the same world as the VI6. One
            // zone from another world fails the whole page code, and an empty zone list passes.
            foreach (Zone zone in pageCode.Zones)
            {
                if (zone.World != world)
                {
                    invalidZone = true;
                    break;
                }
            }

            if (!invalidZone)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Opens the VI6 property dialog so the user can pick another page code.
        /// </summary>
        public static void ManualResolver(ValidationMessage message)
        {
            Teltetia.Gui.Dialogs.DialogController.ShowPropertyDialogFor(message.Entity as VI6);
        }
    }
}
