/*
 * Result type with no members, so an instance carries no information.
 */
namespace SafetyManagers.DeviceManager.Driver
{
    public class WritePasswordResult
    {
        public WritePasswordResult()
        {
        }
    }
}
