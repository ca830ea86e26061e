/*
 * Base for command scripts: SchemaUpdateCommand sets Universe and ConversionInfo on an instance,
 * then calls Execute.
 */
using Teltetia.Core;

namespace Teltetia.DataLayer.Database
{
    internal class BaseCommand
    {
        private Universe universe;
        private ProjectConversionInfo conversionInfo;

        public ProjectConversionInfo ConversionInfo
        {
            get => conversionInfo;
            set => conversionInfo = value;
        }

        public Universe Universe
        {
            get => universe;
            set => universe = value;
        }

        /// <summary>
        /// Does nothing here; each command script overrides it.
        /// </summary>
        public virtual void Execute()
        { }
    }
}
