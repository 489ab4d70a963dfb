using GalaSoft.MvvmLight;
using SafetySystemModel;
using System.Windows.Controls;

namespace SafetyManagers.DeviceManager.ViewModels
{
    /// <summary>
    /// Allows to extend custom view functionalities in the Configuration phase.
    /// Custom view can be put in the three main area of the window:
    /// - LeftPanelContainerContent
    /// - MiddlePanelContainerContent
    /// - RightPanelContainerContent
    /// </summary>
    public abstract class CustomConfigurationViewModel : ViewModelBase
    {
        /// <summary>
        /// Dynamic "right" content UserControl
        /// </summary>
        public abstract UserControl RightPanelContainerContent { get; set; }

        /// <summary>
        /// Dynamic "central" content UserControl
        /// </summary>
        public abstract UserControl MiddlePanelContainerContent { get; set; }

        /// <summary>
        /// Dynamic "left" content UserControl
        /// </summary>
        public abstract UserControl LeftPanelContainerContent { get; set; }
    }
}
