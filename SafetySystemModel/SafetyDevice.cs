namespace SafetySystemModel
{
    /// <summary>
    /// A device of a safety system, such as a light curtain or the programming dongle.
    /// </summary>
    public class SafetyDevice
    {
        /// <summary>
        /// The model of the device.
        /// </summary>
        protected ModelID modelID;

        /// <summary>
        /// The configuration of the device, null until it is read.
        /// </summary>
        protected SafetyDeviceConfiguration configuration;

        /// <summary>
        /// Initializes an instance of the <see cref="SafetySystemModel.SafetyDevice"/> class.
        /// </summary>
        /// <param name="modelID">The model.</param>
        /// <param name="serialNumber">The serial number.</param>
        /// <param name="firmwareVersion">The firmware version.</param>
        public SafetyDevice(ModelID modelID, SerialNumber serialNumber, SoftwareVersion firmwareVersion)
        {
            this.modelID = modelID;
            this.SerialNumber = serialNumber;
            this.FirmwareVersion = firmwareVersion;
        }

        /// <summary>
        /// The serial number of the device.
        /// </summary>
        public SerialNumber SerialNumber { get; private set; }

        /// <summary>
        /// The firmware version of the device.
        /// </summary>
        public SoftwareVersion FirmwareVersion { get; private set; }

        /// <summary>
        /// The configuration password the device has now, as the user typed it.
        /// </summary>
        public string OldPassword { get; set; }

        /// <summary>
        /// The configuration password that a write gives the device, as the user typed it.
        /// </summary>
        public string NewPassword { get; set; }

        /// <summary>
        /// Returns the model.
        /// </summary>
        /// <value>The model.</value>
        public ModelID getModelID()
        {
            return this.modelID;
        }

        /// <summary>
        /// Returns the configuration.
        /// </summary>
        /// <value>The configuration.</value>
        public SafetyDeviceConfiguration getConfiguration()
        {
            return this.configuration;
        }

        /// <summary>
        /// Sets the configuration.
        /// </summary>
        /// <param name="configuration">The configuration.</param>
        public void setConfiguration(SafetyDeviceConfiguration configuration)
        {
            this.configuration = configuration;
        }
    }
}
