using GalaSoft.MvvmLight;

namespace UIController.ViewModels.DeviceJobSelection.UserControls
{
    /// <summary>
    /// View model of the area that shows the online system chosen.
    /// </summary>
    public class OnlineDeviceDropContainerViewModel : ViewModelBase
    {
        private bool _isPopulatedWithData;
        private object _dataContextObject;

        public bool IsPopulatedWithData
        {
            get { return _isPopulatedWithData; }
            set { Set(ref _isPopulatedWithData, value); }
        }

        /// <summary>
        /// The system chosen.
        /// </summary>
        public object DataContextObject
        {
            get { return _dataContextObject; }
            set { Set(ref _dataContextObject, value); }
        }
    }
}
