using GalaSoft.MvvmLight;

namespace UIController.ViewModels.MainWindow
{
    /// <summary>
    /// View model of the main window, handed to the screens it holds.
    /// </summary>
    public class MainWindowViewModel : ViewModelBase
    {
        private bool _isProgrammingPanelVisible;

        /// <summary>
        /// Set by Next for the connected online system; choosing another system clears it.
        /// </summary>
        public bool IsProgrammingPanelVisible
        {
            get { return _isProgrammingPanelVisible; }
            set { Set(ref _isProgrammingPanelVisible, value); }
        }
    }
}
