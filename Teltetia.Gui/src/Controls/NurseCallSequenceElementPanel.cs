/*
 * Base panel for one element of a nurse-call sequence, holding the protocol, rule and element
 * being edited and showing a numbered type label. Pressing the panel or its label raises Selected,
 * and dragging with the left button starts a move or copy drag that carries the panel. The close
 * picture raises Deleted. Subclasses fill in the context, add their own editor and call
 * RaiseModifiedEvent after writing a change to the element.
 */
using System;
using System.Windows.Forms;
using Teltetia.Core;
using Teltetia.Resource;

namespace Teltetia.Gui.Controls
{
    public partial class NurseCallSequenceElementPanel : UserControl
    {
        private bool ignoreChanges;
        private NurseCallProtocolDefinition protocol;
        private NurseCallRule rule;
        private NurseCallSequenceElement element;
        private bool selected;
        private bool isDirty;

        #region Properties

        public bool IsDirty
        {
            get { return isDirty; }
            protected set { isDirty = value; }
        }

        public bool IgnoreChanges
        {
            get { return ignoreChanges; }
            set { ignoreChanges = value; }
        }

        public NurseCallProtocolDefinition Protocol
        {
            get { return protocol; }
            set { protocol = value; }
        }

        public NurseCallRule Rule
        {
            get { return rule; }
            set { rule = value; }
        }

        public NurseCallSequenceElement Element
        {
            get { return element; }
            set { element = value; }
        }

        /// <summary>
        /// Writes through to the element and relabels it, so Element must be set first. For
        /// example, index 0 on a Text element shows "1. " followed by the custom-text resource
        /// string.
        /// </summary>
        public int Index
        {
            get { return element.Index; }
            set
            {
                element.Index = value;
                elementLabel.Text = (element.Index + 1) + ". " + GetTypeResourceString(); 
            }
        }

        public bool IsSelected
        {
            get { return selected; }
            set { selected = value; }
        }

        #endregion

        /// <summary>
        /// Protected, so only subclasses create panels, and their own InitializeComponent adds
        /// their editor after this one has run.
        /// </summary>
        protected NurseCallSequenceElementPanel()
        {
            InitializeComponent();
        }

        #region Events

        public event Action<NurseCallSequenceElementPanel> Selected;
        public event Action<NurseCallSequenceElementPanel> Deleted;
        public event Action Modified;

        #endregion
        
        public virtual void SetEntityDetail()
        {
        }

        public virtual void ReleaseEventHandlers()
        {
        }

        /// <summary>
        /// Both range types share one label, and any other element type throws.
        /// </summary>
        private string GetTypeResourceString()
        {
            switch (element.ElementType)
            {
                case NurseCallElementType.Text:       return Teltetia.Resource.Resources.IdCustomText;
                case NurseCallElementType.TextFromField:    return Teltetia.Resource.Resources.IdTextFromField;
                case NurseCallElementType.TextRange:        return Teltetia.Resource.Resources.IdRange;
                case NurseCallElementType.AudioFile:        return Teltetia.Resource.Resources.IdAudioFile;
                case NurseCallElementType.AudioFromField:       return Teltetia.Resource.Resources.IdAudioFromField;
                case NurseCallElementType.AudioFileRange:       return Teltetia.Resource.Resources.IdRange;
                default: throw new ApplicationException("Unexpected Nurse Call Element Type in NurseCallSequenceElementPanel");
            }
        }

        protected void OnMouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Selects the panel before dragging, and does so on every move event while the
                // left button is held.
                OnMouseDown(e);
                var allowed = DragDropEffects.Move;

                // Holding Ctrl when the drag starts turns it into a copy.
                if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
                {
                    allowed = DragDropEffects.Copy;
                }

                // The data is an array of panels, so a drop target reads it as
                // NurseCallSequenceElementPanel[]. DoDragDrop returns only once the drag ends.
                DoDragDrop(new[] {this}, allowed);
            }
        }

        /// <summary>
        /// Handler wired to the label's MouseDown, so a press on the label selects the panel too.
        /// </summary>
        protected void OnMouseDown(object sender, MouseEventArgs e)
        {
            OnMouseDown(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (Selected != null)
            {
                Selected(this);
            }
        }

        private void closeButton_Click(object sender, EventArgs e)
        {
            if (Deleted != null)
            {
                Deleted(this);
            }
        }

        /// <summary>
        /// Does nothing when no one has subscribed.
        /// </summary>
        protected void RaiseModifiedEvent()
        {
            if (Modified != null)
            {
                Modified();
            }
        }
    }

}
