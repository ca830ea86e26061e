/*
 * Extends IdEntity with one settable Category reference, stored as given without checks.
 */
using System;


namespace Teltetia.Core
{
    [Serializable]
    public class BaseZone : IdEntity
    {
        private Category category;

        public Category Category
        {
            get { return category; }
            set { category = value; }
        }
    }
}
