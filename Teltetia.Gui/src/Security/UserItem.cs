/*
 * A ListView row that shows one User by name, with a user icon, and holds the User for later use.
 */
#region Using Directives

using System;
using System.Windows.Forms;
using Teltetia.Core;
using Teltetia.Gui.Services;
using Teltetia.Resource;

#endregion

namespace Teltetia.Gui.Security
{
    [global::System.Serializable]
    public class UserItem : ListViewItem
    {
        /// <summary>
        /// Setting User after construction does not update Text, so the row keeps showing the first
        /// user's name.
        /// </summary>
        private User _user = null;

        public UserItem(User user)
        {
            this._user = user;
            this.Text = user.UserName;
            this.ImageIndex = ImageService.GetImageIndex("user.bmp");
        }

        /// <summary>
        /// Gets and sets the User object.
        /// </summary>
        public User User
        {
            get { return this._user; }
            set { this._user = value; }
        }
    }
}
