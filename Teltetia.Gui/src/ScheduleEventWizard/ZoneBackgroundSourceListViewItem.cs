using System.Windows.Forms;
using Teltetia.Core;
using Teltetia.Gui.Commands;

namespace Teltetia.Gui.ScheduleEventWizard
{
    /// <summary>
    /// A row of the background source page: a zone and the background source chosen for it
    /// (none while BackgroundSourceChannel is null).
    /// </summary>
    public class ZoneBackgroundSourceListViewItem : ListViewItem
    {
        private readonly UpdatableZone zone;
        private IAudioInputChannel backgroundSourceChannel;

        public ZoneBackgroundSourceListViewItem(UpdatableZone zone)
            : base(new string[] { zone.DisplayName, string.Empty })
        {
            this.zone = zone;
        }

        public UpdatableZone Zone
        {
            get { return zone; }
        }

        public IAudioInputChannel BackgroundSourceChannel
        {
            get { return backgroundSourceChannel; }
            set
            {
                backgroundSourceChannel = value;
                SubItems[1].Text = value == null ? string.Empty : value.ToString();
            }
        }
    }
}
