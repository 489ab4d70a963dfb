/*
 * Exception that carries the dongle and light curtain serial numbers, the two password CRC32
 * values that were compared (the one the GUI sent and the one the device echoed back), and whether
 * the new or the old password was checked. ToString appends all of these to the base exception
 * text.
 */
using SafetySystemModel;

namespace SafetyProtocol
{
    /// <summary>
    /// Provides additional information to exceptions that may occur
    /// while comparing password checksums.
    /// </summary>
    public class SafetyProtocolPasswordMismatchException : SafetyProtocolException
    {
        public SerialNumber DongleID { get; set; }
        public SerialNumber LCID { get; set; }
        public uint PasswordCRC32 { get; set; }
        public uint PasswordCRC32Echo { get; set; }
        public bool IsNewPassword { get; set; }

        public SafetyProtocolPasswordMismatchException(SerialNumber dglID, SerialNumber lcID,
            uint passwordCRC32, uint passwordCRC32Echo, bool isNewPassword)
        {
            this.DongleID = dglID;
            this.LCID = lcID;
            this.PasswordCRC32 = passwordCRC32;
            this.PasswordCRC32Echo = passwordCRC32Echo;
            this.IsNewPassword = isNewPassword;
        }

        public override string ToString()
        {
            string lcIDAddOn = string.Empty;
            // The light curtain part is left out when LCID is null or its serial number is empty.
            // DongleID has no such check and must be non-null.
            if (this.LCID != null && this.LCID.getSerialNumber() != string.Empty)
            {
                lcIDAddOn = ", Light Curtain S/N = " + this.LCID.getSerialNumber();
            }

            // Prefix used in both CRC labels, for example "New Password from GUI" when
            // IsNewPassword is true.
            string password = "Old ";
            if (this.IsNewPassword)
            { password = "New "; }

            return base.ToString() + System.Environment.NewLine +
                "Additional Informations: " +
                "Dongle S/N = " + this.DongleID.getSerialNumber() +
                lcIDAddOn + ", " +
                password + "Password from GUI (CRC32) = " + this.PasswordCRC32.ToString() + ", " +
                password + "Password echoed by device (CRC32) = " + this.PasswordCRC32Echo.ToString();
        }
    }
}
