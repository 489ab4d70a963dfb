using System;

namespace UIController.ViewModels.JobConfigurationMode
{
    /// <summary>
    /// Tells the programming panel which button changes its caption, and to what.
    /// </summary>
    public class ComunicazioneEventArgs : EventArgs
    {
        public enum pulsante { saveCalzeButton, acceptRep, rejectRep, TerminaWriteCommand }

        private string _comunicazione;

        public ComunicazioneEventArgs(pulsante button, string comunicazione)
        {
            Pulsante = button;
            _comunicazione = comunicazione;
        }

        public pulsante Pulsante { get; private set; }

        /// <summary>
        /// The caption of the button; for TerminaWriteCommand, the report of a write that did not
        /// succeed, or null.
        /// </summary>
        public string Comunicazione_b()
        {
            return _comunicazione;
        }
    }
}
