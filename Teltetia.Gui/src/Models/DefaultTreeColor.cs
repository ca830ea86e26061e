/*
 * Holds the traffic-light colors the tree uses for alarm summaries and online state, copied from
 * TrafficLightColors when the class is first used. The fields are public, static and not readonly,
 * so any code can reassign them for every later reader.
 */
using System.Drawing;
using Teltetia.Resource;

namespace Teltetia.Gui.Models
{
    public static class DefaultTreeColor
    {
        public static Color AlarmSummaryGoodColor = TrafficLightColors.GreenColor;
        public static Color AlarmSummaryBadColor = TrafficLightColors.RedColor;
        /// <summary>
        /// Offline, disabled and unknown device summaries all share yellow, so color alone does not
        /// tell them apart.
        /// </summary>
        public static Color AlarmSummaryDeviceOfflineColor = TrafficLightColors.YellowColor;
        public static Color AlarmSummaryDeviceDisabledColor = TrafficLightColors.YellowColor;
        public static Color AlarmSummaryDeviceUnknownColor = TrafficLightColors.YellowColor;
        public static Color AlarmSummaryNeutralColor = TrafficLightColors.NeutralColor;
        public static Color OnlineColor = TrafficLightColors.GreenColor;
        public static Color OnlineWithLiveControlChangesColor = TrafficLightColors.YellowColor;
        public static Color OfflineColor = TrafficLightColors.RedColor;
    }
}
