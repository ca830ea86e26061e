/*
 * Copies a category's name and its default-category flag onto another category.
 */
using Teltetia.Core;

namespace Teltetia.BusinessLayer.Clipboard
{
    public class CopyCategory : CopyBaseEntity<Category>
    {
        public override void Copy(Category source, Category target)
        {
            target.Name = source.Name;
            target.IsDefaultCategory = source.IsDefaultCategory;
        } 
    }
}
