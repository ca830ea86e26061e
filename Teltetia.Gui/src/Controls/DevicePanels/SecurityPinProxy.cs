/*
 * Presents a PinGroup for editing along with four per-line enable flags. The proxy is itself a
 * PinGroup: it copies the wrapped group's Name and Description and exposes the original through
 * the PinGroup property. One four-element list holds the flags, and callers can reach it by index
 * through LineEnableList or through EnabledForLine1–4.
 */
namespace Teltetia.Gui.Controls.DevicePanels
{
    using System.Collections.Generic;

    using Teltetia.Core;

    public class SecurityPinProxy : PinGroup
    {
        private PinGroup pinGroup;
        private List<bool> lineEnableList;

        public SecurityPinProxy(PinGroup pinGroup)
            : base()
        {
            // pinGroup must not be null, because its Name is read on the next line.
            this.pinGroup = pinGroup;
            this.Name = pinGroup.Name;
            this.Description = pinGroup.Description;
            // The list starts with exactly four entries, all false, so indexes 0–3 used by the
            // EnabledForLine properties are valid.
            this.lineEnableList = new List<bool>()
                                  {
                                      false,
                                      false,
                                      false,
                                      false
                                  };
        }

        public PinGroup PinGroup
        {
            get
            {
                return this.pinGroup;
            }
        }

        public bool EnabledForLine1
        {
            get
            {
                return this.lineEnableList[0];
            }

            set
            {
                this.lineEnableList[0] = value;
            }
        }

        public bool EnabledForLine2
        {
            get
            {
                return this.lineEnableList[1];
            }

            set
            {
                this.lineEnableList[1] = value;
            }
        }

        public bool EnabledForLine3
        {
            get
            {
                return this.lineEnableList[2];
            }

            set
            {
                this.lineEnableList[2] = value;
            }
        }

        public bool EnabledForLine4
        {
            get
            {
                return this.lineEnableList[3];
            }

            set
            {
                this.lineEnableList[3] = value;
            }
        }

        public List<bool> LineEnableList
        {
            get
            {
                // Returns the live list, so a change made through it shows up in the
                // EnabledForLine properties.
                return this.lineEnableList;
            }
        }
    }
}
