/*
 * Keeps an MS1's serial-port settings and its RS232XmlProxy in step in both directions. UpdateXml
 * adopts a supplied proxy, stores its serialized bytes, and copies the enable flag and line
 * settings onto the device. CompileXml builds a new proxy from the device's settings, stamps it
 * with version data from Project.Universe.LastConfig plus the given build number and time, and
 * serializes it last so the bytes match the proxy.
 */
using System;
using System.Xml;
using System.Xml.Schema;
using Teltetia.Core;
using Teltetia.Core.Xml;

namespace Teltetia.BusinessLayer.Managers
{
    public static class RS232Manager
    {
        public static void UpdateXml(MS1 ms1, RS232XmlProxy xmlProxy)
        {
            ms1.RS232ConfigFile.XmlProxy = xmlProxy;
            // The bytes are made from the proxy exactly as supplied, before any of its values are
            // copied onto the device.
            ms1.RS232ConfigFile.XmlBytes = Framework.Xml.GenericXmlStreamer.RunSerializationToBytes<RS232XmlProxy>(ms1.RS232ConfigFile.XmlProxy);

            ms1.RS232Enabled = ms1.RS232ConfigFile.XmlProxy.RS232Enabled;

            ms1.RS232Settings.BaudRate = ms1.RS232ConfigFile.XmlProxy.BaudRate;

            ms1.RS232Settings.StopBits = ms1.RS232ConfigFile.XmlProxy.StopBits;
            ms1.RS232Settings.Parity = ms1.RS232ConfigFile.XmlProxy.Parity;
            ms1.RS232Settings.DataBits = ms1.RS232ConfigFile.XmlProxy.DataBits;
            ms1.RS232Settings.FlowControl = ms1.RS232ConfigFile.XmlProxy.FlowControl;
        }

        public static void CompileXml(MS1 ms1, UInt32 guiBuildNumber, DateTime generationTime)
        {
            // The constructor takes only the five line settings; RS232Enabled and the version
            // fields are set afterwards, all before the final serialization.
            ms1.RS232ConfigFile.XmlProxy = new RS232XmlProxy(ms1.RS232Settings.BaudRate, ms1.RS232Settings.StopBits, ms1.RS232Settings.Parity, ms1.RS232Settings.DataBits, ms1.RS232Settings.FlowControl);

            ms1.RS232ConfigFile.XmlProxy.DateOfGeneration = generationTime;
            ms1.RS232ConfigFile.XmlProxy.ProjectCompilationTime = Project.Universe.LastConfig.ConfigVersion.ProjectCompilationTime;
            ms1.RS232ConfigFile.XmlProxy.ProjectCreationTime = Project.Universe.LastConfig.ConfigVersion.ProjectCreationTime;
            ms1.RS232ConfigFile.XmlProxy.SourceMachine = Project.Universe.LastConfig.ConfigVersion.SourceMachine;

            ms1.RS232ConfigFile.XmlProxy.ConfigVersionNumber = Project.Universe.LastConfig.ConfigVersion.Version;

            ms1.RS232ConfigFile.XmlProxy.RS232Enabled = ms1.RS232Enabled;
            ms1.RS232ConfigFile.XmlProxy.WasCreatedInAReleaseVersion = Project.IsTeltetiaReleaseVersion;
            ms1.RS232ConfigFile.XmlProxy.GUIVersionNumber = guiBuildNumber;

            ms1.RS232ConfigFile.XmlBytes = Framework.Xml.GenericXmlStreamer.RunSerializationToBytes<RS232XmlProxy>(ms1.RS232ConfigFile.XmlProxy);
        }
    }
}
