using SafetyManagers.DeviceManager.ViewModels;

namespace SafetyManagers.DeviceManager.Driver
{
    public class ReadConfigurationResult
    {
        /// <summary>
        /// A new result counts as not consistent until a reader sets the flag.
        /// </summary>
        public ReadConfigurationResult()
        {
            IsConsistent = false;
        }

        /// <summary>
        /// Specifica se la configurazione letta e' consistente
        /// </summary>
        public bool IsConsistent { get; set; }
    }
}
