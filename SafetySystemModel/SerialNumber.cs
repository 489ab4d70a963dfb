namespace SafetySystemModel
{
    /// <summary>
    /// Used to store the serial number of a device.
    /// </summary>
    public class SerialNumber
    {
        /// <summary>
        /// The serial number.
        /// </summary>
        protected string serialNumber;

        /// <summary>
        /// Initializes an instance of the <see cref="SafetySystemModel.SerialNumber"/> class.
        /// </summary>
        /// <param name="serialNumber">The serial number.</param>
        public SerialNumber(string serialNumber)
        {
            this.serialNumber = serialNumber;
        }

        /// <summary>
        /// Returns the serial number.
        /// </summary>
        /// <value>The serial number.</value>
        public string getSerialNumber()
        {
            return this.serialNumber;
        }
    }
}
