using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Common;
using SafetySystemModel;

namespace SGExtendedGUI.Controls
{
    /// <summary>
    /// The tree of device models; dragging the selected model offers it in
    /// ApplicationConstants.SimulatorListDragAndDropFormat.
    /// </summary>
    public class DeviceTreeView : TreeView
    {
        private Point _dragStart;

        protected override void OnPreviewMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnPreviewMouseLeftButtonDown(e);
            _dragStart = e.GetPosition(this);
        }

        /// <summary>
        /// Starts the drag once the mouse, pressed on the selected model, has moved the system's
        /// drag distance.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            FrameworkElement element = e.OriginalSource as FrameworkElement;
            Vector moved = e.GetPosition(this) - _dragStart;
            if (e.LeftButton == MouseButtonState.Pressed && SelectedItem is ModelID && element != null && element.DataContext == SelectedItem &&
                (Math.Abs(moved.X) > SystemParameters.MinimumHorizontalDragDistance || Math.Abs(moved.Y) > SystemParameters.MinimumVerticalDragDistance))
            {
                DragDrop.DoDragDrop(this, new DataObject(ApplicationConstants.SimulatorListDragAndDropFormat, SelectedItem), DragDropEffects.Move);
            }
        }
    }
}
