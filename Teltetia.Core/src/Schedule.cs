namespace Teltetia.Core
{
    using System;
    using Teltetia.Framework.Xml;
    using Teltetia.Network.Config;
    using Teltetia.Network.Time;

    /// <summary>
    /// The Scheduler entity.
    /// </summary>
    [Serializable]
    public class Schedule : WorldEntity
    {
        #region Fields

        /// <summary>
        /// The schedule as XML in bytes.
        /// </summary>
        private byte[] scheduleInXML;

        /// <summary>
        /// The schedule XML proxy.
        /// </summary>
        private ScheduleXMLProxy scheduleXMLProxy;
        
        #endregion

        #region Properties
        /// <summary>Gets the Date of Generation from the XML. </summary>
        public DateTime DateOfGeneration
        {
            get { return this.ScheduleXML != null ? this.ScheduleXML.DateOfGeneration : KermitTime.TheEpoch; }
        }
        
        /// <summary>Gets the ConfigVersion object of the Scheduler. </summary>
        public ScheduleVersionInfo Version
        {
            get
            {
                return this.ScheduleXML != null ?
                    new ScheduleVersionInfo(
                        new ConfigId(
                        this.ScheduleXML.SourceMachine,
                        this.ScheduleXML.ProjectCreationTime,
                        this.ScheduleXML.ProjectCompilationTime,
                        this.ScheduleXML.WasCreatedInAReleaseVersion,
                        this.ScheduleXML.GUIVersionNumber),
                    this.ScheduleXML.DateOfGeneration,
                    this.World.SchedulerEnabled,
                    this.ScheduleXML.DateOfGeneration) : null;
            }
        }

        /// <summary>Gets or sets the SchedulerXML in bytes. </summary>
        public byte[] ScheduleXMLInBytes
        {
            get
            {
                return this.scheduleInXML;
            }

            set
            {
                this.scheduleInXML = value;
                this.scheduleXMLProxy = null;
            }
        }

        /// <summary>
        /// Gets or sets the schedule XML proxy.
        /// </summary>
        public ScheduleXMLProxy ScheduleXML
        {
            get
            {
                if (this.scheduleXMLProxy == null && this.ScheduleXMLInBytes != null)
                {
                    this.scheduleXMLProxy = GenericXmlStreamer.RunDeSerialization<ScheduleXMLProxy>(new System.IO.MemoryStream(this.ScheduleXMLInBytes));
                }

                return this.scheduleXMLProxy;
            }

            set
            {
                this.scheduleXMLProxy = value;
            }
        }
        #endregion

        /// <summary>
        /// Initializes a new instance of the Schedule class.
        /// </summary>
        /// <param name="world">
        /// The world.
        /// </param>
        public Schedule(World world)
        {
            this.World = world;
        }
    }
}
