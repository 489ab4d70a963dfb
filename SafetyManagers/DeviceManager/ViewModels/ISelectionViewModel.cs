using System;
using System.Collections.Generic;
using SafetySystemModel;

namespace SafetyManagers.DeviceManager.ViewModels
{
    /// <summary>
    /// Rappresenta il ISelectionViewModel che gestisce il DiscoveryManager, si occupa di gestire le operazioni  di ricerca (in locale o da smartcard)
    /// dei safetyDevice e di conseguenza costrutire il safetySystem.
    /// Comunica con il DriverViewModel che a seconda della connessione da effettuare (localmente o remotamente) interagisce con il DriverApi.
    /// Neccessita del modulo HELP e ConfigurationManager
    /// </summary>
    public interface ISelectionViewModel
    {
        /// <summary>
        /// Set only: the view model receives the system to show and exposes no getter for it.
        /// </summary>
        SafetySystem CurrentSafetySystem
        {
             set;
        }
        
        /// <summary>
        /// Interfaccia utilizzata dalla DiscoveryManagerView per gestire correttamente il container per la visualizzazione dei dettagli del safetydevice
        /// </summary>
        object MiddlePanelContainerContent
        {
            // Get only: the view binds to this content and never replaces it.
            get;
        }

        /// <summary>
        /// Imposta lalista dei device da visualizzare
        /// </summary>
        List<SafetyDeviceConfiguration> CurrentModels { set; }

        /// <summary>
        /// Questo evento viene scatenato quando la DiscoveryManager Viene disattiva o la connessione viene effettuata
        /// </summary>
        event EventHandler<DeviceDeletingEventArgs> DeviceDeleted;
    }
}
