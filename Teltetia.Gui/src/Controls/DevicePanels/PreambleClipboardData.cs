/*
 * Carries three flags and a list of preamble view data, each fixed by the constructor and read
 * back only through getter properties, with no setters to change them later.
 */
using System.Collections.Generic;
using Teltetia.Core;

namespace Teltetia.Gui.Controls.DevicePanels {
    public class PreambleClipboardData : BaseClipboardData {
        private bool isUniverse;
        private bool isWorld;
        private bool isDevice;
        private List<PreambleViewData> preambles;

        /// <summary>
        /// The preambles list is kept by reference, so anything added to or removed from it
        /// afterwards changes what Preambles returns.
        /// </summary>
        public PreambleClipboardData(bool isUniverse, bool isWorld, bool isDevice, List<PreambleViewData> preambles): base() {
            this.isUniverse = isUniverse;
            this.isWorld = isWorld;
            this.isDevice = isDevice;
            this.preambles = preambles;
        }

        public bool IsUniverse {
            get {
                return this.isUniverse;
            }
        }

        public bool IsWorld {
            get {
                return this.isWorld;
            }
        }

        public bool IsDevice {
            get {
                return this.isDevice;
            }
        }

        public List<PreambleViewData> Preambles {
            get {
                return this.preambles;
            }
        }
    }
}
