/*
 * A ListBox that wraps each item in a LightCurtain container, forces single selection and exposes
 * three dependency properties. UpdateScallingFactor reads the Height setters of the
 * application-level "curtainHeadTop" and "curtainHeadBottom" styles, using 10 for either when the
 * style or setter is absent. It then lowers the requested factor so that each curtain's beam
 * height plus both head heights, divided by the factor, is not below 30. On small primary screens
 * the factor is also capped. The result is written to ScallingFactor, whose metadata makes any
 * change trigger a new measure pass.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace MelviVia.WPFControls.SG4ECascade
{
    /// <summary>
    /// Simple control based on the ListBox control. Every item is rendered by a LightCurtain
    /// container, and only single selection is allowed.
    /// </summary>
    public class SG4ECascade : ListBox
    {
        public static readonly DependencyProperty IsLightCurtainOppositeConnectorSeparatorVisibleProperty =
            DependencyProperty.Register(
                "IsLightCurtainOppositeConnectorSeparatorVisible",
                typeof(bool),
                typeof(SG4ECascade), new FrameworkPropertyMetadata(BooleanBoxes.TrueBox));

        public static readonly DependencyProperty IsMouseSelectionEnabledProperty =
            DependencyProperty.Register(
                "IsMouseSelectionEnabled",
                typeof(bool),
                typeof(SG4ECascade), new FrameworkPropertyMetadata(BooleanBoxes.TrueBox));

        /// <summary>
        /// Defaults to NaN until UpdateScallingFactor or a caller assigns a value.
        /// </summary>
        public static readonly DependencyProperty ScallingFactorProperty;

        static SG4ECascade()
        {
            ScallingFactorProperty = DependencyProperty.Register(
                "ScallingFactor",
                typeof(double),
                typeof(SG4ECascade),
                new FrameworkPropertyMetadata(double.NaN, FrameworkPropertyMetadataOptions.AffectsMeasure)
            );

            FrameworkElement.DefaultStyleKeyProperty
              .OverrideMetadata(typeof(SG4ECascade),
                                new FrameworkPropertyMetadata(typeof(SG4ECascade)));

            // The coercion callback returns Single for every input, so setting Multiple or
            // Extended on this control has no effect.
            SelectionModeProperty.OverrideMetadata(typeof(SG4ECascade), new FrameworkPropertyMetadata(
      SelectionMode.Single, null, new CoerceValueCallback(OnCoerceSelectionMode)));
        }

        #region properties
        public bool IsLightCurtainOppositeConnectorSeparatorVisible
        {
            get { return (bool)GetValue(IsLightCurtainOppositeConnectorSeparatorVisibleProperty); }
            set { SetValue(IsLightCurtainOppositeConnectorSeparatorVisibleProperty, BooleanBoxes.Box(value)); }
        }

        public bool IsMouseSelectionEnabled
        {
            get
            {
                return (bool)GetValue(IsMouseSelectionEnabledProperty);
            }
            set
            {
                SetValue(IsMouseSelectionEnabledProperty, BooleanBoxes.Box(value));
            }
        }

        public double ScallingFactor
        {
            get { return (double)GetValue(ScallingFactorProperty); }
            set { SetValue(ScallingFactorProperty, value); }
        }
        #endregion

        #region Private Methods
        protected override DependencyObject GetContainerForItemOverride()
        {
            return new LightCurtain();
        }

        /// <summary>
        /// Items that are already LightCurtain instances act as their own containers. Any other
        /// item gets a new LightCurtain from GetContainerForItemOverride.
        /// </summary>
        protected override bool IsItemItsOwnContainerOverride(object item)
        {
            return (item is LightCurtain);
        }
        #endregion

        private static object OnCoerceSelectionMode(DependencyObject d, object value)
        {
            return SelectionMode.Single;
        }

        #region Public Methods
        public void UpdateScallingFactor(double scallingFactor)
        {
            double _newScallingFactor = scallingFactor;
            // Used when the "curtainHeadTop" style is missing or has no Height setter.
            int _curtainHeadHeight = 10;

            Style _curtainHeadTopStyle = System.Windows.Application.Current.Resources["curtainHeadTop"] as Style;
            if (_curtainHeadTopStyle != null)
            {
                foreach (var _s in _curtainHeadTopStyle.Setters)
                {
                    Setter _setter = _s as Setter;

                    if ((_setter != null) && (_setter.Property.Name == "Height"))
                    {
                        // Throws FormatException if the setter value's text is not an integer, for
                        // example "10.5".
                        _curtainHeadHeight = int.Parse(_setter.Value.ToString());
                        break;
                    }
                }
            }

            int _curtainHeadBottomHeight = 10;

            Style _curtainHeadBottomStyle = System.Windows.Application.Current.Resources["curtainHeadBottom"] as Style;
            if (_curtainHeadBottomStyle != null)
            {
                foreach (var _s in _curtainHeadBottomStyle.Setters)
                {
                    Setter _setter = _s as Setter;

                    if ((_setter != null) && (_setter.Property.Name == "Height"))
                    {
                        _curtainHeadBottomHeight = int.Parse(_setter.Value.ToString());
                        break;
                    }
                }
            }

            // Any factor of 1 or less resets to 1. NaN fails both tests and carries on to the item
            // checks.
            if (scallingFactor.Equals(1.0) || (scallingFactor < 1.0))
            {
                ScallingFactor = 1;
                return;
            }

            ItemCollection _items = this.Items;

            // With no items there is nothing to measure, so the factor also resets to 1.
            if (_items == null || _items.Count == 0)
            {
                ScallingFactor = 1;
                return;
            }

            // The loop casts every item to LightCurtain, so an item of any other type throws
            // InvalidCastException here.
            foreach (LightCurtain _lightCurtain in _items)
            {
                // Each curtain is tested against the factor as already lowered by earlier
                // curtains, so the shortest curtain decides the result. Example: with both heads
                // at 10, 4 beams of 5 pixels gives 40. With a requested factor of 2, 40 / 2 = 20
                // is below 30, so the factor becomes 40 divided by 30.
                if ((_lightCurtain.BeamNumber * _lightCurtain.BeamHeightPixel + _curtainHeadHeight + _curtainHeadBottomHeight) / _newScallingFactor < 30)
                {
                    _newScallingFactor = (_lightCurtain.BeamNumber * _lightCurtain.BeamHeightPixel + _curtainHeadHeight + _curtainHeadBottomHeight) / 30;
                }
            }
            // The smaller of the two is kept, so that no item is scaled below 30 units.
            double _res = scallingFactor > _newScallingFactor ? _newScallingFactor : scallingFactor;
            // On primary screens 768 or fewer units tall, the factor is capped at 2.22.
            if (SystemParameters.PrimaryScreenHeight <= 768 && _res >= 2.22)
            {
                _res = 2.22;
            }
            ScallingFactor = _res;
        }
        #endregion
    }
}
