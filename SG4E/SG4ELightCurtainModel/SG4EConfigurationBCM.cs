using SafetySystemModel;

namespace SG4E.SG4ELightCurtainModel
{
    /// <summary>
    /// The basic configuration (BCM) that a light curtain has before it is programmed.
    /// </summary>
    public class SG4EConfigurationBCM : SafetyDeviceConfiguration
    {
    }
}
