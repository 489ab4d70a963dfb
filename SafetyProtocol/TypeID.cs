namespace SafetyProtocol
{
    /// <summary>
    /// Used to store the TypeID
    /// </summary>
    public class TypeID
    {
        /// <summary>
        /// The typeID.
        /// </summary>
        protected byte typeID;

        /// <summary>
        /// Initializes an instance of the <see cref="SafetyProtocol.TypeID"/> class.
        /// </summary>
        public TypeID()
        {
            this.typeID = 0;
        }

        /// <summary>
        /// Initializes an instance of the <see cref="SafetyProtocol.TypeID"/> class.
        /// </summary>
        /// <value>The typeID.</value>
        public TypeID(byte typeID)
        {
            this.typeID = typeID;
        }

        /// <summary>
        /// Gets the typeID.
        /// </summary>
        /// <value>The typeID.</value>
        public byte getTypeID()
        {
            return this.typeID;
        }

        /// <summary>
        /// Sets the typeID.
        /// </summary>
        /// <param name="typeID">TypeID.</param>
        /// <value>The typeID.</value>
        public void setTypeID(byte typeID)
        {
            this.typeID = typeID;
        }

        /// <summary>
        /// Check equality via pointer to TypeID
        /// </summary>
        public override bool Equals(System.Object obj)
        {
            if (obj == null)
            {
                return false;
            }
            TypeID p = obj as TypeID;
            if (p == null)
                return false;

            // Two TypeID instances are equal when they hold the same byte value.
            return this.typeID.Equals(p.typeID);
        }
        
        /// <summary>
        /// Check equality via attributes
        /// </summary>
        public bool Equals(TypeID p)
        {
            if (p == null)
                return false;

            return this.typeID.Equals(p.typeID);
        }
    }
}
