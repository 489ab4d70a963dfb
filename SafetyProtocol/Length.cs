namespace SafetyProtocol
{
    /// <summary>
    /// Used to store the Length
    /// </summary>
    public class Length
    {
        /// <summary>
        /// The length.
        /// </summary>
        protected ushort length;

        /// <summary>
        /// Initializes an instance of the <see cref="SafetyProtocol.Length"/> class.
        /// </summary>
        public Length()
        {
            this.length = 0;
        }

        /// <summary>
        /// Initializes an instance of the <see cref="SafetyProtocol.Length"/> class.
        /// </summary>
        /// <param name="length">The length.</param>
        public Length(ushort length)
        {
            this.length = length;
        }

        /// <summary>
        /// Returns the length.
        /// </summary>
        /// <value>The length.</value>
        public ushort getLength()
        {
            return this.length;
        }

        /// <summary>
        /// Sets the length.
        /// </summary>
        /// <param name="length">Length.</param>
        /// <value>The length.</value>
        public void setLength(ushort length)
        {
            this.length = length;
        }

        /// <summary>
        /// Check equality via pointer to length
        /// </summary>
        public override bool Equals(System.Object obj)
        {
            if (obj == null)
            {
                return false;
            }
            Length p = obj as Length;
            if (p == null)
                return false;

            // Two Length instances are equal when their stored values are equal.
            return this.length.Equals(p.length);
        }
        
        /// <summary>
        /// Check equality via attributes
        /// </summary>
        public bool Equals(Length p)
        {
            if (p == null)
                return false;

            return this.length.Equals(p.length);
        }
    }
}
