using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Threading;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using Localization;
using SafetyManagers.CommunicationManager;
using SafetyManagers.DeviceManager.Driver;
using SafetySystemModel;
using SG4E;
using SG4E.SG4ELightCurtainModel;
using SG4E.ViewModels;
using SG4EBrand;
using UIController.ViewModels.JobConfigurationMode;
using UIController.ViewModels.MainWindow;

namespace UIController.ViewModels.DeviceJobSelection
{
    /// <summary>
    /// View model of the device and job selection screen: the online systems that the discovery
    /// finds, the SG4E light-curtain models to simulate, and the cascade in the middle panel.
    /// </summary>
    public class DeviceJobSelectionViewModel : ViewModelBase
    {
        private const byte SIMULATOR_MM_PER_MODULE = 150;
        private const int SIMULATOR_MAX_MODULES = 12;

        private User _user;
        private MainWindowViewModel _mainWindowViewModel;
        private DispatcherTimer _refreshTimer;
        private SG4ESelectionViewModel _selectionViewModel = new SG4ESelectionViewModel();
        private SG4ESafetySystem _simulatedSafetySystem = new SG4ESafetySystem(null, false);
        private bool _isSafetySystemFromNetwork;
        private Dictionary<ModelID, Func<SafetyDevice>> _simulators = new Dictionary<ModelID, Func<SafetyDevice>>();
        private bool _isHelpTabItemHidden;
        private bool _isOnlineDevicesPanelHidden;
        private bool _isOnlineDevicesPanelSelected;
        private ObservableCollection<SafetySystem> _onlineDevices = new ObservableCollection<SafetySystem>();

        /// <summary>
        /// Constructor: starts the discovery and refreshes the online systems through the
        /// dispatcher.
        /// </summary>
        public DeviceJobSelectionViewModel(bool isSimulatorListVisible, bool isMonitorModeSelected,
                bool isConfigurationModeLoaded, bool isReportsManagementModeLoaded, bool isLogManagementModeLoaded,
                MainWindowViewModel mainWindowViewModel, Dispatcher dispatcher, User user)
        {
            IsSimulatorListVisible = isSimulatorListVisible;
            _user = user;
            _mainWindowViewModel = mainWindowViewModel;
            SimulatorModels = new Dictionary<string, List<ModelID>>
            {
                { SG4EGroupResolutionNaming.getResolution14Name(), simulatorModels(14, 8) },
                { SG4EGroupResolutionNaming.getResolution30Name(), simulatorModels(30, 4) },
            };

            ShowHelpTabItemCommand = new RelayCommand(() => IsHelpTabItemHidden = false);
            ShowSimulatorsPanelCommand = new RelayCommand(() => IsOnlineDevicesPanelHidden = false);
            ShowOnlineDevicesPanelCommand = new RelayCommand(() => IsOnlineDevicesPanelHidden = false);
            ScanForDevicesCommand = new RelayCommand(() => CSafetyCommunicationManager.Instance.asynchronousDiscoveryCommand());
            EraseConfigurationCommand = new RelayCommand(eraseConfiguration);
            SelectedDeviceNextCommand = new RelayCommand(() => _mainWindowViewModel.IsProgrammingPanelVisible = true);

            CSafetyCommunicationManager.Instance.startDiscovery();
            _refreshTimer = new DispatcherTimer(TimeSpan.FromSeconds(1), DispatcherPriority.Background, (sender, e) => refreshOnlineDevices(), dispatcher);
        }

        #region properties
        public bool IsHelpTabItemHidden
        {
            get { return _isHelpTabItemHidden; }
            set { Set(ref _isHelpTabItemHidden, value); }
        }

        public bool IsOnlineDevicesPanelHidden
        {
            get { return _isOnlineDevicesPanelHidden; }
            set { Set(ref _isOnlineDevicesPanelHidden, value); }
        }

        /// <summary>
        /// True while the online devices are the open panel on the left, false for the simulators;
        /// the view binds it to the online devices expander both ways.
        /// </summary>
        public bool IsOnlineDevicesPanelSelected
        {
            get { return _isOnlineDevicesPanelSelected; }
            set { Set(ref _isOnlineDevicesPanelSelected, value); }
        }

        public bool IsSimulatorListVisible { get; private set; }

        /// <summary>
        /// Lets the next online systems found open the online devices panel.
        /// </summary>
        public bool AllowPanelAutoChange { get; set; }

        public ModelID SelectedSimulatorModel { get; set; }

        public object MiddlePanelContainerContent
        {
            get { return _selectionViewModel.MiddlePanelContainerContent; }
        }

