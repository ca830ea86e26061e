/*
 * Base row data for the application's tree views. It holds text columns, an image index, progress
 * as a number and as text, and an ID and parent ID that link rows into a hierarchy. Each display
 * property raises PropertyChanged with its own name only when the value actually changes, so bound
 * controls refresh once per change. ID and ParentID change without any notification. Subclasses
 * call NotifyPropertyChanged for their own properties in the same way.
 */
using System.ComponentModel;

namespace Teltetia.Gui.Models
{
    public class TreeNodeData : INotifyPropertyChanged
    {
        private string itemText;
        private string deviceIdText;
        private string deviceTypeText;
        private string descriptionText;
        private string statusText;
        private string configStatusText;
        private string firmwareVersionText;
        private int id;
        private int parentId;
        private int imageIndex;
        private int progress;
        private string progressText;

        /// <summary>
        /// All other text fields stay null until they are set; the constructors differ only in how
        /// many columns they fill.
        /// </summary>
        public TreeNodeData(string itemText)
        {
            this.itemText = itemText;
        }

        public TreeNodeData(string itemText, string deviceIdText)
        {
            this.itemText = itemText;
            this.deviceIdText = deviceIdText;
        }

        /// <summary>
        /// Description, status and config status stay null with this constructor.
        /// </summary>
        public TreeNodeData(string itemText, string deviceIdText, string deviceTypeText, string firmwareVersionText)
        {
            this.itemText = itemText;
            this.deviceIdText = deviceIdText;
            this.deviceTypeText = deviceTypeText;
            this.firmwareVersionText = firmwareVersionText;
        }

        public TreeNodeData(string itemText, string deviceIdText, string deviceTypeText, string descriptionText, string statusText, string configStatusText, string firmwareVersionText)
        {
            this.itemText = itemText;
            this.deviceIdText = deviceIdText;
            this.deviceTypeText = deviceTypeText;
            this.descriptionText = descriptionText;
            this.statusText = statusText;
            this.configStatusText = configStatusText;
            this.firmwareVersionText = firmwareVersionText;
        }

        public string ItemText
        {
            get { return itemText; }
            set
            {
                // String inequality compares contents, so assigning an equal string raises
                // nothing. Changing from null to an empty string does raise an event.
                if (itemText != value)
                {
                    itemText = value;
                    NotifyPropertyChanged("ItemText");
                }
            }
        }

        public string DeviceTypeText
        {
            get { return deviceTypeText; }
            set
            {
                if (deviceTypeText != value)
                {
                    deviceTypeText = value;
                    NotifyPropertyChanged("DeviceTypeText");
                }
            }
        }

        public string DescriptionText
        {
            get { return descriptionText; }
            set
            {
                if (descriptionText != value)
                {
                    descriptionText = value;
                    NotifyPropertyChanged("DescriptionText");
                }
            }
        }

        public string StatusText
        {
            get { return statusText; }
            set
            {
                if (statusText != value)
                {
                    statusText = value;
                    NotifyPropertyChanged("StatusText");
                }
            }
        }

        public string ConfigStatusText
        {
            get { return configStatusText; }
            set
            {
                if (configStatusText != value)
                {
                    configStatusText = value;
                    NotifyPropertyChanged("ConfigStatusText");
                }
            }
        }

        public string FirmwareVersionText
        {
            get { return firmwareVersionText; }
            set
            {
                if (firmwareVersionText != value)
                {
                    firmwareVersionText = value;
                    NotifyPropertyChanged("FirmwareVersionText");
                }
            }
        }

        /// <summary>
        /// Settable here even though subclasses pass it at construction; WorldTreeNodeData
        /// refreshes it through this setter.
        /// </summary>
        public string DeviceIdText
        {
            get { return deviceIdText; }
            set
            {
                if (deviceIdText != value)
                {
                    deviceIdText = value;
                    NotifyPropertyChanged("DeviceIdText");
                }
            }
        }

        /// <summary>
        /// Raises no notification, so a bound view sees a new ID only when it re-reads the row.
        /// </summary>
        public int ID
        {
            get { return id; }
            set { id = value; }
        }

        public int ParentID
        {
            get { return parentId; }
            set { parentId = value; }
        }

        /// <summary>
        /// Defaults to 0, so a row whose index is never set shows image 0.
        /// </summary>
        public int ImageIndex
        {
            get { return imageIndex; }
            set
            {
                if (imageIndex != value)
                {
                    imageIndex = value;
                    NotifyPropertyChanged("ImageIndex");
                }
            }
        }

        /// <summary>
        /// Gets/sets the progress as a percentage
        /// </summary>
        public int Progress
        {
            // The value is stored as given; nothing here limits it to the 0 to 100 range.
            get { return progress; }
            set
            {
                if (progress != value)
                {
                    progress = value;
                    NotifyPropertyChanged("Progress");
                }
            }
        }

        public string ProgressText
        {
            get { return progressText; }
            set
            {
                if (progressText != value)
                {
                    progressText = value;
                    NotifyPropertyChanged("ProgressText");
                }
            }
        }

        /// <summary>
        /// Called when a property has changed.
        /// </summary>
        /// <param name="propertyName"></param>
        protected void NotifyPropertyChanged(string propertyName)
        {
            // With no subscribers nothing is raised. Otherwise each change passes this object as
            // the sender, together with the property name.
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Used to determine if a specific property wants to be notified when it changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
    }
}
