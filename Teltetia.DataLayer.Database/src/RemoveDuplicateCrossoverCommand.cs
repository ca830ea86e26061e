/*
 * Defines a command whose Execute leaves configuration and database unchanged.
 */
using Teltetia.Core;

namespace Teltetia.DataLayer.Database
{
    internal class RemoveDuplicateCrossoverCommand : BaseCommand
    {
        public override void Execute()
        {
        }
    }
}
