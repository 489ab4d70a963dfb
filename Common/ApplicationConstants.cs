namespace Common
{
    /// <summary>
    /// Constants shared by the screens.
    /// </summary>
    public static class ApplicationConstants
    {
        /// <summary>
        /// Drag and drop format of a device model dragged from the simulator list.
        /// </summary>
        public const string SimulatorListDragAndDropFormat = "SimulatorListDragAndDropFormat";

        /// <summary>
        /// Drag and drop format of a device model dragged from the online device list.
        /// </summary>
        public const string OnlineDeviceListDragAndDropFormat = "OnlineDeviceListDragAndDropFormat";
    }
}
