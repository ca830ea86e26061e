/*
 * Typed report tables built on ADO.NET. ReportData is the DataSet, and ReportDataTable<TRow>
 * builds each table's columns from name/type pairs. It also makes DataTable create rows of the
 * matching ReportDataRow subclass, whose properties read and write the columns through Get and
 * Set. A caller takes a detached row from a table's NewXRow method, sets its properties, and then
 * passes it to AddXRow; only at that step does the row join the table. Column names are plain
 * strings repeated in each table constructor and in its row properties, so a rename must change
 * both.
 */
using System;
using System.Data;

namespace Teltetia.Gui.Reporting
{
    /// <summary>
    /// The data set behind the report definitions (Reporting/*.rdlc): one table per report, each
    /// report naming its table as the data source "ReportData_&lt;table&gt;" (PagingPriority uses its
    /// table name). The commands in Teltetia.Gui.Commands fill the tables.
    /// </summary>
    public class ReportData : DataSet
    {
        public ReportData()
        {
            // DataSetName is the name the DataSet uses for its root element when it is written to
            // or read from XML.
            DataSetName = "ReportData";
        }

        /// <summary>
        /// A report table: its columns in the given order, and rows of type TRow.
        /// </summary>
        public abstract class ReportDataTable<TRow> : DataTable where TRow : DataRow
        {
            /// <summary>
            /// The columns argument alternates a column name and a column type. For example,
            /// ("Name", typeof(string), "Id", typeof(byte)) adds Name as string and then Id as
            /// byte. An odd count fails with IndexOutOfRangeException at the last name, and an
            /// element of the wrong kind fails its cast with InvalidCastException.
            /// </summary>
            protected ReportDataTable(string tableName, params object[] columns)
                : base(tableName)
            {
                // The loop steps by two so that i always lands on a name and i + 1 on its type.
                // The order of the Add calls decides each column's ordinal, which is what
                // positional values such as an object[] passed to Rows.Add bind to.
                for (int i = 0; i < columns.Length; i += 2)
                {
                    Columns.Add((string)columns[i], (Type)columns[i + 1]);
                }
            }

            /// <summary>
            /// DataTable uses this type when it allocates arrays of its rows, so those arrays are
            /// of TRow.
            /// </summary>
            protected override Type GetRowType()
            {
                return typeof(TRow);
            }

            /// <summary>
            /// NewRow calls this method, so every row the table creates is a TRow. Activator looks
            /// for a TRow constructor that takes a DataRowBuilder, which each row class here
            /// declares as public; a row type without one makes it throw MissingMethodException.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return (DataRow)Activator.CreateInstance(typeof(TRow), builder);
            }
        }

        /// <summary>
        /// A report row; its properties read and write the columns of the same name.
        /// </summary>
        public abstract class ReportDataRow : DataRow
        {
            /// <summary>
            /// The builder ties the row to its table's columns, so a row is made only by its table
            /// through NewRowFromBuilder and never on its own.
            /// </summary>
            protected ReportDataRow(DataRowBuilder builder)
                : base(builder)
            {
            }

            /// <summary>
            /// Reads the column by name and unboxes the value to T. For value types, T must match
            /// the column type exactly: a byte column read as int throws InvalidCastException. A
            /// column never set holds DBNull.Value, which also fails the cast, so each column
            /// should be set before its property is read. An unknown column name makes the indexer
            /// throw ArgumentException.
            /// </summary>
            protected T Get<T>(string column)
            {
                return (T)this[column];
            }

            /// <summary>
            /// Writes through the DataRow indexer, which stores the value in the column's type or
            /// throws ArgumentException when it cannot. A detached row from a NewXRow method can be
            /// set freely before it is added.
            /// </summary>
            protected void Set(string column, object value)
            {
                this[column] = value;
            }
        }

