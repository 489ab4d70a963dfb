namespace SafetySystemModel
{
    /// <summary>
    /// Identifies the model of a safety device within its series.
    /// </summary>
    public class ModelID
    {
        /// <summary>
        /// The series of the model.
        /// </summary>
        protected SeriesID seriesID;

        /// <summary>
        /// Initializes an instance of the <see cref="SafetySystemModel.ModelID"/> class.
        /// </summary>
        /// <param name="name">The name of the model.</param>
        /// <param name="seriesID">The series of the model.</param>
        public ModelID(string name, SeriesID seriesID)
        {
            this.Name = name;
            this.seriesID = seriesID;
        }

        /// <summary>
        /// The name of the model.
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// Returns the series of the model.
        /// </summary>
        /// <value>The series.</value>
        public SeriesID getSeriesID()
        {
            return this.seriesID;
        }
    }
}
