/*
 * Serves as the abstract base for nodes in the main tree. It adds to TreeListEntityAdapter an
 * alarm state, per-column cell colors and string values for the status, configuration and firmware
 * columns. GetValue turns a column name into one of these values, so derived adapters supply the
 * text by overriding Item, HexId, Type, Description and the virtual status properties.
 */
using System;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Framework;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList;
using DevExpress.Utils;
using Teltetia.Gui.Models.Adapters;
using Teltetia.Gui.Services;
using Teltetia.Network.Services;

namespace Teltetia.Gui.Models
{
    public abstract class MainTreeEntityAdapter : TreeListEntityAdapter
    {
        /// <summary>
        /// Starts as ALARM_GOOD and is exposed read-only; derived classes change it through this
        /// protected field.
        /// </summary>
        protected AlarmStates currentAlarmState = AlarmStates.ALARM_GOOD;
        public AlarmStates CurrentAlarmState 
        {
            get { return currentAlarmState; }
        }
        
        /// <summary>
        /// Each node owns its own color set, which FolderEntityAdapter fills per column and
        /// ClearAllNetworkDependentFields empties.
        /// </summary>
        protected NodeColumnColors columnColors = new NodeColumnColors();
        public virtual string Status { get; set; }
        public virtual string ConfigStatus { get; set; }
        public virtual string ConfigId { get; set; }
        public virtual string FirmwareVersion { get; set; }
        public virtual string Description { get { return string.Empty; } }
        
        public NodeColumnColors ColumnColors
        {
            get { return columnColors; }
        }

        public MainTreeEntityAdapter(UniverseEntity entity)
            : base(entity) 
        {
            UniverseEntity = entity;
            AssignCommandList();
        }

        public override string GetValue(string column)
        {
            string retval = string.Empty;
            // The keys are fixed literals. An unknown column yields an empty string, while a known
            // one returns its property as is, which can be null because the auto-properties start
            // out null.
            switch (column)
            {
                case "ItemColumn":
                    retval = this.Item;
                    break;
                case "IdColumn":
                    retval = this.HexId;
                    break;
                case "TypeColumn":
                    retval = this.Type;
                    break;
                case "DescriptionColumn":
                    retval = this.Description;
                    break;
                case "StatusColumn":
                    retval = this.Status;
                    break;
                case "ConfigStatusColumn":
                    retval = this.ConfigStatus;
                    break;
                case "ConfigIdColumn":
                    retval = this.ConfigId;
                    break;
                case "FirmwareVersionColumn":
                    retval = this.FirmwareVersion;
                    break;
            }
            return retval;
        }

        public virtual void ClearAllNetworkDependentFields()
        {
            // Blanks every network-sourced column and clears all cell colors. It is virtual so
            // derived adapters can clear more.
            this.Status = string.Empty;
            this.ConfigStatus = string.Empty;
            this.ConfigId = string.Empty;
            this.FirmwareVersion = string.Empty;
            ColumnColors.ClearAll();
        }

        /// <summary>
        /// Ignores every event; derived adapters that need to react override it.
        /// </summary>
        public override void ConsumeEvent(EventType eventType, object arguments)
        {
        }
    }
}
