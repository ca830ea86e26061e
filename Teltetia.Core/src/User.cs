namespace Teltetia.Core
{
    using System;
    using System.Collections.ObjectModel;
    using System.Security.Cryptography;
    using System.Text;

    /// <summary>
    /// Defines a User.
    /// </summary>
    public class User
    {
        /// <summary>
        /// The user id.
        /// </summary>
        private int userId;

        /// <summary>
        /// The user password.
        /// </summary>
        private string password;

        /// <summary>
        /// The Role collection.
        /// </summary>
        private Collection<Role> roles;
        
        /// <summary>
        /// The user name.
        /// </summary>
        private string userName = string.Empty;

        /// <summary>
        /// Initializes a new instance of the User class.
        /// </summary>
        public User()
        {
            this.roles = new Collection<Role>();
        }

        /// <summary>
        /// Gets or sets the user id.
        /// </summary>
        public int UserId
        {
            get
            {
                return this.userId;
            }

            set
            {
                this.userId = value;
            }
        }

        /// <summary>
        /// Gets or sets the user name.
        /// </summary>
        public string UserName
        {
            get
            {
                return this.userName;
            }

            set
            {
                this.userName = value;
            }
        }

        /// <summary>
        /// Gets or sets the user's password.
        /// </summary>
        public string Password
        {
            get
            {
                return this.password;
            }

            set
            {
                this.password = value;
            }
        }

        /// <summary>
        /// Gets the user's role collection.
        /// </summary>
        public Collection<Role> Roles
        {
            get
            {
                return this.roles;
            }
        }

        /// <summary>
        /// Hashes a provided password.
        /// </summary>
        /// <param name="password">
        /// The password to hash.
        /// </param>
        /// <returns>
        /// A stringified 128 bit hash.
        /// </returns>
        public static string Hash(string password)
        {
            MD5CryptoServiceProvider MD5 = new MD5CryptoServiceProvider();
            byte[] hash = Encoding.Default.GetBytes(password);
            return BitConverter.ToString(MD5.ComputeHash(hash));
        }
    }
}
