using SafetyProtocol;
using SafetySystemModel;

namespace SafetyManagers.DeviceManager.Driver
{
    /// <summary>
    /// Il device è in grado di fornire un oggetto all'interfaccia ISafetyDriverCommands per effettuare il governo dell'attività di configurazione e redazione dei
    /// sistemi di sicurezza della famiglia APOLLO.
    /// </summary>
    public interface ISafetyDriverCommands
    {
        /// <summary>
        /// Restituisce il safetysystem gestito da questo driver
        /// </summary>
        SafetySystem ConnectedSafetySystem { get; }
        /// <summary>
        /// Effettua la lettura della configurazione dal safetysystem connesso.
        /// Il driver informerà la callback quando avrà ricevuto la risposta.
        /// </summary>
        /// <returns>Indica se la richiesta è andata a buon fine</returns>
        CommandResult readSafetySystemConfiguration(out ReadConfigurationResult result);

        /// <summary>
        /// Effettua la scrittura su smartcard della configurazione.
        /// </summary>
        /// <param name="report"> Configurazione da scrivere</param>
        /// <returns>Indica se la richiesta è andata a buon fine</returns>
        CommandResult writeSafetySystemConfiguration(SafetySystemConfigurationReport report);

        /// <summary>
        /// Effettua una lettura dello stato del safetysystem connesso.
        /// Il driver informerà la callback quando avrà ricevuto la risposta.
        /// </summary>
        /// <returns>Indica se la richiesta è andata a buon fine</returns>
        CommandResult readSafetySystemState();

        /// <summary>
        /// La ACU invia questo comando alla dongle per confermare le modifiche 
        /// di configurazione o l'invio di una configurazione precedentemente letta.
        /// </summary>
        /// <returns>Indica se la richiesta è andata a buon fine</returns>
        CommandResult confirmSafetySystemConfiguration();

        /// <summary>
        /// Effettua una richiesta dello stato dei devices senza applicare la configurazione sul safety system.
        /// </summary>
        /// <returns>Indica se la richiesta è andata a buon fine</returns>
        CommandResult executeSafetySystemTeachIn(out TeachInResult result, int deviceIndex);

        /// <summary>
        /// Effettua una richiesta per leggere il report di cloning all'interno del safetysystem.
        /// </summary>
        /// <returns>Indica se la richiesta è andata a buon fine</returns>
        CommandResult readSafetySystemCloningConfigurationReportsRepository();

        /// <summary>
        /// Effettua una richiesta per cancellare il report di cloning all'interno del safetysystem.
        /// </summary>
        /// <returns>Indica se la richiesta è andata a buon fine</returns>
        CommandResult eraseSafetySystemCloningConfigurationReportsRepository();

        /// <summary>
        /// Effettua una richiesta per leggere il log all'interno del safetysystem.
        /// </summary>
        /// <returns>Indica se la richiesta è andata a buon fine</returns>
        CommandResult readSafetySystemLogRepository();

        /// <summary>
        /// Effettua una richiesta per leggere la lista di device presente su bus
        /// </summary>
        /// <returns></returns>
        CommandResult readSafetySystemConnectionConfiguration();

        /// <summary>
        /// Effettua una richiesta per scrivere la lista di device presente su bus
        /// </summary>
        /// <returns></returns>
        CommandResult writeSafetySystemConnectionConfiguration(SafetySystemConnectionConfiguration report);

        /// <summary>
        /// Effettua una richiesta per cancellare il log all'interno del safetysystem.
        /// </summary>
        /// <returns>Indica se la richiesta è andata a buon fine</returns>
        CommandResult eraseSafetySystemLogRepository();

        /// <summary>
        /// Effettua una richiesta per conoscere lo stato del log.
        /// </summary>
        /// <returns></returns>
        CommandResult readSafetySystemLogRepositoryState();

        /// <summary>
        /// Effettua una richiesta per conoscere lo stato del report di configurazione repository.
        /// </summary>
        /// <returns></returns>
        CommandResult readSafetySystemCloningConfigurationReportsRepositoryState();

        /// <summary>
        /// Effettua una richiesta di cancellazione della configurazione sul safetysystem. 
        /// </summary>
        /// <returns>Indica se la richiesta è andata a buon fine</returns>
        CommandResult eraseSafetySystemConfiguration();

        /// <summary>
        /// Effettua una richiesta di cancellazione di un'operazione all'interno del safetysystem. 
        /// </summary>
        /// <returns>Indica se la richiesta è andata a buon fine</returns>
        CommandResult rejectSafetySystemConfiguration();

        /// <summary>
        /// Effettua una lettura del report di cloning non direttamente collegato al safetysystem sotto analisi
        /// ma la lettura sarà del tipo template contenente la configurazione della topologia impiegata sul sistema 
        /// di sicurezza sotto analisi.
        /// </summary>
        /// <returns>Indica se la richiesta è andata a buon fine</returns>
        CommandResult readSafetySystemCloningConfigurationTemplateReportRepository();

        /// <summary>
        /// Effettua una cancellazione del report di cloning non direttamente collegato al safetysystem sotto analisi
        /// ma la lettura sarà del tipo template contenente la configurazione della topologia impiegata sul sistema 
        /// di sicurezza sotto analisi.
        /// </summary>
        /// <returns>Indica se la richiesta è andata a buon fine</returns>
        CommandResult eraseSafetySystemCloningConfigurationTemplateReportRepository();

        /// <summary>
        /// Effettua una lettura del log di programmazione all'interno del safetysystem.
        /// </summary>
        /// <returns>Indica se la richiesta è andata a buon fine</returns>
        CommandResult readSafetySystemProgrammingLog();

        /// <summary>
        /// Effettua una scrittura del report di cloning non direttamente collegato al safetysystem sotto analisi
        /// ma la lettura sarà del tipo template contenente la configurazione della topologia impiegata sul sistema 
        /// di sicurezza sotto analisi.
        /// </summary>
        /// <returns>Indica se la richiesta è andata a buon fine</returns>
        CommandResult writeSafetySystemCloningConfigurationTemplateReportRepository(SafetySystemConfigurationReportCloner report);

        /// <summary>
        /// Effettua una conferma del report di cloning non direttamente collegato al safetysystem sotto analisi
        /// ma la lettura sarà del tipo template contenente la configurazione della topologia impiegata sul sistema 
        /// di sicurezza sotto analisi.
        /// </summary>
        /// <returns>Indica se la richiesta è andata a buon fine</returns>
        CommandResult confirmSafetySystemCloningConfigurationTemplateReportRepository();

        /// <summary>
        /// Effettua una cancellazione del report di cloning non direttamente collegato al safetysystem sotto analisi
        /// ma la lettura sarà del tipo template contenente la configurazione della topologia impiegata sul sistema 
        /// di sicurezza sotto analisi.
        /// </summary>
        /// <returns>Indica se la richiesta è andata a buon fine</returns>
        CommandResult rejectSafetySystemCloningConfigurationTemplateReportRepository();

        #region configurationPasswordCloningAndLastModified

        /// <summary>
        /// Effettua la richiesta di scrivere una nuova password sulla smartcard alla ACU via Bluetooth. 
        /// </summary>
        /// <param name="result">Risultato della scrittura della nuova password</param>
        /// <param name="oldPassword">Vecchia password fissata a "password"</param>
        /// <param name="newPassword">Nuova password scelta dall'utente</param>
        /// <returns></returns>
        CommandResult configurationPasswordWriteRequestSafetySystem(out WritePasswordResult result, string oldPassword, string newPassword);

        #endregion


    }
}
