using GalaSoft.MvvmLight;
using SafetySystemModel;
using System.Windows.Controls;
using System.Windows.Documents;

namespace SafetyManagers.DeviceManager.ViewModels
{
    /// <summary>
    /// Allows to extend custom view functionalities in the Programming phase.
    /// Custom view can be put in:
    /// - LeftPanelContainerContent
    /// </summary>
    public abstract class CustomProgrammingViewModel : ViewModelBase
    {
        /// <summary>
        /// Dynamic "left" content UserControl
        /// </summary>
        public abstract UserControl LeftPanelContainerContent { get; set; }

        /// <summary>
        /// Proprietà f:CodeProperty(PropertyName="ReportDocument", Type=typeof(FixedDocument), IsReadOnly=true).
        /// 
        /// Estende la proprietà con la logica del controllo custom
        /// </summary>
        /// <param name="_mainReport">Il report principale la cui composizione fattoriale della stampa è condotta</param>
        /// <param name="_compareReport">Il report secondario con cui comparare il report principale. Se null, la composizione fattoriale non viene eseguita</param>
        /// <returns>If null, the default implementation will be used instead. Otherwise the solution editor will use this document</returns>
        public abstract FixedDocument getReportDocument(SafetySystemConfigurationReport _mainReport, SafetySystemConfigurationReport _compareReport);

        /// <summary>
        /// Proprietà f:CodeProperty(PropertyName="ReportDocument", Type=typeof(FixedDocument), IsReadOnly=true).
        /// 
        /// Estende la proprietà con la logica del controllo custom
        /// </summary>
        /// <param name="_currentReport">Il report principale la cui composizione fattoriale della stampa è condotta</param>
        /// <param name="_previousReport">Il report secondario con cui comparare il report principale. Se null, la composizione fattoriale non viene eseguita</param>
        /// <returns>If null, the default implementation will be used instead. Otherwise the solution editor will use this document</returns>
        public abstract FixedDocument getReportDocument(SafetySystemConfigurationReportCloner _currentReport, SafetySystemConfigurationReportCloner _previousReport);
    }
}
