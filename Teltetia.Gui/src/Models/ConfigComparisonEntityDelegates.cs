using Teltetia.Gui.Config.Comparison;

namespace Teltetia.Gui.Models
{
    /// <summary>
    /// Config comparison entity added handler.
    /// </summary>
    /// <param name="parentConfigComparisonEntity">The parent entity.</param>
    /// <param name="addedConfigComparisonEntity">The added entity.</param>
    public delegate void ConfigComparisonEntityAddedHandler(ConfigComparisonEntity parentConfigComparisonEntity, ConfigComparisonEntity addedConfigComparisonEntity);

    /// <summary>
    /// Config comparison entity deleted handler.
    /// </summary>
    /// <param name="parentConfigComparisonEntity">The parent entity.</param>
    /// <param name="deletedConfigComparisonEntity">The deleted entity.</param>
    public delegate void ConfigComparisonEntityDeletedHandler(ConfigComparisonEntity parentConfigComparisonEntity, ConfigComparisonEntity deletedConfigComparisonEntity);

    /// <summary>
    /// Config comparison entity updated handler.
    /// </summary>
    /// <param name="configComparisonEntity">The updated entity.</param>
    public delegate void ConfigComparisonEntityUpdatedHandler(ConfigComparisonEntity configComparisonEntity);
}
