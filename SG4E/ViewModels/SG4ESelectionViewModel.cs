using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using GalaSoft.MvvmLight;
using MelviVia.WPFControls.SG4ECascade;
using SafetyManagers.DeviceManager.ViewModels;
using SafetySystemModel;
using SG4E.SG4ELightCurtainModel;
using SG4E.Views;

namespace SG4E.ViewModels
{
    /// <summary>
    /// Shows the cascade of an SG4E safety system in the middle panel, a LightCurtain for each
    /// device.
    /// </summary>
    public class SG4ESelectionViewModel : ViewModelBase, ISelectionViewModel
    {
        private SG4ESelectionMiddlePanel _middlePanel;

        public SG4ESelectionViewModel()
        {
            LightCurtains = new ObservableCollection<LightCurtain>();
            _middlePanel = new SG4ESelectionMiddlePanel(this);
        }

        /// <summary>
        /// One LightCurtain per cascade device, with the device as Tag and its beams as BeamNumber.
        /// </summary>
        public SafetySystem CurrentSafetySystem
        {
            set
            {
                LightCurtains = new ObservableCollection<LightCurtain>(value.CascadeDevices.Select(device => new LightCurtain
                {
                    Tag = device,
                    BeamNumber = (device is SG4ELightCurtain) ? ((SG4ELightCurtain)device).getBeamsNumber() : 0
                }));
                RaisePropertyChanged("LightCurtains");
            }
        }

        public object MiddlePanelContainerContent
        {
            get { return _middlePanel; }
        }

        public List<SafetyDeviceConfiguration> CurrentModels
        {
            set { }
        }

        public event EventHandler<DeviceDeletingEventArgs> DeviceDeleted;

        public ObservableCollection<LightCurtain> LightCurtains { get; private set; }
    }
}
