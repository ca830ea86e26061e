/*
 * Holds the seven sections that make up a page event, passed in together and exposed read-only.
 * The sections are set once in the constructor and never replaced. ToString combines their text
 * into a single dump.
 */
using System.Linq;
using System.Text;
using Teltetia.Network.Protocols.Sections;

namespace Teltetia.Network.Protocols.PagingProtocol
{
    /// <summary>
    /// This class contains all of the contents of a "Page Event Packet"...
    /// </summary>
    public class PageEventDetails
    {
        private PageCodeSection pageCodeSection;
        private EventHandleSection eventHandleSection;
        private BundleIdSection bundleIdSection;
        private MutemodeSection muteModeSection;
        private TimeStampSection timestampSection;
        private ZoneListSection zoneListSection;
        private PageOwnerSection pageOwnerSection;

        /// <summary>
        /// Stores each reference as given without any null check. A null argument is accepted here
        /// but makes ToString throw later.
        /// </summary>
        public PageEventDetails(PageCodeSection pageCodeSection, EventHandleSection eventHandleSection,
            BundleIdSection bundleIdSection, MutemodeSection muteModeSection, TimeStampSection timestampSection,
            ZoneListSection zoneListSection, PageOwnerSection pageOwnerSection)
        {
            this.pageCodeSection = pageCodeSection;
            this.eventHandleSection = eventHandleSection;
            this.bundleIdSection = bundleIdSection;
            this.muteModeSection = muteModeSection;
            this.timestampSection = timestampSection;
            this.zoneListSection = zoneListSection;
            this.pageOwnerSection = pageOwnerSection;
        }

        /// <summary>
        /// Each getter returns the same section instance that the constructor received, not a copy.
        /// </summary>
        public EventHandleSection EventHandleSection { get { return eventHandleSection; } }
        public PageCodeSection PageCodeSection { get { return pageCodeSection; } }
        public BundleIdSection BundleIdSection { get { return bundleIdSection; } }
        public MutemodeSection MutemodeSection { get { return muteModeSection; } }
        public TimeStampSection TimeStampSection { get { return timestampSection; } }
        public ZoneListSection ZoneListSection { get { return zoneListSection; } }
        public PageOwnerSection PageOwnerSection { get { return pageOwnerSection; } }

        #region ToString
        /// <summary>
        /// This overridden method allow the page event details to be displayed on a textbox or 
        /// output stream (such as the console)....
        /// </summary>
        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();

            builder.Append("Page Event Details: \r\n");
            // Appends the sections in constructor order with no separator between them, so any
            // line breaks come only from each section's own ToString.
            builder.Append(pageCodeSection.ToString());
            builder.Append(eventHandleSection.ToString());
            builder.Append(bundleIdSection.ToString());
            builder.Append(muteModeSection.ToString());
            builder.Append(timestampSection.ToString());
            builder.Append(zoneListSection.ToString());
            builder.Append(pageOwnerSection.ToString());

            return builder.ToString();
        }
        #endregion

    }
}
