/*
 * Defines clipboard payloads for copying a VoIP line, a VoIP card or a POTS line between device
 * panels. Each wraps the single object passed to its constructor and stores it as given, with no
 * duplication of its contents.
 */
namespace Teltetia.Gui.Controls.DevicePanels
{
    public class VoIPLineClipboardData : BaseClipboardData
    {
        /// <summary>
        /// Settable after construction, so a paste handler can swap in another line.
        /// </summary>
        Core.VoIP1Line line;
        public VoIPLineClipboardData(Core.VoIP1Line line)
        {
            this.line = line;
        }

        public Core.VoIP1Line Line
        {
            get { return line; }
            set { line = value; }
        }
    }

    public class VoIPCardClipboardData : BaseClipboardData
    {
        Core.VoIP1Card card;
        public VoIPCardClipboardData(Core.VoIP1Card card)
        {
            this.card = card;
        }

        public Core.VoIP1Card Card
        {
            get { return card; }
            set { card = value; }
        }
    }

    public class POTSLineClipboardData : BaseClipboardData
    {
        Core.POTS1Line line;
        public POTSLineClipboardData(Core.POTS1Line line)
        {
            this.line = line;
        }

        public Core.POTS1Line Line
        {
            get { return line; }
            set { line = value; }
        }
    }
}