        /// <summary>
        /// The online systems that the discovery found.
        /// </summary>
        public ObservableCollection<SafetySystem> OnlineDevices
        {
            get { return _onlineDevices; }
            private set { Set(ref _onlineDevices, value); }
        }

        /// <summary>
        /// The SG4E light-curtain models to simulate, by resolution group.
        /// </summary>
        public Dictionary<string, List<ModelID>> SimulatorModels { get; private set; }
        #endregion

        #region commands
        public RelayCommand ShowHelpTabItemCommand { get; private set; }

        public RelayCommand ShowSimulatorsPanelCommand { get; private set; }

        public RelayCommand ShowOnlineDevicesPanelCommand { get; private set; }

        /// <summary>
        /// Asks the discovery again.
        /// </summary>
        public RelayCommand ScanForDevicesCommand { get; private set; }

        public RelayCommand EraseConfigurationCommand { get; private set; }

        /// <summary>
        /// Shows the programming panel for the connected online system.
        /// </summary>
        public RelayCommand SelectedDeviceNextCommand { get; private set; }
        #endregion

        public T FindAnchestor<T>(DependencyObject current) where T : DependencyObject
        {
            while (current != null && !(current is T))
            {
                current = VisualTreeHelper.GetParent(current);
            }
            return current as T;
        }

        /// <summary>
        /// Connects to the system with the screen's user and shows it in the middle panel; a failed
        /// connect is reported and returns false. The programming panel hides until Next.
        /// </summary>
        public bool setSafetySystemFromNetwork(SafetySystem safetySystem)
        {
            _mainWindowViewModel.IsProgrammingPanelVisible = false;
            if (CSafetyCommunicationManager.Instance.IsConnected)
            {
                CSafetyCommunicationManager.Instance.disconnect();
            }
            if (CSafetyCommunicationManager.Instance.connect(safetySystem, _user) == CommandResult.COMMAND_FAILED)
            {
                showMessage(JobConfigurationModeViewModel.describeFailure(CommandResult.COMMAND_FAILED, null, "MessageBox.ConnectFailed"), "MessageBox.ConnectFailed.Title");
                return false;
            }
            _isSafetySystemFromNetwork = true;
            _selectionViewModel.CurrentSafetySystem = safetySystem;
            return true;
        }

        /// <summary>
        /// SG4E models can be added while no online system is shown.
        /// </summary>
        public bool CanAddDeviceModelID(ModelID modelID)
        {
            return !_isSafetySystemFromNetwork && modelID.getSeriesID() == SG4ESafetySystem.SERIES_ID;
        }

        /// <summary>
        /// Adds a simulated light curtain of the model to the cascade in the middle panel.
        /// </summary>
        public void AddDeviceModelID(ModelID modelID)
        {
            _simulatedSafetySystem.CascadeDevices.Add(_simulators[modelID]());
            _selectionViewModel.CurrentSafetySystem = _simulatedSafetySystem;
        }

        private List<ModelID> simulatorModels(byte resolution, byte beamsPerModule)
        {
            List<ModelID> models = new List<ModelID>();
            for (int modules = 1; modules <= SIMULATOR_MAX_MODULES; modules++)
            {
                int beamsNumber = modules * beamsPerModule;
                Func<SafetyDevice> create = () => new SG4ELightCurtain(resolution, SIMULATOR_MM_PER_MODULE, beamsNumber, beamsPerModule,
                    new SerialNumber(string.Empty), new SoftwareVersion("0"));
                ModelID modelID = create().getModelID();
                _simulators.Add(modelID, create);
                models.Add(modelID);
            }
            return models;
        }

        private void refreshOnlineDevices()
        {
            ObservableCollection<SafetySystem> onlineDevices = CSafetyCommunicationManager.Instance.OnlineDeviceModels;
            if (!onlineDevices.SequenceEqual(OnlineDevices))
            {
                OnlineDevices = onlineDevices;
                if (AllowPanelAutoChange && onlineDevices.Count > 0)
                {
                    AllowPanelAutoChange = false;
                    IsOnlineDevicesPanelSelected = true;
                }
            }
        }

        private void eraseConfiguration()
        {
            string failure = JobConfigurationModeViewModel.describeFailure(CSafetyCommunicationManager.Instance.DriverCommands.eraseSafetySystemConfiguration(),
                "MessageBox.EraseConfigurationRejected", "MessageBox.EraseConfigurationFailed");
            if (failure != null)
            {
                showMessage(failure, "MessageBox.EraseConfigurationRejected.Title");
            }
        }

        private void showMessage(string message, string titleKey)
        {
            MessageBox.Show(message, LanguageDictionary.CurrentDictionary.Translate<string>(titleKey, "Content"));
        }
    }
}
