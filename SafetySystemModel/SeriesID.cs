namespace SafetySystemModel
{
    /// <summary>
    /// Used to store the ID of a device series.
    /// </summary>
    public class SeriesID
    {
        /// <summary>
        /// The ID.
        /// </summary>
        protected uint id;

        /// <summary>
        /// Initializes an instance of the <see cref="SafetySystemModel.SeriesID"/> class.
        /// </summary>
        /// <param name="id">The ID.</param>
        public SeriesID(uint id)
        {
            this.id = id;
        }

        /// <summary>
        /// Returns the ID.
        /// </summary>
        /// <value>The ID.</value>
        public uint getID()
        {
            return this.id;
        }
    }
}
