namespace TaldaTor {
    public static class SafetyNetworkExplorerConfiguration {
        /// <summary>
        /// Fixed local and remote discovery ports, one apart; they are private, so callers read
        /// them only through the two getters below.
        /// </summary>
        private const int DISCOVERY_PORT_LOCAL = 30336;
        private const int DISCOVERY_PORT_REMOTE = 30335;
        public static int GetDiscoveryPortLocal() {
            return DISCOVERY_PORT_LOCAL;
        }
        public static int GetDiscoveryPortRemote() {
            return DISCOVERY_PORT_REMOTE;
        }
    }
}
