using GalaSoft.MvvmLight;
using SafetySystemModel;
using System.Windows.Controls;
using System.Windows.Documents;

namespace SafetyManagers.DeviceManager.ViewModels
{
    /// <summary>
    /// Allows to extend custom view functionalities in the Configuration.
    /// Custom view can be put in:
    /// - LeftPanelContainerContent
    /// </summary>
    public abstract class CustomReportsManagementViewModel : ViewModelBase
    {
        /// <summary>
        /// Dynamic "left" content UserControl
        /// </summary>
        public abstract UserControl LeftPanelContainerContent { get; set; }

        /// <summary>
        /// The current document's report that will be shown in the central area
        /// </summary>
        public abstract SafetySystemConfigurationReport CurrentReport { get; set; }

        /// <summary>
        /// The FixedDocument that represents the CurrentReport associated to this ViewModel.
        /// </summary>
        public abstract FixedDocument ReportDocument { get; }
    }
}
