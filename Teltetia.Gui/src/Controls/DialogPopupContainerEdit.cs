/*
 * A popup editor whose drop-down is a DialogPopupContainerForm. The static constructor adds a
 * registry entry under "DialogPopupContainerEdit", pairing this editor with
 * DialogRepositoryItemPopupContainerEdit for its settings, PopupContainerEditViewInfo for its view
 * info and a ButtonEditPainter for drawing.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Popup;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.ViewInfo;

namespace Teltetia.Gui.Controls
{
    public partial class DialogPopupContainerEdit : PopupContainerEdit
    {
        public DialogPopupContainerEdit()
            : base()
        {
        }

        /// <summary>
        /// Returns null when no popup control is assigned, so no popup form is built. Otherwise it
        /// returns the dialog-style form, which wraps this editor.
        /// </summary>
        protected override PopupBaseForm CreatePopupForm()
        {
            if (Properties.PopupControl == null)
            {
                return null;
            }

            return new DialogPopupContainerForm(this);
        }

        public override string EditorTypeName
        {
            get { return "DialogPopupContainerEdit"; }
        }

        /// <summary>
        /// Runs once, before the type is first used, so the registry entry exists before any
        /// instance is created.
        /// </summary>
        static DialogPopupContainerEdit()
        {
            EditorClassInfo editorClassInfo = new EditorClassInfo("DialogPopupContainerEdit",
                typeof(DialogPopupContainerEdit),
                typeof(DialogRepositoryItemPopupContainerEdit),
                typeof(PopupContainerEditViewInfo),
                new ButtonEditPainter(),
                true);
            EditorRegistrationInfo.Default.Editors.Add(editorClassInfo);
        }
    }
}
