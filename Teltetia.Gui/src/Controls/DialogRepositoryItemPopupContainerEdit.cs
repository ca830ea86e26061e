/*
 * Holds the settings for DialogPopupContainerEdit. The static constructor registers the editor
 * once. The instance constructor sets dialog-like defaults. SetPopupControl wraps any control in a
 * fresh PopupContainerControl and sets the popup's starting size.
 */
using System;
using System.ComponentModel;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors;
using System.Windows.Forms;
using System.Drawing;
using DevExpress.XtraEditors.ButtonPanel;
using DevExpress.XtraEditors.Popup;

namespace Teltetia.Gui.Controls
{
    public class DialogRepositoryItemPopupContainerEdit : RepositoryItemPopupContainerEdit
    {
        /// <summary>
        /// Must match the name used in the registration below and in
        /// DialogPopupContainerEdit.EditorTypeName, because the registry entries are keyed by this
        /// string.
        /// </summary>
        public const string PopupContainerEditName = "DialogPopupContainerEdit";
        
        /// <summary>
        /// Holds the container from the most recent SetPopupControl call; each call replaces it.
        /// </summary>
        PopupContainerControl popupContainer;

        static DialogRepositoryItemPopupContainerEdit()
        {
            Register(typeof(DialogRepositoryItemPopupContainerEdit));
        }

        /// <summary>
        /// The popup can be resized, closes on a click outside it and has a close button. Typing in
        /// the text box is disabled, so a value can only be chosen through the popup.
        /// </summary>
        public DialogRepositoryItemPopupContainerEdit() : 
            base()
        {
            PopupSizeable = true;
            CloseOnOuterMouseClick = true;
            ShowPopupCloseButton = true;
            TextEditStyle = TextEditStyles.DisableTextEditor;
            ReadOnly = false;
        }

        public override string EditorTypeName
        {
            get
            {
                return PopupContainerEditName;
            }
        }

        /// <summary>
        /// Maps the editor name to the editor type, the settings type passed in, the view info and
        /// the painter.
        /// </summary>
        private static void Register(Type repositoryItemPopupContainerEditType)
        {
            EditorClassInfo editorClassInfo = new EditorClassInfo(PopupContainerEditName,
             typeof(DialogPopupContainerEdit),
             repositoryItemPopupContainerEditType,
             typeof(PopupContainerEditViewInfo),
             new ButtonEditPainter(),
             true);
            EditorRegistrationInfo.Default.Editors.Add(editorClassInfo);
        }

        /// <summary>
        /// Creates a new PopupContainerControl containing the specified control, and sets the popup container size. 
        /// </summary>
        /// <param name="popupControl">A User control to be displayed as the popup content.</param>
        /// <param name="popupFormSize">Specifies the default size of the popup form, in pixels.</param>
        public void SetPopupControl(Control popupControl, Size popupFormSize)
        {
            // Each call creates a new container. The previous PopupControl assignment is
            // overwritten.
            popupContainer = new PopupContainerControl();
            popupContainer.Controls.Add(popupControl);
            PopupControl = popupContainer;
            PopupFormSize = popupFormSize;
            // The minimum size is set to the given size, so the user can enlarge the popup but
            // never shrink it below that. For example, passing 358x126 keeps the popup at least
            // 358x126.
            PopupFormMinSize = PopupFormSize;
        }
    }
}
