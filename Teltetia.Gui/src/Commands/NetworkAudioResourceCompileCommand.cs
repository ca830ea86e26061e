using System.Collections.Generic;
using Teltetia.BusinessLayer;
using Teltetia.Core;
using Teltetia.Gui.Config;
using Teltetia.Gui.Services;
using Teltetia.Resource;

namespace Teltetia.Gui.Commands
{
    /// <summary>
    /// Class NetworkAudioResourceCompileCommand.
    /// </summary>
    public class NetworkAudioResourceCompileCommand : BaseCommand 
    {

        /// <summary>
        /// The results of network audio resource compilation
        /// </summary>
        private Dictionary<World, ResultsOfNetworkAudioResourceCompilation> resultsOfNetworkAudioResourceCompilation;

        /// <summary>
        /// Initializes a new instance of the <see cref="NetworkAudioResourceCompileCommand"/> class.
        /// </summary>
        public NetworkAudioResourceCompileCommand()
        {
            Name = Resources.IdCompile;
            Category = Resources.IdCommandsConfig;
        }

        /// <summary>
        /// Gets the results of network audio resource compilation.
        /// </summary>
        /// <value>The results of network audio resource compilation.</value>
        public Dictionary<World, ResultsOfNetworkAudioResourceCompilation> ResultsOfNetworkAudioResourceCompilation
        {
            // Null until the first Execute that passes the permission check. A denied run keeps
            // the previous results.
            get { return resultsOfNetworkAudioResourceCompilation; }
        }

        /// <summary>
        /// Executes this instance.
        /// </summary>
        public override void Execute()
        {
            base.Execute();
            // The check comes before any work, so a denied run shows the error and leaves earlier
            // results untouched.
            if (Project.HasCompilePermission == false)
            {
                MessageService.ShowError(Resources.IdCompilePermissionDenied);
                return;
            }
            // Each run starts a fresh dictionary, so results never mix across runs.
            resultsOfNetworkAudioResourceCompilation = new Dictionary<World, ResultsOfNetworkAudioResourceCompilation>();
            foreach (World world in Project.Universe.Worlds)
            {
                // A new compiler is made for each world, so no state carries from one world to the
                // next.
                NetworkAudioResourceCompiler networkAudioResourceCompiler = new NetworkAudioResourceCompiler();
                ResultsOfNetworkAudioResourceCompilation r = networkAudioResourceCompiler.CompileNetworkAudioResourcesForWorld(world, Project.Universe.ProjectInfo.OptimiseBackgroundCobraNetBundleAllocation);
                // Dictionary.Add throws if the same World appears twice in Universe.Worlds.
                resultsOfNetworkAudioResourceCompilation.Add(world, r);
            }
        }
    }
}
