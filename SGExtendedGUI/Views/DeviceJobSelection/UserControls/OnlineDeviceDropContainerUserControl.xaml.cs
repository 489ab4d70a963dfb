using System.Windows.Controls;
using UIController.ViewModels.DeviceJobSelection.UserControls;

namespace SGExtendedGUI.Views.DeviceJobSelection.UserControls
{
    /// <summary>
    /// Shows the online system chosen; its view model is its data context.
    /// </summary>
    public partial class OnlineDeviceDropContainerUserControl : UserControl
    {
        public OnlineDeviceDropContainerUserControl()
        {
            InitializeComponent();
            DataContext = new OnlineDeviceDropContainerViewModel();
        }
    }
}
