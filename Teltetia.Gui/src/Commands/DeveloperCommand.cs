/*
 * Base for developer commands; it only files them under the developer category.
 */
using Teltetia.Resource;
using Teltetia.Gui.Commands;


namespace Teltetia.Gui.Commands
{
	public abstract class DeveloperCommand : SecureCommand
	{
		public DeveloperCommand()
		{
			this.Category = Resources.IdCommandsDeveloper;
		}
	}
}
