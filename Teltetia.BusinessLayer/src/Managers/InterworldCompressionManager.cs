/*
 * Converts each world's downlink and uplink link quality to and from a shared XML proxy list.
 * CompileXml builds one proxy per world, with each quality resolved against the universe defaults
 * and flags recording which ones were Default. It serializes the list once and stores the same
 * bytes on every world. UpdateXml takes such a list back, attaches it to a world and restores that
 * world's qualities from its own entry, turning flagged entries back into Default rather than the
 * resolved value.
 */
using System;
using Teltetia.Core;
using Teltetia.Core.Xml;
using Teltetia.Devices;
using Teltetia.Framework.Xml;

namespace Teltetia.BusinessLayer.Managers
{
    public static class InterworldCompressionManager
    {
        public static void UpdateXml(World world, InterworldCompressionXmlProxyList xmlProxyList)
        {
            world.InterworldCompressionConfigFile.XmlProxy = xmlProxyList;
            foreach (InterworldCompressionXmlProxy proxy in xmlProxyList)
            {
                // Only the entry whose WorldId matches changes the world. If no entry matches, the
                // list is attached but XmlBytes and both qualities keep their old values.
                if (proxy.WorldId == world.Id)                
                {
                    world.InterworldCompressionConfigFile.XmlBytes = GenericXmlStreamer.RunSerializationToBytes(world.InterworldCompressionConfigFile.XmlProxy);
                    // The default flag takes precedence over the stored quality, because
                    // CompileXml already replaced a Default value with the universe default.
                    if (proxy.IsDefaultDownLinkQuality)
                    {
                        world.DownlinkQuality = LinkQuality.Default;
                    }
                    else
                    {
                        world.DownlinkQuality = proxy.DownLinkQuality;
                    }
                    if (proxy.IsDefaultUpLinkQuality)
                    {
                        world.UplinkQuality = LinkQuality.Default;
                    }
                    else
                    {
                        world.UplinkQuality = proxy.UplinkQuality;
                    }
                }
            }
        }

        public static void CompileXml(Universe universe, uint guiBuildNumber, DateTime generationTime)
        {
            InterworldCompressionXmlProxyList xmlProxyList = new InterworldCompressionXmlProxyList();

            // Add a proxy file for each world in this project even if the config ends up being stored in only 1 world's folder.  Gather the files and we'll stick them all in to each world
            // later.
            foreach (World world in universe.Worlds)
            {
                // For example, a world set to Default in a universe whose default is High gets
                // High in its proxy, with its default flag set to true.
                LinkQuality worldDownlinkQuality = world.DownlinkQuality == LinkQuality.Default ? universe.DefaultDownlinkQuality : world.DownlinkQuality;
                LinkQuality worldUplinkQuality = world.UplinkQuality == LinkQuality.Default ? universe.DefaultUplinkQuality : world.UplinkQuality;

                InterworldCompressionXmlProxy proxy = new InterworldCompressionXmlProxy(world.Id, world.Name, worldDownlinkQuality, worldUplinkQuality, world.DownlinkQuality == LinkQuality.Default, world.UplinkQuality == LinkQuality.Default);

                // Update base class stuff
                proxy.DateOfGeneration = generationTime;
                proxy.ProjectCompilationTime = Project.Universe.LastConfig.ConfigVersion.ProjectCompilationTime;
                proxy.ProjectCreationTime = Project.Universe.LastConfig.ConfigVersion.ProjectCreationTime;
                proxy.SourceMachine = Project.Universe.LastConfig.ConfigVersion.SourceMachine;
                proxy.ConfigVersionNumber = Project.Universe.LastConfig.ConfigVersion.Version;
                proxy.WasCreatedInAReleaseVersion = Project.IsTeltetiaReleaseVersion;
                proxy.GUIVersionNumber = guiBuildNumber;

                xmlProxyList.Add(proxy);
            }

            // Serialized once, after every world has been added, so each world receives identical
            // bytes that hold the entries for all worlds.
            byte[] mirrorFileContents = GenericXmlStreamer.RunSerializationToBytes(xmlProxyList);  

            // Add the mirror file to all worlds
            foreach (World world in universe.Worlds)
            {
                world.InterworldCompressionConfigFile.XmlBytes = mirrorFileContents;
            }
        }
    }
}
