/*
 * Adds a page code to a world. The code's World is set and the code joins World.PageCodes before
 * both the generic and the page-code added notifications fire.
 */
using Teltetia.Core;

namespace Teltetia.BusinessLayer.Commands
{
    public class AddPageCodeCommand : WorldBaseCommand
    {
        private PageCode pageCode;

        public AddPageCodeCommand(World world, PageCode pageCode) : base(world)
        {
            this.pageCode = pageCode;
        }

        public override void Execute()
        {
            pageCode.World = World;
            World.PageCodes.Add(pageCode);
            OnEntityAdded(this, pageCode);
            ObserverService.OnPageCodeAdded(this, pageCode);
        }


    }
}
