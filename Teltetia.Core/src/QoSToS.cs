using System;

namespace Teltetia.Core
{
    /// <summary>
    /// The QoSToS class represents the Quality of Service type of service settings.
    /// </summary>
    [Serializable]
    public class QoSToS
    {
        /// <summary>
        /// All settings start at their defaults, with precedence 0 and every flag false.
        /// </summary>
        private uint precedence;
        private bool minDelay;
        private bool maxThroughput;
        private bool maxReliability;
        private bool minCost;

        /// <summary>
        /// Constructor.
        /// </summary>
        public QoSToS()
        {
        }

        /// <summary>
        /// Gets or sets the precedence priority.
        /// </summary>
        public uint Precedence
        {
            get { return precedence; }
            set { precedence = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether minimum delay is applicable.
        /// </summary>
        public bool MinDelay
        {
            get { return minDelay; }
            set { minDelay = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether maximum throughput is applicable.
        /// </summary>
        public bool MaxThroughput
        {
            get { return maxThroughput; }
            set { maxThroughput = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether maximum reliability is applicable.
        /// </summary>
        public bool MaxReliability
        {
            get { return maxReliability; }
            set { maxReliability = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether minimum cost is applicable.
        /// </summary>
        public bool MinCost
        {
            get { return minCost; }
            set { minCost = value; }
        }
    }
}
