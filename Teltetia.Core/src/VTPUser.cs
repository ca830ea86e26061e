/*
 * A universe-level user record holding a password value in encrypted form, which starts as an
 * empty string, and a seed string, which starts as null.
 */
using System;

namespace Teltetia.Core
{
    [Serializable]
    public class VTPUser : UniverseEntity
    {
        private String encryptedPassword = String.Empty;

        private string seed;

        public String EncryptedPassword
        {
            get { return encryptedPassword; }
            set { encryptedPassword = value; }
        }

        public String Seed
        {
            get { return seed; }
            set { seed = value; }
        }
    }
}
