using Teltetia.Core;
using Teltetia.Gui.Commands;
using Teltetia.Gui.Config;
using Teltetia.Network.Services;
using Teltetia.Resource;
using Teltetia.Gui.Config.Comparison;
using Teltetia.Gui.Services;

namespace Teltetia.Gui.Models
{
}
