/*
 * Manages discovery of safety systems and at most one active driver connection at a time. At
 * construction it takes every driver from the device manager and registers each with a network
 * explorer, which handles the discovery calls passed on to it. Connecting picks the driver keyed
 * by the system's series ID and stores it in the driver field, which also serves as the connected
 * flag; disconnecting or a failed connect clears it. Events, commands, the invalid-password result
 * and the live exception are read from that driver while it is held.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using SafetyProtocol;
using SafetyManagers.CommunicationManager.SafetyDiscovery;
using SafetySystemModel;
using SafetyManagers.DeviceManager;
using SafetyManagers.DeviceManager.Driver;

namespace SafetyManagers.CommunicationManager
{
    public class CSafetyCommunicationManager{
        protected SafetyNetworkExplorer safetyNetworkExplorer;
        protected ISafetyDriver driver;

        /// <summary>
        /// Created on the first read of Instance; the constructor is public, so other instances can
        /// also be built directly.
        /// </summary>
        protected static CSafetyCommunicationManager _instance = null;
        public static CSafetyCommunicationManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new CSafetyCommunicationManager();
                }
                return _instance;
            }
        }
        /// <summary>
        /// Each read builds a new collection from the explorer's current list, so later discovery
        /// changes do not appear in a collection already returned.
        /// </summary>
        public ObservableCollection<SafetySystem> OnlineDeviceModels
        {
            get { return getOnlineDevices();}
        }
        /// <summary>
        /// True only means a driver is held after connect; the link itself is not checked.
        /// </summary>
        public bool IsConnected
        {
            get
            {
                if (driver != null)
                    return true;
                else
                    return false;
            }
        }
        protected Exception lastDriverException;
        /// <summary>
        /// While connected this is the driver's live exception; otherwise it is the one saved at
        /// the last connect or disconnect, or null if neither has run.
        /// </summary>
        public Exception LastDriveException
        {
            get
            {
                if (IsConnected)
                    return driver.getLastException();
                else
                    return lastDriverException;
            }
        }
        public SafetyProtocolInvalidPassword InvalidPassword
        {
            get
            {
                if (IsConnected)
                    return driver.getSafetyProtocolInvalidPassword();
                else
                    return null;
            }
        }



        protected SoftwareVersion configurationProtectionEnabledDongleFWVersion;
        public SoftwareVersion ConfigurationProtectionEnabledDongleFWVersion
        {
            get
            {
                return configurationProtectionEnabledDongleFWVersion;
            }
        }
        protected SoftwareVersion configurationProtectionEnabledLCFWVersion;
        public SoftwareVersion ConfigurationProtectionEnabledLCFWVersion
        {
            get
            {
                return configurationProtectionEnabledLCFWVersion;
            }
        }


        /// <summary>
        /// Callers must connect first; reading this or DriverCommands with no driver throws
        /// NotConnectedException.
        /// </summary>
        public ISafetyDriverEvents DriverEvents
        {
            get{
                if (IsConnected)
                    return driver.getEvents();
                else
                    throw new NotConnectedException();
            }
        }
        public ISafetyDriverCommands DriverCommands
        {
            get{
                if (IsConnected)
                    return driver.getCommands();
                else
                    throw new NotConnectedException();
            }
        }

        public CSafetyCommunicationManager(){
            driver = null;
            safetyNetworkExplorer = new SafetyNetworkExplorer();

            // The explorer learns about drivers only here, so it covers the drivers the device
            // manager returns at construction.
            Dictionary<uint, ISafetyDriver> drivers = CSafetyDeviceManager.Instance.getDrivers();
            for (int idx=0; idx< drivers.Count; ++idx)
                safetyNetworkExplorer.registerDriver(drivers.ElementAt(idx).Value);

            lastDriverException = null;
        }

        public SafetyNetworkExplorer NetworkExplorer {
            get { return safetyNetworkExplorer; }
        }

        public void SetConfigurationProtectionEnabledDongleFWVersion(String version)
        {
            // The local loop variable hides the driver field, so the connection is untouched; the
            // version is stored and sent to every driver, connected or not.
            configurationProtectionEnabledDongleFWVersion = new SoftwareVersion(version);
            foreach (ISafetyDriver driver in CSafetyDeviceManager.Instance.getDrivers().Values)
                driver.SetConfigurationProtectionEnabledDongleFWVersion(configurationProtectionEnabledDongleFWVersion);
        }

        public void SetConfigurationProtectionEnabledLCFWVersion(String version)
        {
            configurationProtectionEnabledLCFWVersion = new SoftwareVersion(version);
            foreach (ISafetyDriver driver in CSafetyDeviceManager.Instance.getDrivers().Values)
                driver.SetConfigurationProtectionEnabledLCFWVersion(configurationProtectionEnabledLCFWVersion);
        }

        protected ObservableCollection<SafetySystem> getOnlineDevices(){
            ObservableCollection<SafetySystem> onlineDevices = new ObservableCollection<SafetySystem>();
            List<SafetySystem> safetyDiscoveryItems = safetyNetworkExplorer.getSafetyDiscoveryItems();
            for (int idx = 0; idx < safetyDiscoveryItems.Count; ++idx)
                onlineDevices.Add(safetyDiscoveryItems.ElementAt(idx));
            return onlineDevices;
        }
        public bool startDiscovery(){
            return safetyNetworkExplorer.startDiscovery();
        }
        public bool stopDiscovery(){
            return safetyNetworkExplorer.stopDiscovery();
        }
        public bool restartDiscovery(){
            return safetyNetworkExplorer.restartDiscovery();
        }
        public bool pauseDiscovery(){
            return safetyNetworkExplorer.pauseDiscovery();
        }
        public void asynchronousDiscoveryCommand()
        {
            safetyNetworkExplorer.asynchronousDiscoveryCommand();
        }

        public CommandResult connect(SafetySystem safetySystem, User user){
            if (IsConnected)
                throw new AlreadyConnectedException();
            // TryGetValue writes straight into the driver field; on a miss it leaves the field
            // null, so the manager stays disconnected when the exception is thrown.
            if (!(CSafetyDeviceManager.Instance.getDrivers().TryGetValue(safetySystem.getSeriesID().getID(), out driver)))
                throw new SafetySystemDriverNotAvailableException();

            CommandResult result = driver.connect(safetySystem, user);
            // Saved before the driver may be cleared, so LastDriveException still reports why a
            // failed connect failed.
            lastDriverException = driver.getLastException();
            // Only COMMAND_FAILED drops the driver; any other result leaves it held and
            // IsConnected true.
            if (result == CommandResult.COMMAND_FAILED)
                driver = null;
            
            return result;
        }

        public CommandResult disconnect(){
            if (!IsConnected)
                throw new AlreadyDisconnectedException();

            CommandResult result = driver.disconnect();
            lastDriverException = driver.getLastException();
            // The driver is released whatever disconnect returned, so a failed disconnect still
            // counts as disconnected here.
            driver = null;
            
            return result;
        }
    }
}
