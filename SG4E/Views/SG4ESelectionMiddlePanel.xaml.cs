using System.Windows.Controls;
using SG4E.ViewModels;

namespace SG4E.Views
{
    /// <summary>
    /// The middle panel that shows the cascade of an SG4E safety system.
    /// </summary>
    public partial class SG4ESelectionMiddlePanel : UserControl
    {
        public SG4ESelectionViewModel _viewModel;

        public SG4ESelectionMiddlePanel(SG4ESelectionViewModel viewModel)
        {
            InitializeComponent();
            _viewModel = viewModel;
            DataContext = viewModel;
        }
    }
}