        /// <summary>
        /// Devices per world: device name, description and type, world name and byte id, and a
        /// device id kept as text.
        /// </summary>
        public class DeviceWorldDataTable : ReportDataTable<DeviceWorldRow>
        {
            // ReportWorldDevicesCommand adds rows as [name, description, world name, type, world id, hex id].
            public DeviceWorldDataTable()
                : base("DeviceWorld", "DeviceName", typeof(string), "DeviceDescription", typeof(string), "WorldName", typeof(string),
                       "DeviceType", typeof(string), "WorldId", typeof(byte), "DeviceId", typeof(string))
            {
            }
        }

        /// <summary>
        /// This row class has no column properties, so its values are reached through the DataRow
        /// indexer or ItemArray.
        /// </summary>
        public class DeviceWorldRow : ReportDataRow
        {
            public DeviceWorldRow(DataRowBuilder builder) : base(builder) { }
        }

        /// <summary>
        /// Each row ties a channel of a device to a zone of a world. Every id here, DeviceId
        /// included, is a byte column, so each id ranges from 0 to 255.
        /// </summary>
        public class ZoneChannelDataTable : ReportDataTable<ZoneChannelRow>
        {
            public ZoneChannelDataTable()
                : base("ZoneChannel", "WorldName", typeof(string), "WorldId", typeof(byte), "ZoneName", typeof(string), "ZoneId", typeof(byte),
                       "DeviceName", typeof(string), "DeviceType", typeof(string), "DeviceId", typeof(byte), "ChannelName", typeof(string), "ChannelId", typeof(byte))
            {
            }

            /// <summary>
            /// The row comes back detached, with every column DBNull until set, and it is not in
            /// Rows until AddZoneChannelRow is called.
            /// </summary>
            public ZoneChannelRow NewZoneChannelRow() { return (ZoneChannelRow)NewRow(); }

            /// <summary>
            /// Rows.Add throws ArgumentException for a row that already belongs to a table, so each
            /// row from NewZoneChannelRow is added exactly once.
            /// </summary>
            public void AddZoneChannelRow(ZoneChannelRow row) { Rows.Add(row); }
        }

        public class ZoneChannelRow : ReportDataRow
        {
            public ZoneChannelRow(DataRowBuilder builder) : base(builder) { }

            /// <summary>
            /// Each property maps to the column of the same name, with a C# type that matches the
            /// type given in the constructor.
            /// </summary>
            public string WorldName { get { return Get<string>("WorldName"); } set { Set("WorldName", value); } }
            public byte WorldId { get { return Get<byte>("WorldId"); } set { Set("WorldId", value); } }
            public string ZoneName { get { return Get<string>("ZoneName"); } set { Set("ZoneName", value); } }
            public byte ZoneId { get { return Get<byte>("ZoneId"); } set { Set("ZoneId", value); } }
            public string DeviceName { get { return Get<string>("DeviceName"); } set { Set("DeviceName", value); } }
            public string DeviceType { get { return Get<string>("DeviceType"); } set { Set("DeviceType", value); } }
            /// <summary>
            /// DeviceId is a byte here, unlike the string DeviceId of the device tables further on.
            /// </summary>
            public byte DeviceId { get { return Get<byte>("DeviceId"); } set { Set("DeviceId", value); } }
            public string ChannelName { get { return Get<string>("ChannelName"); } set { Set("ChannelName", value); } }
            public byte ChannelId { get { return Get<byte>("ChannelId"); } set { Set("ChannelId", value); } }
        }

        /// <summary>
        /// Page code to zone. The page code's world (WorldName, WorldId) and the zone's world name
        /// (ZoneWorldName) are separate columns, and the zone also has a category and a byte id.
        /// </summary>
        public class PageCodeZoneDataTable : ReportDataTable<PageCodeZoneRow>
        {
            public PageCodeZoneDataTable()
                : base("PageCodeZone", "PageCode", typeof(string), "WorldName", typeof(string), "WorldId", typeof(byte), "ZoneWorldName", typeof(string),
                       "ZoneCategory", typeof(string), "ZoneName", typeof(string), "ZoneId", typeof(byte))
            {
            }

