using GalaSoft.MvvmLight;
using SafetySystemModel;
using System.Windows.Controls;
using System.Windows.Documents;

namespace SafetyManagers.DeviceManager.ViewModels
{
    /// <summary>
    /// Allows to extend custom view functionalities in the LogManagement phase.
    /// Custom view can be put in:
    /// - LeftPanelContainerContent
    /// </summary>
    public abstract class CustomLogManagementViewModel : ViewModelBase
    {
        /// <summary>
        /// Dynamic "left" content UserControl
        /// </summary>
        public abstract UserControl LeftPanelContainerContent { get; set; }

        /// <summary>
        /// The current log that will be shown in the central area
        /// </summary>
        public abstract SafetySystemLogRepository CurrentLog { get; set; }

        /// <summary>
        /// The FixedDocument that represents the CurrentLog associated to this ViewModel.
        /// </summary>
        public abstract FixedDocument LogDocument { get; }
    }
}
