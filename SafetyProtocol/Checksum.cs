namespace SafetyProtocol
{
    /// <summary>
    /// Used to store the checksum
    /// </summary>
    public class Checksum
    {
        /// <summary>
        /// The checksum.
        /// </summary>
        protected uint checksum;

        /// <summary>
        /// Initializes an instance of the <see cref="SafetyProtocol.Checksum"/> class.
        /// </summary>
        /// <param name="checksum">The checksum.</param>
        public Checksum(uint checksum)
        {
            this.checksum = checksum;
        }


        /// <summary>
        /// Initializes an instance of the <see cref="SafetyProtocol.Checksum"/> class.
        /// </summary>
        /// <value>The checksum.</value>
        public Checksum()
        {
            // Zero is a placeholder. Utils packs it only to measure the serialized size of a
            // checksum block (4 bytes).
            this.checksum = 0;
        }

        /// <summary>
        /// Returns the checksum.
        /// </summary>
        /// <value>The checksum.</value>
        public uint getChecksum()
        {
            return this.checksum;
        }

        /// <summary>
        /// Sets the checksum.
        /// </summary>
        /// <param name="checksum">Checksum.</param>
        /// <value>The checksum.</value>
        public void setChecksum(uint checksum)
        {
            this.checksum = checksum;
        }

        /// <summary>
        /// Check equality via pointer to checksum
        /// </summary>
        public override bool Equals(System.Object obj)
        {
            if (obj == null)
            {
                return false;
            }
            Checksum p = obj as Checksum;
            if (p == null)
                return false;

            // Values are equal when their stored checksums are equal, whatever the instance.
            // GetHashCode is not overridden, so equal checksums may still hash differently.
            return this.checksum.Equals(p.checksum);
        }
        
        /// <summary>
        /// Check equality via attributes
        /// </summary>
        public bool Equals(Checksum p)
        {
            // A null argument is never equal, so an unset read checksum compares as unequal
            // instead of throwing.
            if (p == null)
                return false;

            return this.checksum.Equals(p.checksum);
        }
    }
}
