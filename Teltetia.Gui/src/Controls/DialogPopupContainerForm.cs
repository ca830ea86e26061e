/*
 * A popup form that always shows an OK button and a caption-style close button. Whether the form
 * can be resized follows the owner's PopupSizeable setting.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Popup;

namespace Teltetia.Gui.Controls
{
    public class DialogPopupContainerForm : PopupContainerForm
    {
        public DialogPopupContainerForm(DevExpress.XtraEditors.PopupContainerEdit ownerEdit) :
            base(ownerEdit)
        {
        }

        private DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit Properties
        {
            get { return OwnerEdit.Properties; }
        }

        protected override void SetupButtons()
        {
            // These flags are set before AllowSizing so that the size-bar check below sees their
            // final values.
            fShowOkButton = true;
            fCloseButtonStyle = BlobCloseButtonStyle.Caption;

            // When the owner has no settings object, resizing is allowed by default.
            if (Properties != null)
                AllowSizing = Properties.PopupSizeable;
            else
                AllowSizing = true;

            if (!AllowSizing && !fShowOkButton && fCloseButtonStyle == BlobCloseButtonStyle.None)
                ViewInfo.ShowSizeBar = false;
        }
    }
}
