/*
 * Turns two lists, non-Teltetia CobraNet bundles and non-Teltetia CobraNet devices, into an
 * indented UTF-8 XML document and rebuilds them from one, together with the header values the
 * proxy inherits from its base class. ToByteArray writes the header, then the bundles, then each
 * device with its receivers and transmitters. LoadFromXml reads them back in the same order and
 * replaces the list contents. Each receiver and transmitter assignment is stored as its runtime
 * class name plus a key, which is a device type id, a bundle number or a bundle index. On load the
 * name picks the assignment class, and the key is resolved against the World passed in or against
 * the bundles just read. The rest of the file declares those assignment classes, each fixing its
 * receiver or transmitter type in its constructor.
 */
namespace Teltetia.Core
{
    using Teltetia.Devices;
    using Teltetia.Resource;
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Text;
    using System.Xml;

    /// <summary>
    /// Class handles the serialization/deserialization of Non-Teltetia cobranet device entities in .vtw world file.
    /// </summary>
    public class NonTeltetiaDeviceXmlProxy : Teltetia.Core.Xml.BaseXMLProxy
    {
        #region Private fields

        /// <summary>
        /// Filled by ReadNonTeltetiaCobranetDevices and written by WriteNonTeltetiaCobraNetDevices;
        /// the property returns this same instance, so callers add devices to it directly.
        /// </summary>
        private BaseList<NonTeltetiaCobraNetDevice> nonTeltetiaCobraNetDevices;
        /// <summary>
        /// Also serves as the lookup table for FindNonTeltetiaBundle when receiver and transmitter
        /// assignments are resolved by bundle number.
        /// </summary>
        private BaseList<NonTeltetiaBundle> nonTeltetiaBundles;

        /// <summary>
        /// Shared by the writer and by ParseExact so times round-trip; the format has no fractional
        /// seconds or offset, so 12:30:45.600 is written as 12:30:45 and reloads without the
        /// fraction, with Kind unspecified.
        /// </summary>
        private const string dateTimeFormatString = "yyyy-MM-ddTHH:mm:ss";

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="Teltetia.Core.NonTeltetiaDeviceXmlProxy"/> class.
        /// </summary>
        public NonTeltetiaDeviceXmlProxy()
        {
            // Both lists start empty, so ToByteArray on a fresh proxy writes empty
            // NonTeltetiaBundles and NonTeltetiaCobraNetDevices elements.
            nonTeltetiaCobraNetDevices = new BaseList<NonTeltetiaCobraNetDevice>();
            nonTeltetiaBundles = new BaseList<NonTeltetiaBundle>();
        }

        #endregion

        #region Public properties

        /// <summary>
        /// Gets the Non-Teltetia Cobranet Bundle list.
        /// </summary>
        public BaseList<NonTeltetiaBundle> NonTeltetiaBundles
        {
            get { return nonTeltetiaBundles; }
        }

