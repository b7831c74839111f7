/*
 * Tracks whether the user is handling an EffectSlider and reports it through ManipulationCommand:
 * true when the pointer enters or a thumb drag starts, false when the pointer leaves outside a
 * drag or a drag ends with the pointer outside. Mouse and drag handlers are hooked only after the
 * slider raises ThumbInitialized, so _thumb is assigned before any handler reads it. OnDetaching
 * removes every subscription.
 */
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using Common.Filters.UserControls;
using Prism.Commands;
using System.Windows.Interactivity;

namespace Luminar.Filters.Behaviors
{
    public class SliderManipulationBehavior : Behavior<EffectSlider>
    {
        private Thumb _thumb;
        public static readonly DependencyProperty ManipulationCommandProperty = DependencyProperty.Register("ManipulationCommand", typeof(DelegateCommand<bool?>), typeof(SliderManipulationBehavior));
        public DelegateCommand<bool?> ManipulationCommand
        {
            get { return (DelegateCommand<bool?>)GetValue(ManipulationCommandProperty); }
            set { SetValue(ManipulationCommandProperty, value); }
        }

        protected override void OnAttached()
        {
            // Makes the slider apply its template now, before the ThumbInitialized subscription.
            AssociatedObject.ApplyTemplate();
            AssociatedObject.ThumbInitialized += OnThumbInitialized;
        }

        protected override void OnDetaching()
        {
            AssociatedObject.ThumbInitialized -= OnThumbInitialized;
            AssociatedObject.MouseEnter -= OnMouseEnter;
            AssociatedObject.MouseLeave -= OnMouseLeave;

            if (_thumb != null)
            {
                _thumb.DragStarted -= OnDragStarted;
                _thumb.DragCompleted -= OnDragCompleted;
            }
        }

        private void OnThumbInitialized()
        {
            // Mouse handlers are added here rather than in OnAttached so that OnMouseLeave never
            // runs before _thumb has been read from the slider.
            AssociatedObject.MouseEnter += OnMouseEnter;
            AssociatedObject.MouseLeave += OnMouseLeave;

            _thumb = AssociatedObject.SliderThumb;
            if (_thumb != null)
            {
                _thumb.DragStarted += OnDragStarted;
                _thumb.DragCompleted += OnDragCompleted;
            }
        }

        /// <summary>
        /// Leaving during a drag sends nothing, so the state stays true until OnDragCompleted
        /// decides.
        /// </summary>
        private void OnMouseLeave(object sender, MouseEventArgs e)
        {
            if (!_thumb.IsDragging)
            {
                ManipulationCommand?.Execute(false);
            }
        }

        private void OnMouseEnter(object sender, MouseEventArgs e)
        {
            ManipulationCommand?.Execute(true);
        }

        /// <summary>
        /// Completes the case OnMouseLeave skips: a drag that ends outside the slider sends false
        /// here, while one ending over it stays true until the pointer leaves.
        /// </summary>
        private void OnDragCompleted(object sender, DragCompletedEventArgs e)
        {
            if (!AssociatedObject.IsMouseOver)
            {
                ManipulationCommand?.Execute(false);
            }
        }

        private void OnDragStarted(object sender, DragStartedEventArgs e)
        {
            ManipulationCommand?.Execute(true);
        }
    }
}
