using System;
using SafetySystemModel;
using SafetyProtocol;
namespace SafetyManagers.DeviceManager.Driver
{
    /// <summary>
    /// Every driver reports its series with getSeriesID, which lets it be matched with the device
    /// that returns it from getDriver.
    /// </summary>
    public interface ISafetyDriver
    {
        /// <summary>
        /// Restituice il seriesid associato a questo driver
        /// </summary>
        /// <returns></returns>
        SeriesID getSeriesID();
        
        /// <summary>
        /// Effettua la connessione tra il safety system selezionato e il API
        /// </summary>
        /// <param name="safetySystem">Safety system selezionato dal DiscoveryManager</param>
        /// <param name="user">Utente autenticato</param>
        CommandResult connect(SafetySystem safetySystem, User user);

        /// <summary>
        /// Disconnette il safety system selezionato
        /// </summary>
        CommandResult disconnect();

        /// <summary>
        /// Turns raw discovery bytes into a safety system; the matching device interface offers
        /// parse for the configuration form of the same kind of data.
        /// </summary>
        SafetySystem parseSafetySystem(byte[] discoveredDeviceStream);

        /// <summary>
        /// Restituisce l'eccezione relativa all'ultimo errore.
        /// </summary>
        /// <returns></returns>
        Exception getLastException();

        /// <summary>
        /// Kept apart from getLastException so that a rejected password can be told apart from
        /// other failures.
        /// </summary>
        SafetyProtocolInvalidPassword getSafetyProtocolInvalidPassword();

        /// <summary>
        /// Restituisce i comandi associati a questo driver utilizzati durante le connessioni.
        /// </summary>
        /// <returns></returns>
        ISafetyDriverCommands getCommands();
        /// <summary>
        /// Restituisce la lista di eventi associati a questo driver utilizzato durante le connessioni.
        /// </summary>
        /// <returns></returns>
        ISafetyDriverEvents getEvents();


        #region configurationPasswordCloningAndLastModified

        /// <summary>
        /// Abilita l'utilizzo della protezione della password in Configurazione del Cloning 
        /// File e tutte le altre componenti che dipendono dalla password di configurazione. I nuovi 
        /// comandi di impostazione del LastModified sulle configurazioni sono abilitate dalla versione 
        /// 3 in su di questo firmware.
        /// Unico incovenienete rilevato dall'implementazione di questa logica è che alcune 
        /// versioni del firmware della dongle possono inviare alla ACU un messaggio di errore nel momento 
        /// in cui esce da una connessione. Per evitare di trasferire questa logica non controllata dalla
        /// dongle in questo API, mi sono assicurato di intercettare prima la versione del firmware
        /// abilitando la logica del SafetyProtocol. In questo modo anche l'SP può proteggere la
        /// dongle disabilitando la trasmissione di messaggi espliciti.
        /// </summary>
        /// <param name="version"></param>
        void SetConfigurationProtectionEnabledDongleFWVersion(SoftwareVersion version);

        /// <summary>
        /// Abilita l'utilizzo della protezione della password in Configurazione del Cloning 
        /// File e tutte le altre componenti che dipendono dalla password di configurazione. I nuovi 
        /// comandi di impostazione del LastModified sulle configurazioni sono abilitate dalla versione 
        /// 3 in su di questo firmware.
        /// Unico incovenienete rilevato dall'implementazione di questa logica è che alcune 
        /// versioni del firmware della dongle possono inviare alla ACU un messaggio di errore nel momento 
        /// in cui esce da una connessione. Per evitare di trasferire questa logica non controllata dalla
        /// dongle in questo API, mi sono assicurato di intercettare prima la versione del firmware
        /// abilitando la logica del SafetyProtocol. In questo modo anche l'SP può proteggere la
        /// dongle disabilitando la trasmissione di messaggi espliciti.
        /// </summary>
        /// <param name="version"></param>
        void SetConfigurationProtectionEnabledLCFWVersion(SoftwareVersion version);

        #endregion



    }
}
