using System.Windows.Forms;
using Teltetia.Core;
using Teltetia.Gui.Services;
using Teltetia.Resource;

namespace Teltetia.Gui.Security
{
    /// <summary>
    /// PinGroupItem is a ListViewItem to hold a pin group.
    /// </summary>
    public class PinGroupItem : ListViewItem
    {
        private readonly PinGroup pinGroup;

        private readonly ListViewItem.ListViewSubItem descriptionItem;

        /// <summary>
        /// Constructor.
        /// </summary>
        public PinGroupItem(PinGroup pinGroup)
        {
            this.pinGroup = pinGroup;

            // The description sub-item is kept so Refresh can update it in place.
            this.descriptionItem = this.SubItems.Add(pinGroup.Description);

            this.ImageIndex = ImageService.GetImageIndex("placeholder.bmp");

            // Refresh fills the name, so the item shows current data as soon as it is built.
            this.Refresh();
        }

        /// <summary>
        /// PinGroup attached to this item entity.
        /// </summary>
        public PinGroup PinGroup
        {
            get { return this.pinGroup; }
        }

        /// <summary>
        /// Update UI with attached entity.
        /// </summary>
        public void Refresh()
        {
            this.Text = pinGroup.Name;
            this.descriptionItem.Text = pinGroup.Description;
        }
    }
}
