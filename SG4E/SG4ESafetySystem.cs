using SafetySystemModel;
using SG4EBrand;

namespace SG4E
{
    /// <summary>
    /// A cascade of SG4E light curtains behind a programming dongle.
    /// </summary>
    public class SG4ESafetySystem : SafetySystem
    {
        /// <summary>
        /// The series of the whole SG4E family, one instance so that series compare with ==.
        /// </summary>
        public static readonly SeriesID SERIES_ID = new SeriesID(4);

        /// <summary>
        /// The programming dongle.
        /// </summary>
        protected SafetyDevice dongle;

        /// <summary>
        /// Initializes an instance of the <see cref="SG4E.SG4ESafetySystem"/> class with an empty
        /// cascade.
        /// </summary>
        /// <param name="dongle">The programming dongle.</param>
        /// <param name="cloner">Whether the dongle is a cloner.</param>
        public SG4ESafetySystem(SafetyDevice dongle, bool cloner)
            : base(SG4ESafetySystemNaming.GetDeviceName(), SERIES_ID, cloner)
        {
            this.dongle = dongle;
        }

        /// <summary>
        /// The safety system programming ID (SSPID) of the configuration programmed last.
        /// </summary>
        public uint SafetySystemProgrammingId { get; set; }

        /// <summary>
        /// Returns the programming dongle.
        /// </summary>
        /// <value>The dongle.</value>
        public SafetyDevice getDongle()
        {
            return this.dongle;
        }
    }
}
