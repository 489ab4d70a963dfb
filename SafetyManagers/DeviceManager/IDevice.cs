using SafetySystemModel;
using SafetyManagers.DeviceManager.ViewModels;
using System.Collections.Generic;
using SafetyManagers.DeviceManager.Driver;

namespace SafetyManagers.DeviceManager
{
    /// <summary>
    /// Numbered from zero in the order the workflow runs, so code relying on the integer values or
    /// their order breaks if members are reordered.
    /// </summary>
    public enum ConfigurationStep { CONFIGURATION = 0, PROGRAMMING, MONITORING}

    /// <summary>
    /// Rappresenta il device del sistema di sicurezza che è in grado di fornire informazioni alla tier superiore attraverso 
    /// metodi o attributi e offrendo oggetti in grado di stabilire la comunicazione di rete tra file pc e safety system.
    /// </summary>
    public interface IDevice
    {
        /// <summary>
        /// Fornisce il viewModel per il device della famiglia APOLLO
        /// </summary>
        /// <param name="_selectedSafetySystem"></param>
        /// <param name="_constantReport"></param>
        /// <param name="_editableReport"></param>
        /// <param name="user"></param>
        /// <returns></returns>
        CustomConfigurationViewModel getConfigurationViewModel(SafetySystem _selectedSafetySystem, SafetySystemConfiguration _constantReport, SafetySystemConfiguration _editableReport, User user);
        /// <summary>
        /// Overload without a selected safety system, for building a configuration view from the
        /// two reports alone.
        /// </summary>
        CustomConfigurationViewModel getConfigurationViewModel(SafetySystemConfiguration _constantReport, SafetySystemConfiguration _editableReport, User user);

        /// <summary>
        /// Programming, monitoring, reports and log view models all take the selected system and
        /// the user, so each view can depend on that user.
        /// </summary>
        CustomProgrammingViewModel getProgrammingViewModel(SafetySystem _selectedSafetySystem, User user);

        CustomMonitoringViewModel getMonitoringViewModel(SafetySystem _selectedSafetySystem, User user);

        CustomReportsManagementViewModel getReportsManagementViewModel(SafetySystem _selectedSafetySystem, User user);

        CustomLogManagementViewModel getLogManagementViewModel(SafetySystem _selectedSafetySystem, User user);

        /// <summary>
        /// Restituisce il ViewModel che sarà utilizzato dalla DiscoveryManagerView per gestire le operazioni di ricerca dei device di sicurezza
        /// </summary>
        /// <param name="canEditSafetysystemTopology">Abilita la possibilità di aggiungere dei device nella topologia del safety system, il clone, se false,
        /// consentirà solo la selezione dei device. </param> 
        /// <returns></returns>
        ISelectionViewModel getSelectionViewModel(bool canEditSafetysystemTopology);

        /// <summary>
        /// Traduce una lista di chiavi nazionali nel safetysystem, verranno filtrati tutti i device presenti che non appartengono allo specifico sistema
        /// </summary>
        /// <param name="system">Sistema che deve provenire dalla topologia specifica del device in oggetto</param>
        /// <returns>Lista di devices</returns>
        List<ModelID> getDevices(SafetySystem system);

        /// <summary>
        /// traduce una lista di chiavi nazionali e la rende nel tipo di safetysystem specifico del device in oggetto
        /// </summary>
        /// <param name="devices">Lista di chiavi nazionali</param>
        /// <returns>SafetysSystem generato dalle chiavi nazionali</returns>
        SafetySystem getSafetySystem(List<ModelID> devices);

        /// <summary>
        /// Builds a configuration from the same model key list that getSafetySystem accepts.
        /// </summary>
        SafetySystemConfiguration getSafetySystemConfiguration(List<ModelID> list);

        /// <summary>
        /// Overload that builds the system from per-device configurations instead of model keys.
        /// </summary>
        SafetySystem getSafetySystem(List<SafetyDeviceConfiguration> configurations);

        /// <summary>
        /// Lets callers check whether the key list forms a system for this device family before
        /// calling getSafetySystem.
        /// </summary>
        bool existSafetySystem(List<ModelID> devices);

        /// <summary>
        /// Converte un array di byte nel SafetySystemReport associata a questa implementazione
        /// </summary>
        /// <param name="stream">stream dei dati discoverati</param>
        /// <returns>Report dei dati discoverati convertito</returns>
        SafetySystemConfiguration parse(byte[] stream);
        /// <summary>
        /// Converte da un oggetto safety system Report ad un array di byte
        /// </summary>
        /// <param name="configuration">configuration</param>
        /// <returns>array di byte</returns>
        byte[] toArray(SafetySystemConfiguration configuration);
        /// <summary>
        /// Restituisce la lista di devices supportati dallo specifico modello
        /// </summary>
        /// <returns></returns>
        List<ModelID> getAvailableModels();
        /// <summary>
        /// Restituice il driver associato a questo device
        /// </summary>
        /// <returns></returns>
        ISafetyDriver getDriver();
        /// <summary>
        /// Restituisce l'identificativo della serie del safety system associato
        /// </summary>
        /// <returns></returns>
        SeriesID getSeriesID();
        /// <summary>
        /// Restituisce il nome della famiglia di appartenenza del safety system.
        /// </summary>
        /// <returns></returns>
        string getFamilyName();
    }
}
