using System.Collections.Generic;
using System.Net;
using DomainObjects.Devices;

namespace SafetySystemModel
{
    /// <summary>
    /// A safety system: the devices of a cascade behind one programming device.
    /// </summary>
    public class SafetySystem : OnlineDeviceModel
    {
        /// <summary>
        /// The series of the system.
        /// </summary>
        protected SeriesID seriesID;

        /// <summary>
        /// Whether the programming device is a cloner.
        /// </summary>
        protected bool cloner;

        /// <summary>
        /// Initializes an instance of the <see cref="SafetySystemModel.SafetySystem"/> class with
        /// an empty cascade.
        /// </summary>
        /// <param name="name">The name of the system.</param>
        /// <param name="seriesID">The series of the system.</param>
        /// <param name="cloner">Whether the programming device is a cloner.</param>
        public SafetySystem(string name, SeriesID seriesID, bool cloner)
        {
            this.Name = name;
            this.seriesID = seriesID;
            this.cloner = cloner;
            this.CascadeDevices = new List<SafetyDevice>();
        }

        /// <summary>
        /// The name of the system.
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// The devices of the cascade, in their order on the bus.
        /// </summary>
        public List<SafetyDevice> CascadeDevices { get; private set; }

        /// <summary>
        /// The network endpoint that the system answered the discovery from.
        /// </summary>
        public IPEndPoint EndPoint { get; set; }

        /// <summary>
        /// Returns the series.
        /// </summary>
        /// <value>The series.</value>
        public SeriesID getSeriesID()
        {
            return this.seriesID;
        }

        /// <summary>
        /// Returns whether the programming device is a cloner.
        /// </summary>
        public bool isCloner()
        {
            return this.cloner;
        }
    }
}
