using GalaSoft.MvvmLight;

namespace UIController.ViewModels.MainWindow
{
    /// <summary>
    /// View model of the main window, handed to the screens it holds.
    /// </summary>
    public class MainWindowViewModel : ViewModelBase
    {
    }
}
