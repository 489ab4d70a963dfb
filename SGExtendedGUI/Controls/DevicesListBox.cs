using System.Windows.Controls;

namespace SGExtendedGUI.Controls
{
    /// <summary>
    /// The list of online devices.
    /// </summary>
    public class DevicesListBox : ListBox
    {
    }
}