        /// <summary>
        /// Gets the non teltetia cobra net devices.
        /// </summary>
        public BaseList<NonTeltetiaCobraNetDevice> NonTeltetiaCobraNetDevices
        {
            get { return nonTeltetiaCobraNetDevices; }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Converts the current .VTW instance to a byte array of XML code.
        /// </summary>
        public byte[] ToByteArray()
        {
            // The writer targets a stream encoded as UTF-8 without a byte order mark, so the XML
            // declaration it emits names UTF-8, matching the returned bytes.
            MemoryStream stream = new MemoryStream();
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = true;
            settings.Encoding = new UTF8Encoding(false);

            using (XmlWriter writer = XmlWriter.Create(stream, settings))
            {
                writer.WriteStartDocument();
                writer.WriteStartElement("NonTeltetiaDeviceXmlProxy");
                // Header values come from the base proxy; the integers and the bool are written
                // with ToString and read back by LoadFromXml with uint.Parse, bool.Parse and
                // byte.Parse.
                writer.WriteElementString("ConfigVersionNumber", ConfigVersionNumber.ToString());
                writer.WriteElementString("SourceMachine", SourceMachine.ToString());
                // The three times use the fixed format and the invariant culture, so the text does
                // not depend on machine settings and matches ParseExact in LoadFromXml.
                writer.WriteElementString("ProjectCompilationTime", ProjectCompilationTime.ToString(dateTimeFormatString, DateTimeFormatInfo.InvariantInfo));
                writer.WriteElementString("ProjectCreationTime", ProjectCreationTime.ToString(dateTimeFormatString, DateTimeFormatInfo.InvariantInfo));
                writer.WriteElementString("GUIVersionNumber", GUIVersionNumber.ToString());
                writer.WriteElementString("WasCreatedInAReleaseVersion", WasCreatedInAReleaseVersion.ToString());
                writer.WriteElementString("DateOfGeneration", DateOfGeneration.ToString(dateTimeFormatString, DateTimeFormatInfo.InvariantInfo));
                // World is written as a number and read back with byte.Parse, so a value above 255
                // would throw OverflowException on reload.
                writer.WriteElementString("World", World.ToString());

                // Bundles are written before devices, the order in which LoadFromXml processes
                // them.
                WriteNonTeltetiaBundles(writer);
                WriteNonTeltetiaCobraNetDevices(writer);

                // Closes the root; disposing the writer at the end of the using block flushes
                // everything into the stream.
                writer.WriteEndElement();
                writer.WriteEndDocument();

            }

            // ToArray copies the whole buffer regardless of the stream position, and it runs after
            // the writer is disposed so every written byte is included.
            return stream.ToArray();
        }

        /// <summary>
        /// Loads the list of nonvocia cobranet devices and bundles from the specified xml document.
        /// </summary>
        /// <param name="document"></param>
        /// <param name="world"></param>
        public void LoadFromXml(XmlDocument document, World world)
        {
            // The absolute path only matches when the document element itself is
            // NonTeltetiaDeviceXmlProxy. Any other document leaves both lists and all header fields
            // untouched.
            XmlNode root = document.DocumentElement.SelectSingleNode(@"/NonTeltetiaDeviceXmlProxy");

            if(root != null)
            {
                // Every header element must exist and parse. root[...] returns null for a missing
                // child, and uint.Parse, ParseExact or bool.Parse throw on bad text, by which
                // point the earlier header fields have already been overwritten.
                ConfigVersionNumber = uint.Parse(root["ConfigVersionNumber"].InnerText);
                SourceMachine = uint.Parse(root["SourceMachine"].InnerText);
                ProjectCompilationTime = DateTime.ParseExact(root["ProjectCompilationTime"].InnerText, dateTimeFormatString, DateTimeFormatInfo.InvariantInfo);
                ProjectCreationTime = DateTime.ParseExact(root["ProjectCreationTime"].InnerText, dateTimeFormatString, DateTimeFormatInfo.InvariantInfo);
                GUIVersionNumber = uint.Parse(root["GUIVersionNumber"].InnerText);
                WasCreatedInAReleaseVersion = bool.Parse(root["WasCreatedInAReleaseVersion"].InnerText);
                DateOfGeneration = DateTime.ParseExact(root["DateOfGeneration"].InnerText, dateTimeFormatString, DateTimeFormatInfo.InvariantInfo);
                World = byte.Parse(root["World"].InnerText);

                // Sections are found by element name, so their order in the file does not matter
                // to the reader; the bundles and devices are attached to the world argument, not
                // to the World header just read.
                XmlNode node = root.SelectSingleNode("NonTeltetiaBundles");

                // Bundles must be read before devices, because FindNonTeltetiaBundle searches only
                // what ReadNonTeltetiaBundles has already filled.
                ReadNonTeltetiaBundles(node,world);

                // The section must be present, since ReadNonTeltetiaCobranetDevices iterates the
                // node's children without a null check.
                node = root.SelectSingleNode("NonTeltetiaCobraNetDevices");

                ReadNonTeltetiaCobranetDevices(node,world);
            }
        }
        #endregion

        #region Private methods

        /// <summary>
        /// Writes one NonTeltetiaBundle element per list entry, in list order; an empty list still
        /// yields an empty NonTeltetiaBundles element.
        /// </summary>
        private void WriteNonTeltetiaBundles(XmlWriter writer)
        {
            writer.WriteStartElement("NonTeltetiaBundles");
            foreach (NonTeltetiaBundle bundle in nonTeltetiaBundles)
            {
                writer.WriteStartElement("NonTeltetiaBundle");
                writer.WriteElementString("Name", bundle.Name);
                writer.WriteElementString("Description", bundle.Description);
                // Type is written as the enum name, which ReadNonTeltetiaBundles turns back with
                // the case-sensitive Enum.Parse.
                writer.WriteElementString("Type", bundle.Type.ToString());
                // BundleNumber is the key that receiver and transmitter assignments use to point
                // at this bundle; it is read back as a ushort.
                writer.WriteElementString("BundleNumber", bundle.BundleNumber.ToString());
                writer.WriteElementString("ChannelCount", bundle.ChannelCount.ToString());
                // Each bundle needs a World because its Id is written here; the reader ignores
                // this element and gives every bundle the world passed to LoadFromXml.
                writer.WriteElementString("World", bundle.World.Id.ToString());
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }

        /// <summary>
        /// Each device element holds its settings followed by Receivers and Transmitters sections;
        /// the device's World is not written, because the reader assigns it from LoadFromXml.
        /// </summary>
        private void WriteNonTeltetiaCobraNetDevices(XmlWriter writer)
        {
            writer.WriteStartElement("NonTeltetiaCobraNetDevices");
            foreach (NonTeltetiaCobraNetDevice device in nonTeltetiaCobraNetDevices)
            {
                writer.WriteStartElement("NonTeltetiaCobraNetDevice");
                writer.WriteElementString("Name", device.Name);
                writer.WriteElementString("Description", device.Description);
                // The element is named NonTeltetiaCobraNetDeviceType rather than Type, and
                // ReadNonTeltetiaCobranetDevices looks for that exact name.
                writer.WriteElementString("NonTeltetiaCobraNetDeviceType", device.Type.ToString());
                writer.WriteElementString("TransmitChannelCount", device.TransmitChannelCount.ToString());
                writer.WriteElementString("ReceiveChannelCount", device.ReceiveChannelCount.ToString());
                // Receivers are written before transmitters, matching the order in which
                // ReadNonTeltetiaCobranetDevices reads them.
                WriteReceiversXml(writer, device.Receivers);
                WriteTransmittersXml(writer, device.Transmitters);
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes each receiver's settings and an Assignment element whose Type child holds the
        /// assignment's runtime class name, so every receiver must have a non-null Assignment.
        /// </summary>
        private static void WriteReceiversXml(XmlWriter writer, List<CobraNetReceiver> receivers)
        {
            writer.WriteStartElement("Receivers");
            foreach (CobraNetReceiver receiver in receivers)
            {
                writer.WriteStartElement("Receiver");
                writer.WriteElementString("Id", receiver.Id.ToString());
                writer.WriteElementString("Enabled", receiver.Enabled.ToString());
                writer.WriteElementString("Type", receiver.Type.ToString());
                writer.WriteElementString("BundleNumber", receiver.BundleNumber.ToString());
                writer.WriteElementString("ChannelCount", receiver.ChannelCount.ToString());

                writer.WriteStartElement("Assignment");
                // GetType().Name gives the bare class name, such as ReceiverForCobraNetOutput,
                // which ReadReceiversXml compares against typeof(...).Name ignoring case.
                writer.WriteElementString("Type", receiver.Assignment.GetType().Name);

                // Only the output and non-Teltetia bundle assignments get a key. Any other class,
                // such as ReceiverForDummyCobraNetBundle, writes just its Type and reloads as a
                // plain ReceiverAssignmentBase without its channel count.
                ReceiverForCobraNetOutput receiverForCobraNetOutput = receiver.Assignment as ReceiverForCobraNetOutput;
                if (receiverForCobraNetOutput != null)
                {
                    if (receiverForCobraNetOutput.Device != null)
                    {
                        // The device is stored as its DeviceTypeId text, which ReadReceiversXml
                        // parses and resolves through the world.
                        writer.WriteElementString("Device", receiverForCobraNetOutput.Device.GetDeviceTypeId().ToString());
                    }
                    else
                    {
                        // With no device set, DeviceTypeId.Empty is written so the Device element
                        // is always present for the reader to parse.
                        writer.WriteElementString("Device", DeviceTypeId.Empty.ToString());
                    }
                }
                else
                {
                    ReceiverForNonTeltetiaBundle receiverForNonTeltetiaBundle = receiver.Assignment as ReceiverForNonTeltetiaBundle;
                    if (receiverForNonTeltetiaBundle != null)
                    {
                        if (receiverForNonTeltetiaBundle.Bundle != null)
                        {
                            // The bundle is referenced by number only; ReadReceiversXml resolves
                            // it with FindNonTeltetiaBundle against the bundles loaded first.
                            writer.WriteElementString("Bundle", receiverForNonTeltetiaBundle.Bundle.BundleNumber.ToString());
                        }
                        else
                        {
                            // A missing bundle is written as "0". On reload this matches only a
                            // bundle numbered 0; otherwise a blank NonTeltetiaBundle is substituted.
                            writer.WriteElementString("Bundle", "0");
                        }
                    }
                }
                // Closes Assignment; the next end closes Receiver.
                writer.WriteEndElement();

                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }

        /// <summary>
        /// Mirrors WriteReceiversXml for transmitters, with four keyed assignment classes instead
        /// of two.
        /// </summary>
        private static void WriteTransmittersXml(XmlWriter writer, List<CobraNetTransmitter> transmitters)
        {
            writer.WriteStartElement("Transmitters");
            foreach (CobraNetTransmitter transmitter in transmitters)
            {
                writer.WriteStartElement("Transmitter");
                // The owning device's ToString text is written here, but ReadTransmittersXml
                // ignores it and sets Device to the device being read.
                writer.WriteElementString("Device", transmitter.Device.ToString());
                writer.WriteElementString("Id", transmitter.Id.ToString());
                writer.WriteElementString("Enabled", transmitter.Enabled.ToString());
                writer.WriteElementString("Type", transmitter.Type.ToString());
                writer.WriteElementString("BundleNumber", transmitter.BundleNumber.ToString());
                writer.WriteElementString("ChannelCount", transmitter.ChannelCount.ToString());

                writer.WriteStartElement("Assignment");
                writer.WriteElementString("Type", transmitter.Assignment.GetType().Name);

                // All four casts are taken up front. These classes derive directly from
                // TransmitterAssignmentBase and not from each other, so at most one cast is
                // non-null, and the chain below picks that one.
                TransmitterForCobraNetBackgroundInput transmitterForBackgroundInput = transmitter.Assignment as TransmitterForCobraNetBackgroundInput;
                TransmitterForLocalCobraNetInput transmitterForLocalCobraNetInput = transmitter.Assignment as TransmitterForLocalCobraNetInput;
                TransmitterForNonTeltetiaBundle transmitterForNonTeltetiaBundle = transmitter.Assignment as TransmitterForNonTeltetiaBundle;
                TransmitterForVI8CobraNetInput transmitterForVi8CobraNetInput = transmitter.Assignment as TransmitterForVI8CobraNetInput;

                if (transmitterForBackgroundInput != null)
                {
                    if (transmitterForBackgroundInput.BackgroundInput != null)
                    {
                        // A background input is keyed by its Bundle value, which
                        // ReadTransmittersXml passes to FindCobraNetBackgroundInputByBundleNumber;
                        // a missing input is written as 0.
                        writer.WriteElementString("Bundle", transmitterForBackgroundInput.BackgroundInput.Bundle.ToString());
                    }
                    else
                    {
                        writer.WriteElementString("Bundle", "0");
                    }
                }
                else if (transmitterForLocalCobraNetInput != null)
                {
                    if (transmitterForLocalCobraNetInput.Device != null)
                    {
                        // Uses the same DeviceTypeId encoding as receiver outputs, with
                        // DeviceTypeId.Empty when no device is set.
                        writer.WriteElementString("Device", transmitterForLocalCobraNetInput.Device.GetDeviceTypeId().ToString());
                    }
                    else
                    {
                        writer.WriteElementString("Device", DeviceTypeId.Empty.ToString());
                    }
                }
                else if (transmitterForNonTeltetiaBundle != null)
                {
                    if (transmitterForNonTeltetiaBundle.Bundle != null)
                    {
                        writer.WriteElementString("Bundle", transmitterForNonTeltetiaBundle.Bundle.BundleNumber.ToString());
                    }
                    else
                    {
                        writer.WriteElementString("Bundle", "0");
                    }
                }
                else if (transmitterForVi8CobraNetInput != null)
                {
                    // VI8 assignments store the bundle index, not a computed bundle number; files
                    // that lack a BundleIndex element are handled by the legacy branch of
                    // ReadTransmittersXml.
                    writer.WriteElementString("BundleIndex", transmitterForVi8CobraNetInput.BundleIndex.ToString());
                    if (transmitterForVi8CobraNetInput.Device != null)
                    {
                        writer.WriteElementString("Device", transmitterForVi8CobraNetInput.Device.GetDeviceTypeId().ToString());
                    }
                    else
                    {
                        writer.WriteElementString("Device", DeviceTypeId.Empty.ToString());
                    }
                }
                // Closes Assignment. For an unkeyed class such as
                // TransmitterForDummyCobraNetBundle it holds only Type, and it reloads as a plain
                // TransmitterAssignmentBase.
                writer.WriteEndElement();

                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }

        /// <summary>
        /// Replaces the bundle list with one bundle per child of the NonTeltetiaBundles element;
        /// node must not be null.
        /// </summary>
        private void ReadNonTeltetiaBundles(XmlNode node, World world)
        {
            // Clearing first means a repeated LoadFromXml replaces the bundles rather than
            // appending; if a later parse throws, the list holds only the bundles read up to that
            // point.
            nonTeltetiaBundles.Clear();
            foreach (XmlNode n in node.ChildNodes) //For each NonTeltetiaBundle
            {
                NonTeltetiaBundle nonTeltetiaBundle = new NonTeltetiaBundle();
                // The world argument is used instead of the bundle's own World element.
                nonTeltetiaBundle.World = world;
                nonTeltetiaBundle.Name = n["Name"].InnerText;
                nonTeltetiaBundle.Description = n["Description"].InnerText;

                nonTeltetiaBundle.Type = (Network.CobraNetBundleTypes)Enum.Parse(typeof(Network.CobraNetBundleTypes), n["Type"].InnerText);
                // BundleNumber and ChannelCount parse as ushort and byte, so a ChannelCount of
                // 300, for example, throws OverflowException.
                nonTeltetiaBundle.BundleNumber = ushort.Parse(n["BundleNumber"].InnerText);
                nonTeltetiaBundle.ChannelCount = byte.Parse(n["ChannelCount"].InnerText);
                nonTeltetiaBundles.Add(nonTeltetiaBundle);
            }
        }

        /// <summary>
        /// Replaces the device list, rebuilding each device and then its receivers and transmitters
        /// together with their assignments.
        /// </summary>
        private void ReadNonTeltetiaCobranetDevices(XmlNode node, World world)
        {
            nonTeltetiaCobraNetDevices.Clear();
            foreach (XmlNode n in node.ChildNodes) //For each NonTeltetiaCobraNetDevice
            {
                NonTeltetiaCobraNetDevice nonTeltetiaCobraNetDevice = new NonTeltetiaCobraNetDevice();
                nonTeltetiaCobraNetDevice.World = world;
                nonTeltetiaCobraNetDevice.Name = n["Name"].InnerText;
                nonTeltetiaCobraNetDevice.Description = n["Description"].InnerText;

                nonTeltetiaCobraNetDevice.Type = (NonTeltetiaCobraNetDeviceType)Enum.Parse(typeof(Teltetia.Devices.NonTeltetiaCobraNetDeviceType), n["NonTeltetiaCobraNetDeviceType"].InnerText);
                nonTeltetiaCobraNetDevice.TransmitChannelCount = int.Parse(n["TransmitChannelCount"].InnerText);
                nonTeltetiaCobraNetDevice.ReceiveChannelCount = int.Parse(n["ReceiveChannelCount"].InnerText);
                // The device is added before its receivers and transmitters are read, so a parse
                // failure in them still leaves the partly built device in the list.
                nonTeltetiaCobraNetDevices.Add(nonTeltetiaCobraNetDevice);

                // Receivers and Transmitters must both be present, since each reader iterates its
                // node without a null check.
                XmlNode receivers = n.SelectSingleNode("Receivers");
                ReadReceiversXml(nonTeltetiaCobraNetDevice, receivers, world);

                XmlNode transmitters = n.SelectSingleNode("Transmitters");
                ReadTransmittersXml(nonTeltetiaCobraNetDevice, transmitters, world);
            }
        }

        /// <summary>
        /// Rebuilds the device's transmitters, maps each Assignment Type name to an assignment
        /// class and resolves its key against world or the loaded bundles; unknown names fall back
        /// to TransmitterAssignmentBase.
        /// </summary>
        private void ReadTransmittersXml(NonTeltetiaCobraNetDevice nonTeltetiaCobraNetDevice, XmlNode node, World world)
        {
            nonTeltetiaCobraNetDevice.Transmitters.Clear();
            foreach (XmlNode n in node.ChildNodes) //For each Transmitter
            {
                CobraNetTransmitter transmitter = new CobraNetTransmitter();
                // The owner comes from the device being read; the Device element written by
                // WriteTransmittersXml is never read.
                transmitter.Device = nonTeltetiaCobraNetDevice;
                transmitter.Id = byte.Parse(n["Id"].InnerText);
                transmitter.Enabled = bool.Parse(n["Enabled"].InnerText);
                transmitter.Type = (CobraNetTransmitterType)Enum.Parse(typeof(Teltetia.Devices.CobraNetTransmitterType), n["Type"].InnerText);
                transmitter.BundleNumber = ushort.Parse(n["BundleNumber"].InnerText);
                transmitter.ChannelCount = int.Parse(n["ChannelCount"].InnerText);
                nonTeltetiaCobraNetDevice.Transmitters.Add(transmitter);
                XmlNode assignmentNode = n.SelectSingleNode("Assignment");
                // Names are compared ignoring case, so transmitterforvi8cobranetinput would also
                // select this branch.
                string typeName = assignmentNode["Type"].InnerText;

                if(typeName.Equals(typeof(TransmitterForVI8CobraNetInput).Name,StringComparison.OrdinalIgnoreCase))
                {
                    DeviceTypeId deviceId = DeviceTypeId.Parse(assignmentNode["Device"].InnerText);
                    // FindVI8ById receives only the DeviceId part of the parsed DeviceTypeId.
                    VI8 vi8 = world.FindVI8ById(deviceId.DeviceId);
                    byte bundleIndex = 0;
                    var bundleIndexNode = assignmentNode.SelectSingleNode("BundleIndex");
                    if (bundleIndexNode == null)   // legacy format, bundle number stored instead of bundle index
                    {
                        ushort bundleNumber = ushort.Parse(assignmentNode["Bundle"].InnerText);

                        if (false == VI8.GetCobraNetBundleIndexFromBundleNumber(vi8, bundleNumber, out bundleIndex))
                        {
                            // reset vi8 to null, so an error is generated on startup as this bundle
                            // is not assigned to the VI8.
                            vi8 = null;
                        }
                    }
                    else
                    {
                        // Current files store the index directly, so no conversion from a bundle
                        // number is needed.
                        bundleIndex = byte.Parse(bundleIndexNode.InnerText);
                    }
                    // A null vi8, whether returned by the lookup or cleared above, still yields an
                    // assignment; its ToString then shows Resources.IdNone.
                    TransmitterForVI8CobraNetInput transmitterForVi8CobraNetInput = new TransmitterForVI8CobraNetInput(bundleIndex, vi8);
                    transmitter.Assignment = transmitterForVi8CobraNetInput;
                }
                else if(typeName.Equals(typeof(TransmitterForLocalCobraNetInput).Name,StringComparison.OrdinalIgnoreCase))
                {
                    DeviceTypeId deviceId = DeviceTypeId.Parse(assignmentNode["Device"].InnerText);
                    // The Device text is parsed to a DeviceTypeId and passed to
                    // world.FindHardwareDeviceFromDeviceTypeId, and whatever that returns is
                    // stored.
                    TransmitterForLocalCobraNetInput transmitterForLocalCobraNetInput = new TransmitterForLocalCobraNetInput(world.FindHardwareDeviceFromDeviceTypeId(deviceId));
                    transmitter.Assignment = transmitterForLocalCobraNetInput;
                }
                else if (typeName.Equals(typeof(TransmitterForCobraNetBackgroundInput).Name, StringComparison.OrdinalIgnoreCase))
                {
                    ushort bundleNumber = ushort.Parse(assignmentNode["Bundle"].InnerText);
                    // The stored bundle number, which is 0 when no input was set, is looked up
                    // with FindCobraNetBackgroundInputByBundleNumber.
                    TransmitterForCobraNetBackgroundInput transmitterForCobraNetBackgroundInput = new TransmitterForCobraNetBackgroundInput(world.FindCobraNetBackgroundInputByBundleNumber(bundleNumber));
                    transmitter.Assignment = transmitterForCobraNetBackgroundInput;
                }
                else if(typeName.Equals(typeof(TransmitterForNonTeltetiaBundle).Name,StringComparison.OrdinalIgnoreCase))
                {
                    ushort bundleNumber = ushort.Parse(assignmentNode["Bundle"].InnerText);
                    NonTeltetiaBundle nonTeltetiaBundle = FindNonTeltetiaBundle(bundleNumber);
                    // An unknown bundle number is replaced by a new, unlisted NonTeltetiaBundle
                    // rather than null. The assignment therefore keeps a non-null Bundle that
                    // belongs to no list.
                    if(nonTeltetiaBundle == null)
                    {
                        nonTeltetiaBundle = new NonTeltetiaBundle();
                    }
                    TransmitterForNonTeltetiaBundle transmitterForNonTeltetiaBundle = new TransmitterForNonTeltetiaBundle(nonTeltetiaBundle);
                    transmitter.Assignment = transmitterForNonTeltetiaBundle;
                }
                else
                {
                    // Unrecognised names, including the dummy and base class names, end up as a
                    // TransmitterAssignmentBase whose Type is None.
                    TransmitterAssignmentBase transmitterAssignmentBase = new TransmitterAssignmentBase();
                    transmitter.Assignment = transmitterAssignmentBase;
                }

            }
        }

        /// <summary>
        /// Receiver counterpart of ReadTransmittersXml, with two keyed assignment classes and
        /// ReceiverAssignmentBase as the fallback.
        /// </summary>
        private void ReadReceiversXml(NonTeltetiaCobraNetDevice nonTeltetiaCobraNetDevice, XmlNode node, World world)
        {
            nonTeltetiaCobraNetDevice.Receivers.Clear();
            foreach (XmlNode n in node.ChildNodes) //For each Receiver
            {
                CobraNetReceiver receiver = new CobraNetReceiver();
                // As with transmitters, each receiver is attached to the device being read.
                receiver.Device = nonTeltetiaCobraNetDevice;
                receiver.Id = byte.Parse(n["Id"].InnerText);
                receiver.Enabled = bool.Parse(n["Enabled"].InnerText);
                receiver.Type = (CobraNetReceiverType)Enum.Parse(typeof(Teltetia.Devices.CobraNetReceiverType), n["Type"].InnerText);
                receiver.BundleNumber = ushort.Parse(n["BundleNumber"].InnerText);
                receiver.ChannelCount = int.Parse(n["ChannelCount"].InnerText);
                nonTeltetiaCobraNetDevice.Receivers.Add(receiver);
                XmlNode assignmentNode = n.SelectSingleNode("Assignment");
                string typeName = assignmentNode["Type"].InnerText;

                if (typeName.Equals(typeof(ReceiverForCobraNetOutput).Name, StringComparison.OrdinalIgnoreCase))
                {
                    DeviceTypeId deviceId = DeviceTypeId.Parse(assignmentNode["Device"].InnerText);
                    // Resolves the DeviceTypeId through the world in the same way as the
                    // local-input transmitter branch.
                    ReceiverForCobraNetOutput receiverForCobraNetOutput = new ReceiverForCobraNetOutput(world.FindHardwareDeviceFromDeviceTypeId(deviceId));
                    receiver.Assignment = receiverForCobraNetOutput;
                }
                else if (typeName.Equals(typeof(ReceiverForNonTeltetiaBundle).Name, StringComparison.OrdinalIgnoreCase))
                {
                    ushort bundleNumber = ushort.Parse(assignmentNode["Bundle"].InnerText);
                    NonTeltetiaBundle nonTeltetiaBundle = FindNonTeltetiaBundle(bundleNumber);
                    if (nonTeltetiaBundle == null)
                    {
                        nonTeltetiaBundle = new NonTeltetiaBundle();
                    }
                    ReceiverForNonTeltetiaBundle receiverForNonTeltetiaBundle = new ReceiverForNonTeltetiaBundle(nonTeltetiaBundle);
                    receiver.Assignment = receiverForNonTeltetiaBundle;
                }
                else
                {
                    // Any other name, including ReceiverForDummyCobraNetBundle, falls back to a
                    // base assignment with Type None.
                    ReceiverAssignmentBase receiverAssignmentBase = new ReceiverAssignmentBase();
                    receiver.Assignment = receiverAssignmentBase;
                }

            }
        }

        /// <summary>
        /// Linear search of nonTeltetiaBundles in which the first match in list order wins. With
        /// bundles numbered 100, 200, 100, a lookup for 100 returns the first one, and a number
        /// with no match returns null.
        /// </summary>
        private NonTeltetiaBundle FindNonTeltetiaBundle(ushort bundleNumber)
        {
            foreach (NonTeltetiaBundle bundle in nonTeltetiaBundles)
            {
                if (bundle.BundleNumber == bundleNumber)
                {
                    return bundle;
                }
            }
            return null;
        }
        #endregion
    }

    /// <summary>
    /// Base for receiver assignments. Type is fixed by the constructor and has no setter, so
    /// changing a receiver's kind means replacing its Assignment object; a plain instance stands
    /// for no assignment.
    /// </summary>
    public class ReceiverAssignmentBase
    {
        #region Private fields

        private CobraNetReceiverType type;

        #endregion

        #region Public properties
        /// <summary>
        /// Gets the Type of the assignement
        /// </summary>
        public CobraNetReceiverType Type
        {
            get { return type; }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor by default
        /// </summary>
        public ReceiverAssignmentBase()
        {
            this.type = CobraNetReceiverType.None;
        }

        /// <summary>
        /// Each subclass calls this to record its own receiver type.
        /// </summary>
        public ReceiverAssignmentBase(CobraNetReceiverType type)
        {
            this.type = type;
        }

        #endregion

        /// <summary>
        /// Subclasses that do not override this, such as ReceiverForDummyCobraNetBundle, also
        /// display Resources.IdNone.
        /// </summary>
        public override string ToString()
        {
            return Resources.IdNone;
        }
    }


    /// <summary>
    /// Represent a cobranet receiver assign to the output of hardware device
    /// </summary>
    public class ReceiverForCobraNetOutput : ReceiverAssignmentBase
    {
        #region Private fields
        private HardwareDevice device;
        #endregion

        #region Public properties
        /// <summary>
        /// Gets/sets the cobranet output device
        /// </summary>
        public HardwareDevice Device
        {
            get { return device; }
            set { device = value; }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Device may be null; both ToString and WriteReceiversXml handle that case.
        /// </summary>
        public ReceiverForCobraNetOutput(HardwareDevice device)
            : base(CobraNetReceiverType.CobraNetOutput)
        {
            this.device = device;
        }
        #endregion

        public override string ToString()
        {
            if (device == null)
            {
                return Resources.IdNone;
            }
            // Shows the device's own ToString in brackets, followed by its Name.
            return string.Format("[{0}] {1}", device.ToString(), device.Name);
        }
    }

    public class ReceiverForNonTeltetiaBundle : ReceiverAssignmentBase
    {
        #region Private fields
        private NonTeltetiaBundle bundle;
        #endregion

        #region Public properties
        /// <summary>
        /// Gets/sets the Non-teltetia bundle
        /// </summary>
        public NonTeltetiaBundle Bundle
        {
            get { return bundle; }
            set { bundle = value; }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// The bundle is held by reference, so changes to a listed NonTeltetiaBundle show through
        /// this assignment.
        /// </summary>
        public ReceiverForNonTeltetiaBundle(NonTeltetiaBundle bundle)
            : base(CobraNetReceiverType.NonTeltetiaBundle)
        {
            this.bundle = bundle;
        }
        #endregion

        public override string ToString()
        {
            if (bundle == null)
            {
                return Resources.IdNone;
            }
            return bundle.ToString();
        }
    }

    public class ReceiverForDummyCobraNetBundle : ReceiverAssignmentBase
    {
        #region Private fields
        private byte channelCount;
        #endregion

        #region Public properties
        /// <summary>
        /// Gets/sets the channel count number
        /// </summary>
        public byte ChannelCount
        {
            get { return channelCount; }
            set { channelCount = value; }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// The channel count lives only in memory; WriteReceiversXml does not save it.
        /// </summary>
        public ReceiverForDummyCobraNetBundle(byte channelCount)
            : base(CobraNetReceiverType.Dummy)
        {
            this.channelCount = channelCount;
        }
        #endregion
    }

    /// <summary>
    /// Transmitter counterpart of ReceiverAssignmentBase: a read-only Type set by the constructor,
    /// None by default, and Resources.IdNone as the display text.
    /// </summary>
    public class TransmitterAssignmentBase
    {
        #region Private fields

        private CobraNetTransmitterType type;

        #endregion

        #region Public properties
        /// <summary>
        /// Gets the Type of the assignment
        /// </summary>
        public CobraNetTransmitterType Type
        {
            get { return type; }
        }
        #endregion

        #region Constructor

        /// <summary>
        /// Contructor by default
        /// </summary>
        public TransmitterAssignmentBase()
        {
            this.type = CobraNetTransmitterType.None;
        }

        public TransmitterAssignmentBase(CobraNetTransmitterType cobraNetTransmitterType)
        {
            type = cobraNetTransmitterType;
        }
        #endregion

        public override string ToString()
        {
            return Resources.IdNone;
        }
    }


    /// <summary>
    /// Represent a cobranet transmitter assign to the input of the background input bundle
    /// </summary>
    public class TransmitterForCobraNetBackgroundInput : TransmitterAssignmentBase
    {
        #region Private fields
        private CobraNetBackgroundInput backgroundInput;
        #endregion

        #region Public properties
        /// <summary>
        /// Gets/sets the cobranet background bundle
        /// </summary>
        public CobraNetBackgroundInput BackgroundInput
        {
            get { return backgroundInput; }
            set { backgroundInput = value; }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// backgroundInput may be null, in which case WriteTransmittersXml stores bundle 0.
        /// </summary>
        public TransmitterForCobraNetBackgroundInput(CobraNetBackgroundInput backgroundInput)
            : base(CobraNetTransmitterType.CobraNetBackgroundInput)
        {
            this.backgroundInput = backgroundInput;
        }
        #endregion

        public override string ToString()
        {
            if (backgroundInput == null)
            {
                return Resources.IdNone;
            }
            return backgroundInput.ToString();
        }
    }

    /// <summary>
    /// Represent a cobranet transmitter assign to the audio channel of an hardware device
    /// </summary>
    public class TransmitterForLocalCobraNetInput : TransmitterAssignmentBase
    {
        #region Private fields
        private HardwareDevice device;
        #endregion

        #region Public properties
        /// <summary>
        /// Gets/sets the hardware device
        /// </summary>
        public HardwareDevice Device
        {
            get { return device; }
            set { device = value; }
        }
        #endregion

        #region Constructor
        public TransmitterForLocalCobraNetInput(HardwareDevice device)
            :base (CobraNetTransmitterType.LocalCobraNetInput)
        {
            this.device = device;
        }
        #endregion

        public override string ToString()
        {
            if (device == null)
            {
                return Resources.IdNone;
            }

            // Uses the same bracketed device text as ReceiverForCobraNetOutput.
            return string.Format("[{0}] {1}", device.ToString() ,device.Name);
        }
    }

    public class TransmitterForVI8CobraNetInput : TransmitterAssignmentBase
    {
        #region Private fields
        /// <summary>
        /// An index into the VI8's allocated bundles rather than a bundle number; this index is the
        /// value that gets saved.
        /// </summary>
        private byte bundleIndex;
        private VI8 device;
        #endregion

        #region Public properties
        /// <summary>
        /// Get/sets the cobranet bundle index.
        /// To calculate the actual cobranet bundle number, use the Bundle public property.
        /// </summary>
        public byte BundleIndex
        {
            get { return bundleIndex; }
            set { bundleIndex = value; }
        }

        /// <summary>
        /// Read-only property which calculates and returns the actual cobranet bundle.
        /// To set this value, use the BundleIndex property.
        /// </summary>
        public ushort Bundle
        {
            // Recomputed on every read from the VI8 device type, the VI8's Id and the index, so
            // Device must be non-null here.
            get { return Network.BundleAllocation.GetAllocatedBundleNumber(DeviceType.VI8, Device.Id, BundleIndex); }
        }
        /// <summary>
        /// Gets/sets the VI8.
        /// </summary>
        public VI8 Device
        {
            get { return device; }
            set { device = value; }
        }
        #endregion

        #region Constructor
        public TransmitterForVI8CobraNetInput(byte bundleIndex, VI8 vi8)
            :base(CobraNetTransmitterType.VI8CobraNetInput)
        {
            this.bundleIndex = bundleIndex;
            this.Device = vi8;
        }
        #endregion

        public override string ToString()
        {
            if (Device != null)
            {
                // Bundle is evaluated only after this null check, because it reads Device.Id.
                return string.Format("[{0}] {1}; Bundle: {2}", Device.ToString(), Device.Name, Bundle);
            }
            else
            {
                return Resources.IdNone;
            }
        }
    }

    public class TransmitterForNonTeltetiaBundle : TransmitterAssignmentBase
    {
        #region Private fields
        private NonTeltetiaBundle bundle;
        #endregion

        #region Public properties
        /// <summary>
        /// Gets/sets the Non teltetia bundle
        /// </summary>
        public NonTeltetiaBundle Bundle
        {
            get { return bundle; }
            set { bundle = value; }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// The bundle is kept by reference and saved by its BundleNumber.
        /// </summary>
        public TransmitterForNonTeltetiaBundle(NonTeltetiaBundle bundle)
            :base(CobraNetTransmitterType.NonTeltetiaBundle)
        {
            this.bundle = bundle;
        }
        #endregion

        public override string ToString()
        {
            if(bundle == null)
            {
                return Resources.IdNone;
            }
            return bundle.ToString();
        }
    }

    public class TransmitterForDummyCobraNetBundle:TransmitterAssignmentBase
    {
        #region Private fields
        private byte channelCount;
        #endregion

        #region Public properties
        /// <summary>
        /// Gets/sets the channel count
        /// </summary>
        public byte ChannelCount
        {
            get { return channelCount; }
            set { channelCount = value; }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// As with the receiver dummy, the channel count is not written to XML.
        /// </summary>
        public TransmitterForDummyCobraNetBundle(byte channelCount)
            :base(CobraNetTransmitterType.Dummy)
        {
            this.channelCount = channelCount;
        }
        #endregion
    }
}
