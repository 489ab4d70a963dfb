/*
 * Acts as the item container of an SG4ECascade, drawing one light curtain whose measured height is
 * BeamNumber times BeamHeightPixel plus the heights of the two head styles, divided by the
 * ScallingFactor bound from the nearest SG4ECascade ancestor. A left click is swallowed while that
 * cascade has IsMouseSelectionEnabled off. The static constructor points the default style at the
 * LightCurtain theme style.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;

namespace MelviVia.WPFControls.SG4ECascade
{
    /// <summary>
    /// Container of one light curtain of an SG4ECascade. Its height is BeamNumber x BeamHeightPixel
    /// plus the two curtain heads, divided by the owning cascade's ScallingFactor.
    /// </summary>
    public class LightCurtain : ListBoxItem
    {
        /// <summary>
        /// AffectsMeasure makes a change of this value run MeasureOverride again, so the height
        /// follows the beam count.
        /// </summary>
        public static readonly DependencyProperty BeamNumberProperty =
            DependencyProperty.Register(
                "BeamNumber",
                typeof(int),
                typeof(LightCurtain), new FrameworkPropertyMetadata(0, FrameworkPropertyMetadataOptions.AffectsMeasure));

        /// <summary>
        /// Defaults to 2 pixels per beam and also remeasures on change.
        /// </summary>
        public static readonly DependencyProperty BeamHeightPixelProperty =
            DependencyProperty.Register(
                "BeamHeightPixel",
                typeof(double),
                typeof(LightCurtain), new FrameworkPropertyMetadata(2.0, FrameworkPropertyMetadataOptions.AffectsMeasure));

        /// <summary>
        /// The default is the shared boxed false from BooleanBoxes, not a new box.
        /// </summary>
        public static readonly DependencyProperty IsHiglightedProperty =
            DependencyProperty.Register(
                "IsHiglighted",
                typeof(bool),
                typeof(LightCurtain), new FrameworkPropertyMetadata(BooleanBoxes.Box(false)));

        /// <summary>
        /// Follows the owning cascade's ScallingFactor, so that a change measures the curtain again.
        /// </summary>
        private static readonly DependencyProperty ScallingFactorProperty =
            DependencyProperty.Register(
                "ScallingFactor",
                typeof(double),
                typeof(LightCurtain), new FrameworkPropertyMetadata(double.NaN, FrameworkPropertyMetadataOptions.AffectsMeasure));

        static LightCurtain()
        {
            // Without this override the control would take the ListBoxItem style instead of its
            // own theme style.
            FrameworkElement.DefaultStyleKeyProperty
              .OverrideMetadata(typeof(LightCurtain),
                                new FrameworkPropertyMetadata(typeof(LightCurtain)));
        }

        public LightCurtain()
        {
            // Binds to the first SG4ECascade found up the visual tree; with none, the binding
            // yields no value and the NaN default stays in effect.
            SetBinding(ScallingFactorProperty, new Binding("ScallingFactor")
            {
                RelativeSource = new RelativeSource(RelativeSourceMode.FindAncestor, typeof(SG4ECascade), 1)
            });
        }

        #region properties
        public int BeamNumber
        {
            get { return (int)GetValue(BeamNumberProperty); }
            set { SetValue(BeamNumberProperty, value); }
        }

        public double BeamHeightPixel
        {
            get { return (double)GetValue(BeamHeightPixelProperty); }
            set { SetValue(BeamHeightPixelProperty, value); }
        }

        public bool IsHiglighted
        {
            get { return (bool)GetValue(IsHiglightedProperty); }
            // Boxing through BooleanBoxes reuses the two shared objects on every set.
            set { SetValue(IsHiglightedProperty, BooleanBoxes.Box(value)); }
        }
        #endregion

        protected override Size MeasureOverride(Size constraint)
        {
            double scallingFactor = (double)GetValue(ScallingFactorProperty);
            // NaN (no cascade) and any factor below 1 both count as 1, so scaling can only shrink
            // the curtain.
            if (double.IsNaN(scallingFactor) || scallingFactor < 1.0)
            {
                scallingFactor = 1.0;
            }
            // Example: 40 beams of 2.0 pixels with no head styles gives 80 + 10 + 10 = 100; a
            // factor of 2 makes that 50.
            double height = (BeamNumber * BeamHeightPixel + headHeight("curtainHeadTop") + headHeight("curtainHeadBottom")) / scallingFactor;

            // The content is measured with the computed height as its limit, but only its width is
            // kept; the height returned is always the computed one.
            Size size = base.MeasureOverride(new Size(constraint.Width, height));
            return new Size(size.Width, height);
        }

        /// <summary>
        /// No selection by mouse while the owning cascade does not allow it.
        /// </summary>
        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            SG4ECascade cascade = ItemsControl.ItemsControlFromItemContainer(this) as SG4ECascade;
            // A container outside an SG4ECascade gets null here and handles the click as a normal
            // ListBoxItem.
            if (cascade != null && !cascade.IsMouseSelectionEnabled)
            {
                // Marking the event handled keeps ListBoxItem from selecting this item.
                e.Handled = true;
                return;
            }
            base.OnMouseLeftButtonDown(e);
        }

        /// <summary>
        /// Height of the application's curtain head style, 10 when it has none.
        /// </summary>
        private static int headHeight(string styleKey)
        {
            // With no running Application, such as in a designer host, no style is looked up and
            // the default applies.
            Style style = (Application.Current != null) ? Application.Current.Resources[styleKey] as Style : null;
            if (style != null)
            {
                foreach (var _s in style.Setters)
                {
                    Setter _setter = _s as Setter;
                    if ((_setter != null) && (_setter.Property.Name == "Height"))
                    {
                        // The first plain Setter on a property named Height wins; its value must
                        // read as an integer, since int.Parse throws on text such as "12.5".
                        return int.Parse(_setter.Value.ToString());
                    }
                }
            }
            // Both heads fall back to 10 pixels when no style or no Height setter is found.
            return 10;
        }
    }
}
