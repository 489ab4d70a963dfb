/*
 * Code-behind for a toolbar user control that only loads its XAML layout.
 */
using System.Windows;
using System.Windows.Controls;

namespace SGExtendedGUI.Menu
{
    public partial class ToolBarUserControl : UserControl
    {
        public ToolBarUserControl()
        {
            InitializeComponent();
        }
    }
}
