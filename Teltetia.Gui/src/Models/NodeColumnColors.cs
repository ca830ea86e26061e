/*
 * Keeps one background colour per tree column, keyed by column-name resource strings, and starts
 * every column neutral; HardwareEntityAdapter reads and writes these colours as device state
 * changes.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Teltetia.Resource;

namespace Teltetia.Gui.Models
{
    public class NodeColumnColors
    {
        private Dictionary<string, Color> cells = new Dictionary<string, Color>();

        public NodeColumnColors()
        {
            cells.Add(Resources.IdItemColumn, TrafficLightColors.NeutralColor);
            cells.Add(Resources.IdIdColumn, TrafficLightColors.NeutralColor);
            cells.Add(Resources.IdTypeColumn, TrafficLightColors.NeutralColor);
            cells.Add(Resources.IdDescriptionColumn, TrafficLightColors.NeutralColor);
            cells.Add(Resources.IdStatusColumn, TrafficLightColors.NeutralColor);
            cells.Add(Resources.IdConfigStatusColumn, TrafficLightColors.NeutralColor);
            cells.Add(Resources.IdConfigIdColumn, TrafficLightColors.NeutralColor);
            cells.Add(Resources.IdFirmwareVersionColumn, TrafficLightColors.NeutralColor);
        }

        public void Set(string columnName, Color backColor)
        {
            // The indexer assignment adds the key when it is absent, so Set accepts column names
            // beyond the eight seeded ones.
            cells[columnName] = backColor;
        }

        public Color Get(string columnName)
        {
            // A name that was never seeded or set throws KeyNotFoundException.
            return cells[columnName];
        }

        /// <summary>
        /// Resets every key, including any added through Set, to neutral.
        /// </summary>
        public void ClearAll()
        {
            for (int i = 0; i < cells.Keys.Count; i++)
            {
                cells[cells.Keys.ToArray()[i]] = TrafficLightColors.NeutralColor;
            }
        }

    }
}