            /// <summary>
            /// Returns a detached, unset row that joins the table only through AddPageCodeZoneRow.
            /// </summary>
            public PageCodeZoneRow NewPageCodeZoneRow() { return (PageCodeZoneRow)NewRow(); }

            public void AddPageCodeZoneRow(PageCodeZoneRow row) { Rows.Add(row); }
        }

        public class PageCodeZoneRow : ReportDataRow
        {
            public PageCodeZoneRow(DataRowBuilder builder) : base(builder) { }

            public string PageCode { get { return Get<string>("PageCode"); } set { Set("PageCode", value); } }
            public string WorldName { get { return Get<string>("WorldName"); } set { Set("WorldName", value); } }
            public byte WorldId { get { return Get<byte>("WorldId"); } set { Set("WorldId", value); } }
            /// <summary>
            /// ZoneWorldName is a column of its own and is set independently of WorldName.
            /// </summary>
            public string ZoneWorldName { get { return Get<string>("ZoneWorldName"); } set { Set("ZoneWorldName", value); } }
            public string ZoneCategory { get { return Get<string>("ZoneCategory"); } set { Set("ZoneCategory", value); } }
            public string ZoneName { get { return Get<string>("ZoneName"); } set { Set("ZoneName", value); } }
            public byte ZoneId { get { return Get<byte>("ZoneId"); } set { Set("ZoneId", value); } }
        }

        /// <summary>
        /// Same columns as PageCodeZone except ZoneWorldName.
        /// </summary>
        public class EmergencyPageCodeZoneDataTable : ReportDataTable<EmergencyPageCodeZoneRow>
        {
            public EmergencyPageCodeZoneDataTable()
                : base("EmergencyPageCodeZone", "PageCode", typeof(string), "WorldName", typeof(string), "WorldId", typeof(byte),
                       "ZoneCategory", typeof(string), "ZoneName", typeof(string), "ZoneId", typeof(byte))
            {
            }

            /// <summary>
            /// As with the other tables, the row stays detached until AddEmergencyPageCodeZoneRow.
            /// </summary>
            public EmergencyPageCodeZoneRow NewEmergencyPageCodeZoneRow() { return (EmergencyPageCodeZoneRow)NewRow(); }

            public void AddEmergencyPageCodeZoneRow(EmergencyPageCodeZoneRow row) { Rows.Add(row); }
        }

        public class EmergencyPageCodeZoneRow : ReportDataRow
        {
            public EmergencyPageCodeZoneRow(DataRowBuilder builder) : base(builder) { }

            public string PageCode { get { return Get<string>("PageCode"); } set { Set("PageCode", value); } }
            public string WorldName { get { return Get<string>("WorldName"); } set { Set("WorldName", value); } }
            public byte WorldId { get { return Get<byte>("WorldId"); } set { Set("WorldId", value); } }
            public string ZoneCategory { get { return Get<string>("ZoneCategory"); } set { Set("ZoneCategory", value); } }
            public string ZoneName { get { return Get<string>("ZoneName"); } set { Set("ZoneName", value); } }
            public byte ZoneId { get { return Get<byte>("ZoneId"); } set { Set("ZoneId", value); } }
        }

        /// <summary>
        /// Priority is held as text, so any ordering on this column compares strings; for example,
        /// "10" sorts before "9". IsEmergency is the only bool column.
        /// </summary>
        public class PagingPriorityDataTable : ReportDataTable<PagingPriorityRow>
        {
            public PagingPriorityDataTable()
                : base("PagingPriority", "Priority", typeof(string), "PageCode", typeof(string), "IsEmergency", typeof(bool), "Type", typeof(string),
                       "Detail", typeof(string), "WorldName", typeof(string), "WorldId", typeof(byte))
            {
            }

