using SafetySystemModel;
using SG4EBrand;

namespace SG4E.SG4ELightCurtainModel
{
    /// <summary>
    /// An SG4E light curtain, named from its resolution and its beams.
    /// </summary>
    public class SG4ELightCurtain : SafetyDevice
    {
        /// <summary>
        /// The number of beams.
        /// </summary>
        protected int beamsNumber;

        /// <summary>
        /// Initializes an instance of the <see cref="SG4E.SG4ELightCurtainModel.SG4ELightCurtain"/> class.
        /// </summary>
        /// <param name="resolution">The resolution in mm.</param>
        /// <param name="mmPerModule">The height of a module in mm.</param>
        /// <param name="beamsNumber">The number of beams.</param>
        /// <param name="beamsPerModule">The number of beams of a module.</param>
        /// <param name="serialNumber">The serial number.</param>
        /// <param name="firmwareVersion">The firmware version.</param>
        public SG4ELightCurtain(byte resolution, byte mmPerModule, int beamsNumber, byte beamsPerModule, SerialNumber serialNumber, SoftwareVersion firmwareVersion)
            : base(new ModelID(SG4EModelIDNaming.GetDeviceName(resolution, mmPerModule, beamsNumber, beamsPerModule), SG4ESafetySystem.SERIES_ID), serialNumber, firmwareVersion)
        {
            this.beamsNumber = beamsNumber;
        }

        /// <summary>
        /// Returns the number of beams.
        /// </summary>
        /// <value>The number of beams.</value>
        public int getBeamsNumber()
        {
            return this.beamsNumber;
        }
    }
}
