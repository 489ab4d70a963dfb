namespace SafetySystemModel
{
    /// <summary>
    /// Reports the configuration of a safety system.
    /// </summary>
    public class SafetySystemConfigurationReport
    {
        /// <summary>
        /// The system whose configuration is reported.
        /// </summary>
        protected SafetySystem safetySystem;

        /// <summary>
        /// Initializes an instance of the <see cref="SafetySystemModel.SafetySystemConfigurationReport"/> class.
        /// </summary>
        /// <param name="safetySystem">The system whose configuration is reported.</param>
        public SafetySystemConfigurationReport(SafetySystem safetySystem)
        {
            this.safetySystem = safetySystem;
        }

        /// <summary>
        /// Returns the system whose configuration is reported.
        /// </summary>
        /// <value>The system.</value>
        public SafetySystem getSafetySystem()
        {
            return this.safetySystem;
        }
    }
}
