using System;

namespace SafetyProtocol
{
    /// <summary>
    /// Used to store the timestamp
    /// </summary>
    public class Timestamp
    {
        /// <summary>The default timestamp.</summary>
        protected const byte DEFAULT_TIMESTAMP = 0;
        /// <summary>The date time.</summary>
        protected DateTime dateTime;

        /// <summary>
        /// Initializes an instance of the <see cref="SafetyProtocol.Timestamp"/> class.
        /// </summary>
        public Timestamp()
        {
            // DEFAULT_TIMESTAMP is 0 ticks, so the default is DateTime.MinValue. Utils uses it
            // only to measure the block size.
            this.dateTime = new DateTime(Timestamp.DEFAULT_TIMESTAMP);
        }

        /// <summary>
        /// Initializes an instance of the <see cref="SafetyProtocol.Timestamp"/> class.
        /// </summary>
        /// <param name="dateTime">The timestamp.</param>
        public Timestamp(DateTime dateTime)
        {
            this.dateTime = dateTime;
        }

        /// <summary>
        /// Returns the timestamp.
        /// </summary>
        /// <value>the timestamp.</value>
        public DateTime getTimestamp()
        {
            return this.dateTime;
        }

        /// <summary>
        /// Sets the timestamp.
        /// </summary>
        /// <param name="dateTime">The timestamp.</param>
        /// <value>The timestamp.</value>
        public void setTimestamp(DateTime dateTime)
        {
            this.dateTime = dateTime;
        }

        /// <summary>
        /// Check equality via pointer to timestamp
        /// </summary>
        public override bool Equals(System.Object obj)
        {
            if (obj == null)
            {
                return false;
            }
            Timestamp p = obj as Timestamp;
            if (p == null)
                return false;

            // DateTime.Equals compares ticks only and ignores Kind, even though the wire form
            // preserves Kind.
            return this.dateTime.Equals(p.dateTime);
        }
        
        /// <summary>
        /// Check equality via attributes
        /// </summary>
        public bool Equals(Timestamp p)
        {
            if (p == null)
                return false;

            return this.dateTime.Equals(p.dateTime);
        }

    }
}
