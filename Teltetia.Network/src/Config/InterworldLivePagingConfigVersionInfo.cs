/*
 * Version record for a live paging config that adds nothing to ConfigFileVersion; both
 * constructors pass their arguments straight through.
 */
using System;

namespace Teltetia.Network.Config
{
    public class InterworldLivePagingConfigVersionInfo : ConfigFileVersion
    {
        public InterworldLivePagingConfigVersionInfo() : base()
        {
        }

        public InterworldLivePagingConfigVersionInfo(ConfigId configVersion, DateTime dateOfGeneration) : base(configVersion, dateOfGeneration)
        {
        }
   
    }
}
