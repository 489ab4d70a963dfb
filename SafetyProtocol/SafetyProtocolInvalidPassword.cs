using SafetySystemModel;

namespace SafetyProtocol
{
    /// <summary>
    /// Provides additional information to exceptions that may occur
    /// while the GUI sends commands which change the device password to the connected device.
    /// </summary>
    public class SafetyProtocolInvalidPassword : SafetyProtocolException
    {
        public SerialNumber DongleID { get; set; }
        public SerialNumber LCID { get; set; }
        public string OldPassword { get; set; }

        public SafetyProtocolInvalidPassword(SerialNumber dglID, SerialNumber lcID, string oldPassword)
        {
            this.DongleID = dglID;
            this.LCID = lcID;
            this.OldPassword = oldPassword;
        }

        public override string ToString()
        {
            // Both serial numbers must be non-null, or ToString throws. The old password is left out
            // of the output.
            return base.ToString() + System.Environment.NewLine +
                "Additional Informations: " +
                "Dongle S/N = " + this.DongleID.getSerialNumber() + ", " +
                "Light Curtain S/N = " + this.LCID.getSerialNumber();
        }
    }
}
