/*
 * Event data that carries the new and the previous firmware tree node, both read-only after
 * construction.
 */
using System;

namespace Teltetia.Gui.Models
{
    public class FirmwareNodeChangedEventArgs: EventArgs
    {
        private readonly FirmwareTreeNodeData newNodeData;
        private readonly FirmwareTreeNodeData oldNodeData;

        public FirmwareNodeChangedEventArgs(FirmwareTreeNodeData newNodeData, FirmwareTreeNodeData oldNodeData)
        {
            this.newNodeData = newNodeData;
            this.oldNodeData = oldNodeData;
        }
        /// <summary>
        /// Leaves both nodes null, so handlers must allow for missing node data.
        /// </summary>
        public FirmwareNodeChangedEventArgs()
        {
        }

        public FirmwareTreeNodeData NewNodeData
        {
            get { return newNodeData; }
        }
        public FirmwareTreeNodeData OldNodeData
        {
            get { return oldNodeData; }
        }
    }
}