            public PagingPriorityRow NewPagingPriorityRow() { return (PagingPriorityRow)NewRow(); }

            public void AddPagingPriorityRow(PagingPriorityRow row) { Rows.Add(row); }
        }

        public class PagingPriorityRow : ReportDataRow
        {
            public PagingPriorityRow(DataRowBuilder builder) : base(builder) { }

            public string Priority { get { return Get<string>("Priority"); } set { Set("Priority", value); } }
            public string PageCode { get { return Get<string>("PageCode"); } set { Set("PageCode", value); } }
            /// <summary>
            /// Like the byte properties, this bool read throws while the column is still DBNull.
            /// </summary>
            public bool IsEmergency { get { return Get<bool>("IsEmergency"); } set { Set("IsEmergency", value); } }
            public string Type { get { return Get<string>("Type"); } set { Set("Type", value); } }
            public string Detail { get { return Get<string>("Detail"); } set { Set("Detail", value); } }
            public string WorldName { get { return Get<string>("WorldName"); } set { Set("WorldName", value); } }
            public byte WorldId { get { return Get<byte>("WorldId"); } set { Set("WorldId", value); } }
        }

        /// <summary>
        /// Per world, an LSI with its IO and a device. Every id except WorldId is text,
        /// DeviceUniqueId included.
        /// </summary>
        public class EmergencySystemDataTable : ReportDataTable<EmergencySystemRow>
        {
            public EmergencySystemDataTable()
                : base("EmergencySystem", "WorldName", typeof(string), "WorldId", typeof(byte), "LSIName", typeof(string), "LSIId", typeof(string),
                       "IO", typeof(string), "DeviceName", typeof(string), "DeviceDescription", typeof(string), "DeviceType", typeof(string),
                       "DeviceId", typeof(string), "DeviceUniqueId", typeof(string))
            {
            }

            /// <summary>
            /// Returns a detached, unset row that joins the table only through
            /// AddEmergencySystemRow.
            /// </summary>
            public EmergencySystemRow NewEmergencySystemRow() { return (EmergencySystemRow)NewRow(); }

            public void AddEmergencySystemRow(EmergencySystemRow row) { Rows.Add(row); }
        }

        public class EmergencySystemRow : ReportDataRow
        {
            public EmergencySystemRow(DataRowBuilder builder) : base(builder) { }

            public string WorldName { get { return Get<string>("WorldName"); } set { Set("WorldName", value); } }
            public byte WorldId { get { return Get<byte>("WorldId"); } set { Set("WorldId", value); } }
            public string LSIName { get { return Get<string>("LSIName"); } set { Set("LSIName", value); } }
            public string LSIId { get { return Get<string>("LSIId"); } set { Set("LSIId", value); } }
            public string IO { get { return Get<string>("IO"); } set { Set("IO", value); } }
            public string DeviceName { get { return Get<string>("DeviceName"); } set { Set("DeviceName", value); } }
            public string DeviceDescription { get { return Get<string>("DeviceDescription"); } set { Set("DeviceDescription", value); } }
            public string DeviceType { get { return Get<string>("DeviceType"); } set { Set("DeviceType", value); } }
            public string DeviceId { get { return Get<string>("DeviceId"); } set { Set("DeviceId", value); } }
            public string DeviceUniqueId { get { return Get<string>("DeviceUniqueId"); } set { Set("DeviceUniqueId", value); } }
        }

        /// <summary>
        /// The table is named "EmergencyZone", and lookups such as Tables["EmergencyZone"] go by
        /// that name rather than by the class name. All six columns are text.
        /// </summary>
        public class EmergencyZonesDataTable : ReportDataTable<EmergencyZonesRow>
        {
            public EmergencyZonesDataTable()
                : base("EmergencyZone", "EmergencyZoneName", typeof(string), "EmergencyZoneUniqueId", typeof(string), "DeviceName", typeof(string),
                       "DeviceDescription", typeof(string), "DeviceType", typeof(string), "DeviceId", typeof(string))
            {
            }

