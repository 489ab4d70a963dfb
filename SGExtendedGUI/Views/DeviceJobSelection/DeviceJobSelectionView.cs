namespace SGExtendedGUI.Views.DeviceJobSelection {
    using System;
    using System.Diagnostics;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Ink;
    using System.Windows.Input;
    using System.Windows.Markup;
    using System.Windows.Media.Animation;
    using System.Windows.Shapes;
    
    
    /// <summary>
    /// DeviceJobSelectionView
    /// </summary>
    public class DeviceJobSelectionView : System.Windows.Controls.UserControl, System.Windows.Markup.IComponentConnector {
        
        private UIController.ViewModels.DeviceJobSelection.DeviceJobSelectionViewModel _viewModel;
        
        internal SGExtendedGUI.Views.DeviceJobSelection.DeviceJobSelectionView UserControl;
        
        internal System.Windows.Controls.Grid LayoutRoot;
        
        internal System.Windows.Controls.ColumnDefinition LeftFirstColumn;
        
        internal System.Windows.Controls.ColumnDefinition LeftSecondColumn;
        
        internal System.Windows.Controls.ColumnDefinition CentralColumn;
        
        internal System.Windows.Controls.ColumnDefinition RightSecondColumn;
        
        internal System.Windows.Controls.ColumnDefinition RightFirstColumn;
        
        internal System.Windows.Controls.RowDefinition topRow;
        
        internal System.Windows.Controls.RowDefinition bottomRow;
        
        internal System.Windows.Controls.Border LeftPanel;
        
        internal System.Windows.Controls.Border DeviceSelectionBorder;
        
        internal System.Windows.Controls.Grid ExpandersGrid;
        
        internal System.Windows.Controls.RowDefinition TopRow;
        
        internal System.Windows.Controls.RowDefinition CentralRow;
        
        internal System.Windows.Controls.RowDefinition BottomRow;
        
        internal System.Windows.Controls.Expander OnlineDevicesExpander;
        
        internal System.Windows.Controls.Grid OnlineDevicesGrid;
        
        internal SGExtendedGUI.Controls.DevicesListBox OnlineDevicesList;
        
        internal System.Windows.Controls.Expander SimulatorsExpander;
        
        internal System.Windows.Controls.Grid SimulatorsGrid;
        
        internal SGExtendedGUI.Controls.DeviceTreeView DeviceSelectionList;
        
        internal System.Windows.Controls.Border CentralPanel;
        
        internal System.Windows.Controls.RowDefinition JobListRow;
        
        internal SGExtendedGUI.Views.DeviceJobSelection.UserControls.OnlineDeviceDropContainerUserControl DropPlaceholder;
        
        internal System.Windows.Controls.Button EraseButton;
        
        internal System.Windows.Controls.Button SelectedDeviceNextButton;
        
        internal System.Windows.Controls.Grid CentralPanelBorder;
        
        internal System.Windows.Shapes.Rectangle rectangleAroundDropArea;
        
        internal System.Windows.Controls.Border imageDropBorder;
        
        internal System.Windows.Controls.Border dropAreaBorder;
        
        internal System.Windows.Shapes.Path dashedLine;
        
        internal System.Windows.Controls.ContentControl MiddlePanelContainer;
        
        internal System.Windows.Controls.Border HelpPanel;
        
        internal System.Windows.Controls.WebBrowser webBrowser;
        
        internal System.Windows.Controls.Grid RightHiddenPanel;
        
        internal System.Windows.Controls.Border LeftHiddenPanel;
        
        internal System.Windows.Controls.RowDefinition onlineDeviceRow;
        
        internal System.Windows.Controls.RowDefinition simulatorsRow;
        
        internal System.Windows.Controls.Button onlineDeviceExpandButton;
        
        private bool _contentLoaded;
        
        /// <summary>
        /// DeviceJobSelectionView Constructor
        /// </summary>
        public DeviceJobSelectionView(bool isSimulatorListVisible, bool isMonitorModeSelected, 
                bool isConfigurationModeLoaded, bool isReportsManagementModeLoaded, bool isLogManagementModeLoaded
                , UIController.ViewModels.MainWindow.MainWindowViewModel _mainWindowViewModel
                , SafetySystemModel.User _user) {
            this.InitializeComponent();
            this.OnlineDevicesList.MouseDoubleClick += new MouseButtonEventHandler(this.onDevicesListMouseDoubleClick);
            this.DeviceSelectionList.MouseDoubleClick += new MouseButtonEventHandler(this.onDevicesTreeMouseDoubleClick);
            this.DeviceSelectionList.SelectedItemChanged += new RoutedPropertyChangedEventHandler<object>(this.DeviceSelectionList_SelectedItemChanged);
            _viewModel = new UIController.ViewModels.DeviceJobSelection.DeviceJobSelectionViewModel(isSimulatorListVisible, isMonitorModeSelected, 
                    isConfigurationModeLoaded, isReportsManagementModeLoaded, isLogManagementModeLoaded
                    , _mainWindowViewModel, Dispatcher, _user);
            this.DataContext = _viewModel;

            HelpOnLine.HelpOnLineContext.Current.SourceUriFileName = "DeviceSelectionWindow.html";
            webBrowser.DataContext = HelpOnLine.HelpOnLineContext.Current;
            this.SizeChanged += new SizeChangedEventHandler(this.MainWindow_SizeChanged);
        }

        /// <summary>
        /// Manages a help panel visibility
        /// </summary>
        private void HelpPanel_SizeChanged(object sender, SizeChangedEventArgs e) {
            if (e.NewSize.Width > 30 || _viewModel.IsHelpTabItemHidden) {
                return;
            }
            _viewModel.IsHelpTabItemHidden = true;
            // It is hiding
            double windowWidth = LayoutRoot.ActualWidth;
            RightFirstColumn.Width = new GridLength(30, GridUnitType.Pixel);
            RightFirstColumn.MaxWidth = 30;
            RightSecondColumn.Width = new GridLength(0, GridUnitType.Pixel);
            RightSecondColumn.MaxWidth = 0;
            LeftSecondColumn.Width = new GridLength(LeftSecondColumn.ActualWidth);
            LeftSecondColumn.MaxWidth = windowWidth - 320 - 38;
        }

        /// <summary>
        /// Expands the helppanel
        /// </summary>
        private void HelpButton_PreviewMouseDown(object sender, MouseButtonEventArgs e) {
            this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.ApplicationIdle, new Action(() => {
                RightPanelMove();
                _viewModel.ShowHelpTabItemCommand.Execute(null);
            }));
        }

        /// <summary>
        /// Sets the left panel visibility
        /// </summary>
        private void LeftPanelMove() {
            double windowWidth = LayoutRoot.ActualWidth;
            double actualRightWidth = RightSecondColumn.ActualWidth;
            double actualMidWidth = CentralColumn.ActualWidth;
            double perCentralColumn, perRightColumn, perLeftColumn;
            
            if (windowWidth <= 828) {
                perCentralColumn = 320 / windowWidth;
                perRightColumn = (1 - perCentralColumn) / 2;
                perLeftColumn = perRightColumn;
                
                LeftFirstColumn.Width = new GridLength(1, GridUnitType.Auto);
                LeftFirstColumn.MaxWidth = double.MaxValue;
                LeftSecondColumn.Width = new GridLength(perLeftColumn, GridUnitType.Star);
                CentralColumn.Width = new GridLength(perCentralColumn, GridUnitType.Star);
                RightSecondColumn.Width = new GridLength(perRightColumn, GridUnitType.Star);
                LeftSecondColumn.MaxWidth = double.MaxValue;
                
            } else if (actualMidWidth <= 530) {
                
                double perLeftColumnRequest = 250 / windowWidth;
                double perCentralColumnRequest = 320 / windowWidth;
                double perRightColumnRequest = 1 - perLeftColumnRequest - perCentralColumnRequest;
                
                LeftFirstColumn.Width = new GridLength(1, GridUnitType.Auto);
                LeftFirstColumn.MaxWidth = double.MaxValue;
                LeftSecondColumn.Width = new GridLength(perLeftColumnRequest, GridUnitType.Star);
                CentralColumn.Width = new GridLength(perCentralColumnRequest, GridUnitType.Star);
                RightSecondColumn.Width = new GridLength(perRightColumnRequest, GridUnitType.Star);
                LeftSecondColumn.MaxWidth = double.MaxValue;
                
            } else {
                
                double perLeftColumnRequest = 250 / windowWidth;
                double perCentralColumnRequest = (actualMidWidth - 212) / windowWidth;
                double perRightColumnRequest = actualRightWidth / windowWidth;
                
                LeftFirstColumn.Width = new GridLength(1, GridUnitType.Auto);
                LeftFirstColumn.MaxWidth = double.MaxValue;
                LeftSecondColumn.Width = new GridLength(perLeftColumnRequest, GridUnitType.Star);
                CentralColumn.Width = new GridLength(perCentralColumnRequest, GridUnitType.Star);
                if (perRightColumnRequest > 0) {
                    RightSecondColumn.Width = new GridLength(perRightColumnRequest, GridUnitType.Star);
                }
                LeftSecondColumn.MaxWidth = double.MaxValue;
                
            }
           
        }

        /// <summary>
        /// Sets the rigth panel visibility
        /// </summary>
        private void RightPanelMove() {
            double windowWidth = LayoutRoot.ActualWidth;
            double actualLeftWidth = LeftSecondColumn.ActualWidth;
            double actualMidWidth = CentralColumn.ActualWidth;
            double perCentralColumn, perLeftColumn, perRightColumn;
            
            if (windowWidth <= 828) {
                perCentralColumn = 320 / windowWidth;
                perRightColumn = (1 - perCentralColumn) / 2;
                perLeftColumn = perRightColumn;
                
                RightFirstColumn.Width = new GridLength(1, GridUnitType.Auto);
                RightFirstColumn.MaxWidth = double.MaxValue;
                RightSecondColumn.Width = new GridLength(perRightColumn, GridUnitType.Star);
                CentralColumn.Width = new GridLength(perCentralColumn, GridUnitType.Star);
                LeftSecondColumn.Width = new GridLength(perLeftColumn, GridUnitType.Star);
                RightSecondColumn.MaxWidth = double.MaxValue;
            } else if (actualMidWidth <= 530) {
                double perRightColumnRequest = 250 / windowWidth;
                double perCentralColumnRequest = 320 / windowWidth;
                double perLeftColumnRequest = 1 - perRightColumnRequest - perCentralColumnRequest;
                
                RightFirstColumn.Width = new GridLength(1, GridUnitType.Auto);
                RightFirstColumn.MaxWidth = double.MaxValue;
                RightSecondColumn.Width = new GridLength(perRightColumnRequest, GridUnitType.Star);
                CentralColumn.Width = new GridLength(perCentralColumnRequest, GridUnitType.Star);
                LeftSecondColumn.Width = new GridLength(perLeftColumnRequest, GridUnitType.Star);
                RightSecondColumn.MaxWidth = double.MaxValue;
            } else {
                double perRightColumnRequest = 250 / windowWidth;
                double perCentralColumnRequest = (actualMidWidth - 220) / windowWidth;
                double perLeftColumnRequest = actualLeftWidth / windowWidth;
                
                RightFirstColumn.Width = new GridLength(1, GridUnitType.Auto);
                RightFirstColumn.MaxWidth = double.MaxValue;
                RightSecondColumn.Width = new GridLength(perRightColumnRequest, GridUnitType.Star);
                CentralColumn.Width = new GridLength(perCentralColumnRequest, GridUnitType.Star);
                LeftSecondColumn.Width = new GridLength(perLeftColumnRequest, GridUnitType.Star);
                RightSecondColumn.MaxWidth = double.MaxValue;
            }
        }

        /// <summary>
        /// Drag and Drop simulator item preview event handler
        /// </summary>
        private void SimulatorListItem_PreviewMouseLeftButtonDown(object sender, MouseEventArgs e) {
            if (e.LeftButton != MouseButtonState.Pressed) {
                return;
            }
            // limit to ListBoxItems
            ListBoxItem item = _viewModel.FindAnchestor<ListBoxItem>((DependencyObject)e.OriginalSource);
                
            // must have an item, and it must be the currently selected one
            ListBox lb = sender as ListBox;
            if (lb != null && item != null) {

                SafetySystemModel.SafetyDevice model = lb.SelectedValue as SafetySystemModel.SafetyDevice;

                if (model != null) {
                    DataObject data = new DataObject(Common.ApplicationConstants.SimulatorListDragAndDropFormat, model);
                    DragDrop.DoDragDrop(item, data, DragDropEffects.Move);
                }
            }
        }

        private void LeftBorder_SizeChanged(object sender, SizeChangedEventArgs e) {
            if (e.NewSize.Width <= 40 && !_viewModel.IsOnlineDevicesPanelHidden) {
                // It is hiding
                _viewModel.IsOnlineDevicesPanelHidden = true;
                double windowWidth = LayoutRoot.ActualWidth;

                LeftFirstColumn.Width = new GridLength(40 + 2, GridUnitType.Pixel);
                LeftFirstColumn.MaxWidth = 40 + 2;
                LeftSecondColumn.Width = new GridLength(0, GridUnitType.Pixel);
                LeftSecondColumn.MaxWidth = 0;
                RightSecondColumn.Width = new GridLength(RightSecondColumn.ActualWidth);
                RightSecondColumn.MaxWidth = windowWidth - 320 - 38;
                if (_viewModel.IsOnlineDevicesPanelSelected || !_viewModel.IsSimulatorListVisible) {
                    onlineDeviceRow.Height = new GridLength(1, GridUnitType.Star);
                    simulatorsRow.Height = new GridLength(0, GridUnitType.Pixel);
                } else {
                    onlineDeviceRow.Height = new GridLength(0, GridUnitType.Pixel);
                    simulatorsRow.Height = new GridLength(1, GridUnitType.Star);
                }
            }
        }
    
        private void SimulatorsButton_PreviewMouseDown(object sender, MouseButtonEventArgs e) {
            this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.ApplicationIdle, new Action(() => {
                LeftPanelMove();
                SimulatorsExpander.IsExpanded = true;
                _viewModel.ShowSimulatorsPanelCommand.Execute(null);
            }));
        }
        
        private void OnlineDeviceButton_PreviewMouseDown(object sender, MouseButtonEventArgs e) {
            this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.ApplicationIdle, new Action(() => {
                LeftPanelMove();
                OnlineDevicesExpander.IsExpanded = true;
                _viewModel.ShowOnlineDevicesPanelCommand.Execute(null);
            }));
        }

        private void MainWindow_SizeChanged(object sender, SizeChangedEventArgs e) {
        }

        private void SimulatorsAccordionItem_MouseLeftButtonDown(object sender, MouseButtonEventArgs e) {
            _viewModel.ShowSimulatorsPanelCommand.Execute(null);
        }

        private void OnlineDevicesAccordionItem_MouseLeftButtonDown(object sender, MouseButtonEventArgs e) {
            _viewModel.ShowOnlineDevicesPanelCommand.Execute(null);
        }

        private void onDevicesListMouseDoubleClick(object sender, MouseButtonEventArgs e) {
            SGExtendedGUI.Controls.DevicesListBox devicesListBox = (SGExtendedGUI.Controls.DevicesListBox)sender;
            DomainObjects.Devices.OnlineDeviceModel onlineDevice = devicesListBox.SelectedItem as DomainObjects.Devices.OnlineDeviceModel;
            SafetySystemModel.ModelID modelID = devicesListBox.SelectedItem as SafetySystemModel.ModelID;
            if (onlineDevice != null) {
                if (onlineDevice.IsOnline) {
                    bool connected = _viewModel.setSafetySystemFromNetwork(onlineDevice as SafetySystemModel.SafetySystem);
                    (DropPlaceholder.DataContext as UIController.ViewModels.DeviceJobSelection.UserControls.OnlineDeviceDropContainerViewModel).IsPopulatedWithData = connected;
                    (DropPlaceholder.DataContext as UIController.ViewModels.DeviceJobSelection.UserControls.OnlineDeviceDropContainerViewModel).DataContextObject = onlineDevice;
                }
            }

            if (modelID != null) {
                if (_viewModel.CanAddDeviceModelID(modelID)) {
                    _viewModel.AddDeviceModelID(modelID);
                }
            }
        }
        
        private void onDevicesTreeMouseDoubleClick(object sender, MouseButtonEventArgs e) {
            SGExtendedGUI.Controls.DeviceTreeView devicesListBox = (SGExtendedGUI.Controls.DeviceTreeView)sender;
            DomainObjects.Devices.OnlineDeviceModel onlineDevice = devicesListBox.SelectedItem as DomainObjects.Devices.OnlineDeviceModel;
            SafetySystemModel.ModelID modelID = devicesListBox.SelectedItem as SafetySystemModel.ModelID;
            if (onlineDevice != null) {
                if (onlineDevice.IsOnline) {
                    _viewModel.setSafetySystemFromNetwork(onlineDevice as SafetySystemModel.SafetySystem);
                    (DropPlaceholder.DataContext as UIController.ViewModels.DeviceJobSelection.UserControls.OnlineDeviceDropContainerViewModel).IsPopulatedWithData = true;
                    (DropPlaceholder.DataContext as UIController.ViewModels.DeviceJobSelection.UserControls.OnlineDeviceDropContainerViewModel).DataContextObject = onlineDevice;
                }
            }

            if (modelID != null) {
                if (_viewModel.CanAddDeviceModelID(modelID)) {
                    _viewModel.AddDeviceModelID(modelID);
                }
            }
        }

        private void EraseButton_Click(object sender, RoutedEventArgs e) {            
            bool changeSettings = false;
            if (!SafetyManagers.CommunicationManager.CSafetyCommunicationManager.Instance.DriverCommands.ConnectedSafetySystem.isCloner()) {
                SG4E.ViewModels.SG4ESelectionViewModel VM = (_viewModel.MiddlePanelContainerContent as SG4E.Views.SG4ESelectionMiddlePanel)?._viewModel;
                if (VM != null && VM.LightCurtains != null && VM.LightCurtains.Any()) {
                    bool isRequiredFW = true, setBCM = true;
                    foreach (MelviVia.WPFControls.SG4ECascade.LightCurtain lc in VM.LightCurtains) {
                        if (lc.Tag is SG4E.SG4ELightCurtainModel.SG4ELightCurtain) {
                            SafetySystemModel.SoftwareVersion fw = ((SafetySystemModel.SafetyDevice)lc.Tag).FirmwareVersion;
                            if (fw.OlderThan(SafetyManagers.CommunicationManager.CSafetyCommunicationManager.Instance.ConfigurationProtectionEnabledLCFWVersion)) {
                                isRequiredFW = false;
                            }
                        }
                        if (lc.Tag is SafetySystemModel.SafetyDevice) {
                            SafetySystemModel.SafetyDevice mod = (SafetySystemModel.SafetyDevice)lc.Tag;
                            if (!(mod.getConfiguration() is SG4E.SG4ELightCurtainModel.SG4EConfigurationBCM)) {
                                setBCM = false;
                            }
                        }
                    }
                    if (isRequiredFW && !setBCM) {
                        DeviceConfigurationPasswordWindow dcpw = new DeviceConfigurationPasswordWindow(true, false);
                        changeSettings = dcpw.ShowDialog().Value;
                    } else {
                        changeSettings = true;
                    }
                } 
            } else {
                changeSettings = true;
            }
            if (changeSettings) {
                _viewModel.EraseConfigurationCommand.Execute(null);
            }
        }

        #region DragAndDrop

        /// <summary>
        /// Dragging onto item
        /// </summary>
        private void DropGrid_DragEnter(object sender, DragEventArgs e) {
            object formatedObject = null;
            if (e.Data.GetDataPresent(Common.ApplicationConstants.SimulatorListDragAndDropFormat)) {
                formatedObject = e.Data.GetData(Common.ApplicationConstants.SimulatorListDragAndDropFormat);
                if (formatedObject is CollectionViewGroup) {
                    return;
                }
                if (_viewModel.CanAddDeviceModelID((SafetySystemModel.ModelID)formatedObject)) {
                    e.Effects = DragDropEffects.Move;
                } else {
                    e.Effects = DragDropEffects.None;
                    CentralPanelBorder.AllowDrop = false;
                    e.Handled = true;
                }
            } else {
                e.Effects = DragDropEffects.None;
                CentralPanelBorder.AllowDrop = false;
                e.Handled = true;
            }
        }

        /// <summary>
        /// Draging out of the drop panel
        /// </summary>
        private void DropGrid_DragLeave(object sender, DragEventArgs e) {
            if (!CentralPanelBorder.AllowDrop) {
                CentralPanelBorder.AllowDrop = true;
            }
        }

        /// <summary>
        /// Drop event handler
        /// </summary>
        private void DropGrid_Drop(object sender, DragEventArgs e) {
            object formatedObject = null;
            if(e.Data.GetDataPresent(Common.ApplicationConstants.OnlineDeviceListDragAndDropFormat)) {
                formatedObject = e.Data.GetData(Common.ApplicationConstants.OnlineDeviceListDragAndDropFormat);
            }
            if (e.Data.GetDataPresent(Common.ApplicationConstants.SimulatorListDragAndDropFormat)) {
                formatedObject = e.Data.GetData(Common.ApplicationConstants.SimulatorListDragAndDropFormat);
            }
                
            if (formatedObject != null && formatedObject is SafetySystemModel.ModelID) {
                SafetySystemModel.ModelID modelID = (SafetySystemModel.ModelID)formatedObject;
                if (_viewModel.CanAddDeviceModelID(modelID)) {
                    _viewModel.AddDeviceModelID(modelID);
                }
            }
        }
        #endregion
        private void ScanForDevicesButtonClick(object sender, RoutedEventArgs e) {
            _viewModel.AllowPanelAutoChange = true;
        }

        private void DeviceSelectionList_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e) {
            _viewModel.SelectedSimulatorModel = e.NewValue as SafetySystemModel.ModelID;
            if (_viewModel.MiddlePanelContainerContent is SG4E.Views.SG4ESelectionMiddlePanel) {
                SG4E.ViewModels.SG4ESelectionViewModel VM = (_viewModel.MiddlePanelContainerContent as SG4E.Views.SG4ESelectionMiddlePanel)._viewModel;
                if (VM != null && VM.LightCurtains != null && VM.LightCurtains.Any()) {
                    foreach (MelviVia.WPFControls.SG4ECascade.LightCurtain lc in VM.LightCurtains) {
                        if (_viewModel.SelectedSimulatorModel == null) {
                            lc.IsHiglighted = false;
                        } else {
                            if (lc.Tag is SG4E.SG4ELightCurtainModel.SG4ELightCurtain) {
                                SafetySystemModel.ModelID mod = ((SafetySystemModel.SafetyDevice)lc.Tag).getModelID();
                                lc.IsHiglighted = mod.Name == _viewModel.SelectedSimulatorModel.Name && mod.getSeriesID() == _viewModel.SelectedSimulatorModel.getSeriesID();
                            } else {
                                lc.IsHiglighted = false;
                            }
                        }
                    }
                }
            }
        }

        private void SimulatorsExpander_Expanded(object sender, RoutedEventArgs e) {
            CentralRow.Height = new GridLength(0, GridUnitType.Pixel);
            TopRow.Height = new GridLength(1, GridUnitType.Auto);
            BottomRow.Height = new GridLength(1, GridUnitType.Star);
            if (OnlineDevicesExpander.IsExpanded) {
                OnlineDevicesExpander.IsExpanded = false;
            }
        }

        private void OnlineDevicesExpander_Expanded(object sender, RoutedEventArgs e) {
            CentralRow.Height = new GridLength(1, GridUnitType.Star);
            TopRow.Height = new GridLength(1, GridUnitType.Star);
            BottomRow.Height = new GridLength(1, GridUnitType.Auto);
            if (SimulatorsExpander.IsExpanded) {
                SimulatorsExpander.IsExpanded = false;
            }
        }

        private void OnlineDevicesExpander_Collapsed(object sender, RoutedEventArgs e) {
            CentralRow.Height = new GridLength(0, GridUnitType.Pixel);
            TopRow.Height = new GridLength(1, GridUnitType.Auto);
            BottomRow.Height = new GridLength(1, GridUnitType.Star);
            if (!SimulatorsExpander.IsExpanded) {
                SimulatorsExpander.IsExpanded = true;
            }
        }
        
        /// <summary>
        /// InitializeComponent
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent() {
            if (_contentLoaded) {
                return;
            }
            _contentLoaded = true;
            System.Uri resourceLocater = new System.Uri("/UI;component/views/devicejobselection/devicejobselectionview.xaml", System.UriKind.Relative);
            
            #line 1 "..\..\..\Views\DeviceJobSelection\DeviceJobSelectionView.xaml"
            System.Windows.Application.LoadComponent(this, resourceLocater);
            
            #line default
            #line hidden
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        internal System.Delegate _CreateDelegate(System.Type delegateType, string handler) {
            return System.Delegate.CreateDelegate(delegateType, this, handler);
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target) {
            switch (connectionId)
            {
            case 1:
            this.UserControl = ((SGExtendedGUI.Views.DeviceJobSelection.DeviceJobSelectionView)(target));
            return;
            case 2:
            this.LayoutRoot = ((System.Windows.Controls.Grid)(target));
            return;
            case 3:
            this.LeftFirstColumn = ((System.Windows.Controls.ColumnDefinition)(target));
            return;
            case 4:
            this.LeftSecondColumn = ((System.Windows.Controls.ColumnDefinition)(target));
            return;
            case 5:
            this.CentralColumn = ((System.Windows.Controls.ColumnDefinition)(target));
            return;
            case 6:
            this.RightSecondColumn = ((System.Windows.Controls.ColumnDefinition)(target));
            return;
            case 7:
            this.RightFirstColumn = ((System.Windows.Controls.ColumnDefinition)(target));
            return;
            case 8:
            this.topRow = ((System.Windows.Controls.RowDefinition)(target));
            return;
            case 9:
            this.bottomRow = ((System.Windows.Controls.RowDefinition)(target));
            return;
            case 10:
            this.LeftPanel = ((System.Windows.Controls.Border)(target));
            
            #line 140 "..\..\..\Views\DeviceJobSelection\DeviceJobSelectionView.xaml"
            this.LeftPanel.SizeChanged += new System.Windows.SizeChangedEventHandler(this.LeftBorder_SizeChanged);
            
            #line default
            #line hidden
            return;
            case 11:
            
            #line 141 "..\..\..\Views\DeviceJobSelection\DeviceJobSelectionView.xaml"
            ((System.Windows.Controls.Button)(target)).Click += new System.Windows.RoutedEventHandler(this.ScanForDevicesButtonClick);
            
            #line default
            #line hidden
            return;
            case 12:
            this.DeviceSelectionBorder = ((System.Windows.Controls.Border)(target));
            return;
            case 13:
            this.ExpandersGrid = ((System.Windows.Controls.Grid)(target));
            return;
            case 14:
            this.TopRow = ((System.Windows.Controls.RowDefinition)(target));
            return;
            case 15:
            this.CentralRow = ((System.Windows.Controls.RowDefinition)(target));
            return;
            case 16:
            this.BottomRow = ((System.Windows.Controls.RowDefinition)(target));
            return;
            case 17:
            this.OnlineDevicesExpander = ((System.Windows.Controls.Expander)(target));
            
            #line 155 "..\..\..\Views\DeviceJobSelection\DeviceJobSelectionView.xaml"
            this.OnlineDevicesExpander.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.OnlineDevicesAccordionItem_MouseLeftButtonDown);
            
            #line default
            #line hidden
            
            #line 155 "..\..\..\Views\DeviceJobSelection\DeviceJobSelectionView.xaml"
            this.OnlineDevicesExpander.Expanded += new System.Windows.RoutedEventHandler(this.OnlineDevicesExpander_Expanded);
            
            #line default
            #line hidden
            
            #line 155 "..\..\..\Views\DeviceJobSelection\DeviceJobSelectionView.xaml"
            this.OnlineDevicesExpander.Collapsed += new System.Windows.RoutedEventHandler(this.OnlineDevicesExpander_Collapsed);
            
            #line default
            #line hidden
            return;
            case 18:
            this.OnlineDevicesGrid = ((System.Windows.Controls.Grid)(target));
            return;
            case 19:
            this.OnlineDevicesList = ((SGExtendedGUI.Controls.DevicesListBox)(target));
            return;
            case 20:
            this.SimulatorsExpander = ((System.Windows.Controls.Expander)(target));
            
            #line 170 "..\..\..\Views\DeviceJobSelection\DeviceJobSelectionView.xaml"
            this.SimulatorsExpander.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.SimulatorsAccordionItem_MouseLeftButtonDown);
            
            #line default
            #line hidden
            
            #line 170 "..\..\..\Views\DeviceJobSelection\DeviceJobSelectionView.xaml"
            this.SimulatorsExpander.Expanded += new System.Windows.RoutedEventHandler(this.SimulatorsExpander_Expanded);
            
            #line default
            #line hidden
            return;
            case 21:
            this.SimulatorsGrid = ((System.Windows.Controls.Grid)(target));
            return;
            case 22:
            this.DeviceSelectionList = ((SGExtendedGUI.Controls.DeviceTreeView)(target));
            return;
            case 23:
            this.CentralPanel = ((System.Windows.Controls.Border)(target));
            return;
            case 24:
            this.JobListRow = ((System.Windows.Controls.RowDefinition)(target));
            return;
            case 25:
            this.DropPlaceholder = ((SGExtendedGUI.Views.DeviceJobSelection.UserControls.OnlineDeviceDropContainerUserControl)(target));
            return;
            case 26:
            this.EraseButton = ((System.Windows.Controls.Button)(target));
            
            #line 207 "..\..\..\Views\DeviceJobSelection\DeviceJobSelectionView.xaml"
            this.EraseButton.Click += new System.Windows.RoutedEventHandler(this.EraseButton_Click);
            
            #line default
            #line hidden
            return;
            case 27:
            this.SelectedDeviceNextButton = ((System.Windows.Controls.Button)(target));
            return;
            case 28:
            this.CentralPanelBorder = ((System.Windows.Controls.Grid)(target));
            
            #line 212 "..\..\..\Views\DeviceJobSelection\DeviceJobSelectionView.xaml"
            this.CentralPanelBorder.DragEnter += new System.Windows.DragEventHandler(this.DropGrid_DragEnter);
            
            #line default
            #line hidden
            
            #line 213 "..\..\..\Views\DeviceJobSelection\DeviceJobSelectionView.xaml"
            this.CentralPanelBorder.DragLeave += new System.Windows.DragEventHandler(this.DropGrid_DragLeave);
            
            #line default
            #line hidden
            
            #line 214 "..\..\..\Views\DeviceJobSelection\DeviceJobSelectionView.xaml"
            this.CentralPanelBorder.Drop += new System.Windows.DragEventHandler(this.DropGrid_Drop);
            
            #line default
            #line hidden
            return;
            case 29:
            this.rectangleAroundDropArea = ((System.Windows.Shapes.Rectangle)(target));
            return;
            case 30:
            this.imageDropBorder = ((System.Windows.Controls.Border)(target));
            return;
            case 31:
            this.dropAreaBorder = ((System.Windows.Controls.Border)(target));
            return;
            case 32:
            this.dashedLine = ((System.Windows.Shapes.Path)(target));
            return;
            case 33:
            this.MiddlePanelContainer = ((System.Windows.Controls.ContentControl)(target));
            return;
            case 34:
            this.HelpPanel = ((System.Windows.Controls.Border)(target));
            
            #line 236 "..\..\..\Views\DeviceJobSelection\DeviceJobSelectionView.xaml"
            this.HelpPanel.SizeChanged += new System.Windows.SizeChangedEventHandler(this.HelpPanel_SizeChanged);
            
            #line default
            #line hidden
            return;
            case 35:
            this.webBrowser = ((System.Windows.Controls.WebBrowser)(target));
            return;
            case 36:
            this.RightHiddenPanel = ((System.Windows.Controls.Grid)(target));
            return;
            case 37:
            
            #line 253 "..\..\..\Views\DeviceJobSelection\DeviceJobSelectionView.xaml"
            ((System.Windows.Controls.Button)(target)).PreviewMouseDown += new System.Windows.Input.MouseButtonEventHandler(this.HelpButton_PreviewMouseDown);
            
            #line default
            #line hidden
            return;
            case 38:
            this.LeftHiddenPanel = ((System.Windows.Controls.Border)(target));
            return;
            case 39:
            this.onlineDeviceRow = ((System.Windows.Controls.RowDefinition)(target));
            return;
            case 40:
            this.simulatorsRow = ((System.Windows.Controls.RowDefinition)(target));
            return;
            case 41:
            this.onlineDeviceExpandButton = ((System.Windows.Controls.Button)(target));
            
            #line 271 "..\..\..\Views\DeviceJobSelection\DeviceJobSelectionView.xaml"
            this.onlineDeviceExpandButton.PreviewMouseDown += new System.Windows.Input.MouseButtonEventHandler(this.OnlineDeviceButton_PreviewMouseDown);
            
            #line default
            #line hidden
            return;
            case 42:
            
            #line 272 "..\..\..\Views\DeviceJobSelection\DeviceJobSelectionView.xaml"
            ((System.Windows.Controls.Button)(target)).PreviewMouseDown += new System.Windows.Input.MouseButtonEventHandler(this.SimulatorsButton_PreviewMouseDown);
            
            #line default
            #line hidden
            return;
            }
            this._contentLoaded = true;
        }
    }
}
