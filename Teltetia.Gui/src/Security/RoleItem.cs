/*
 * Shows one Role in a ListView as its RoleName with the users.bmp image, and keeps the Role object
 * so code holding the item can reach the record.
 */
using System;
using System.Windows.Forms;
using Teltetia.Core;

namespace Teltetia.Gui.Security
{
    [Serializable]
    public class RoleItem : ListViewItem
    {
        private Role _role;

        public RoleItem(Role role)
        {
            _role = role;
            Text = role.RoleName;
            ImageIndex = Teltetia.Gui.Services.ImageService.GetImageIndex("users.bmp");
        }

        public Role Role
        {
            get { return _role; }
            set { _role = value; }
        }
    }
}
