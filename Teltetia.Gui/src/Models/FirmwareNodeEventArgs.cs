/*
 * Event data that carries one firmware tree node; the parameterless constructor leaves it null.
 */
using System;

namespace Teltetia.Gui.Models
{
    public class FirmwareNodeEventArgs : EventArgs
    {
        private readonly FirmwareTreeNodeData nodeData;

        public FirmwareNodeEventArgs(FirmwareTreeNodeData nodeData)
        {
            this.nodeData = nodeData;
        }
        public FirmwareNodeEventArgs()
        {
        }

        public FirmwareTreeNodeData NodeData
        {
            get { return nodeData; }
        }
    }
}
