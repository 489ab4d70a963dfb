namespace SafetyManagers.CommunicationManager.SafetyDiscovery
{
    /// <summary>
    /// Utilizzato nei metodi con callback per informare la callback di chi è il chiamante
    /// </summary>
    public enum DISCOVERY_STATE
    {
        /// <summary>
        /// DiscoveryManager non utilizza la rete
        /// </summary>
        OFF,
        /// <summary>
        /// DiscoveryManager utilizza la rete
        /// </summary>
        ON,
        /// <summary>
        /// DiscoveryManager a utilizzato la rete e ha ricevuto un errore
        /// </summary>
        ERROR,
    }
}
