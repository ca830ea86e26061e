using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Teltetia.Gui.Models.Adapters
{
    /// <summary>
    /// Base class for adapters that expose entities to list and tree controls and notify them of property changes.
    /// </summary>
    public abstract class Adapter : INotifyPropertyChanged
    {
        /// <summary>
        /// Backing field for ID property.
        /// </summary>
        private int id;

        /// <summary>
        /// Backing field for ParentID property.
        /// </summary>
        private int parentId;

        /// <summary>
        /// Constructs an <see cref="Adapter"/>.
        /// </summary>
        protected Adapter()
        {
        }

        /// <summary>
        /// Raised when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Gets or sets the id of this adapter.
        /// </summary>
        public int ID
        {
            get { return id; }
            set { id = value; }
        }

        /// <summary>
        /// Gets or sets the id of the parent adapter.  Raises <see cref="PropertyChanged"/> when the value changes.
        /// </summary>
        public int ParentID
        {
            get { return parentId; }
            set
            {
                // The event is raised only on a real change, so writing the same value again
                // notifies nobody.
                if (parentId != value)
                {
                    parentId = value;
                    // The name is passed explicitly even though CallerMemberName would supply
                    // "ParentID" from this setter anyway.
                    RaisePropertyChanged("ParentID");
                }
            }
        }

        /// <summary>
        /// Gets or sets the image index for the user interface.
        /// </summary>
        public virtual int ImageIndex { get; set; }

        /// <summary>
        /// Gets or sets whether this adapter is selected.
        /// </summary>
        public bool Selected { get; set; }

        /// <summary>
        /// Invokes the <see cref="PropertyChanged"/> event.
        /// </summary>
        /// <param name="propertyName">Name of the changed property.</param>
        protected void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            // The null check guards against raising the event when no handler is attached; the
            // field is read twice, which is safe only on a single thread.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