            /// <summary>
            /// Returns a detached, unset row that joins the table only through
            /// AddEmergencyZonesRow.
            /// </summary>
            public EmergencyZonesRow NewEmergencyZonesRow() { return (EmergencyZonesRow)NewRow(); }

            public void AddEmergencyZonesRow(EmergencyZonesRow row) { Rows.Add(row); }
        }

        public class EmergencyZonesRow : ReportDataRow
        {
            public EmergencyZonesRow(DataRowBuilder builder) : base(builder) { }

            public string EmergencyZoneName { get { return Get<string>("EmergencyZoneName"); } set { Set("EmergencyZoneName", value); } }
            public string EmergencyZoneUniqueId { get { return Get<string>("EmergencyZoneUniqueId"); } set { Set("EmergencyZoneUniqueId", value); } }
            public string DeviceName { get { return Get<string>("DeviceName"); } set { Set("DeviceName", value); } }
            public string DeviceDescription { get { return Get<string>("DeviceDescription"); } set { Set("DeviceDescription", value); } }
            public string DeviceType { get { return Get<string>("DeviceType"); } set { Set("DeviceType", value); } }
            public string DeviceId { get { return Get<string>("DeviceId"); } set { Set("DeviceId", value); } }
        }

        /// <summary>
        /// The table is named "NonTeltetiaDevice". ModuleIndex is int, Enabled is bool, WorldId is
        /// byte, and the remaining columns are text.
        /// </summary>
        public class NonTeltetiaDeviceIODataTable : ReportDataTable<NonTeltetiaDeviceIORow>
        {
            public NonTeltetiaDeviceIODataTable()
                : base("NonTeltetiaDevice", "WorldName", typeof(string), "WorldId", typeof(byte), "DeviceName", typeof(string), "ModuleIndex", typeof(int),
                       "BlockTypeNumber", typeof(string), "Enabled", typeof(bool), "BundleInfo", typeof(string), "AssignmentType", typeof(string),
                       "AssignedValue", typeof(string), "ChannelInfo", typeof(string))
            {
            }

            public NonTeltetiaDeviceIORow NewNonTeltetiaDeviceIORow() { return (NonTeltetiaDeviceIORow)NewRow(); }

            public void AddNonTeltetiaDeviceIORow(NonTeltetiaDeviceIORow row) { Rows.Add(row); }
        }

        public class NonTeltetiaDeviceIORow : ReportDataRow
        {
            public NonTeltetiaDeviceIORow(DataRowBuilder builder) : base(builder) { }

            public string WorldName { get { return Get<string>("WorldName"); } set { Set("WorldName", value); } }
            public byte WorldId { get { return Get<byte>("WorldId"); } set { Set("WorldId", value); } }
            public string DeviceName { get { return Get<string>("DeviceName"); } set { Set("DeviceName", value); } }
            /// <summary>
            /// Get&lt;int&gt; matches the int column; reading ModuleIndex as any other numeric type
            /// would fail the unbox.
            /// </summary>
            public int ModuleIndex { get { return Get<int>("ModuleIndex"); } set { Set("ModuleIndex", value); } }
            public string BlockTypeNumber { get { return Get<string>("BlockTypeNumber"); } set { Set("BlockTypeNumber", value); } }
            public bool Enabled { get { return Get<bool>("Enabled"); } set { Set("Enabled", value); } }
            public string BundleInfo { get { return Get<string>("BundleInfo"); } set { Set("BundleInfo", value); } }
            public string AssignmentType { get { return Get<string>("AssignmentType"); } set { Set("AssignmentType", value); } }
            public string AssignedValue { get { return Get<string>("AssignedValue"); } set { Set("AssignedValue", value); } }
            public string ChannelInfo { get { return Get<string>("ChannelInfo"); } set { Set("ChannelInfo", value); } }
        }
    }
}
