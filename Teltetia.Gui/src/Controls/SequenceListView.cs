/*
 * Lists sequences and keeps SelectedSequence in step with the item whose selection last changed,
 * read from that item's Tag. When Delete is released with items selected and the control is not
 * restricted, it raises SequenceDeleted. Ctrl+A selects every item. World is only stored and
 * returned here.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.Windows.Forms;

using Teltetia.Core;
using Teltetia.Gui.Commands;
using Teltetia.Gui.Security;
using Teltetia.Gui.Services;

#endregion

namespace Teltetia.Gui.Controls
{
    public class SequenceListView : ListView, ISecuredControl
    {
        #region Private Fields

        private World mWorld;
        private UpdatableTTSSequence mSelectedSequence;
        private System.ComponentModel.IContainer components;

        #endregion

        #region Constructors

        public SequenceListView()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Only this constructor hooks the selection and key-up handlers, so a list built with the
        /// parameterless constructor neither tracks SelectedSequence nor raises SequenceDeleted.
        /// ReleaseEventHandlers removes the same two handlers.
        /// </summary>
        public SequenceListView(IContainer container)
        {
            container.Add(this);

            this.InitializeComponent();

            this.ItemSelectionChanged += new ListViewItemSelectionChangedEventHandler(OnItemSelectionChanged);
            this.KeyUp += new KeyEventHandler(OnSequenceListKeyUp);
        }
        #endregion

        #region Public Properties

        public World World 
        {
            get { return mWorld; }
            set { mWorld = value; } 
        }

        public UpdatableTTSSequence SelectedSequence
        {
            get { return mSelectedSequence; }
            set { mSelectedSequence = value; }
        }

        /// <summary>
        /// Hidden from the property grid and from designer serialisation, so it is only set in
        /// code. While it is true, the Delete key raises nothing.
        /// </summary>
        private bool restricted;
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool Restricted
        {
            get { return restricted; }
            set { restricted = value; }
        }
        #endregion

        public event EventHandler SequenceDeleted;

        #region Destructor

        public void ReleaseEventHandlers()
        {
            ItemSelectionChanged -= new ListViewItemSelectionChangedEventHandler(OnItemSelectionChanged);
            this.KeyUp -= new KeyEventHandler(OnSequenceListKeyUp);
        }
        #endregion

        #region Event Handling               
        private void OnItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            // A Tag of another type, or no Tag, sets SelectedSequence to null through the as cast.
            // The event also fires on deselection, so the value follows whichever item changed
            // last, not necessarily one that is still selected.
            this.SelectedSequence = e.Item.Tag as UpdatableTTSSequence;
        }
        
        private void OnSequenceListKeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                if (this.Restricted)
                    return;

                if (this.SelectedItems.Count > 0)
                {
                    // The original sender and key arguments are passed through, so a handler must
                    // read SelectedItems itself to know what to delete.
                    if (SequenceDeleted != null) SequenceDeleted(sender, e);
                }
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Base handling runs first so KeyDown subscribers still see every key, Ctrl+A
            // included.
            base.OnKeyDown(e);

            if (e.KeyCode == Keys.A && e.Control)
            {
                foreach (ListViewItem item in this.Items)
                {
                    item.Selected = true;
                }               
            }
        }
        #endregion 

        #region Dispose

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        #endregion
    }
}
