/*
 * Stand-in for the host's effect slider control (Common.Filters.UserControls): a WPF Slider that
 * exposes its thumb, tells ThumbInitialized once it is loaded with its template applied (at load, or
 * when a slider collapsed at load gets its template), and runs CommitCommand with the value when
 * the thumb is released.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace Common.Filters.UserControls
{
    public class EffectSlider : Slider
    {
        public static readonly DependencyProperty CommitCommandProperty =
            DependencyProperty.Register(nameof(CommitCommand), typeof(ICommand), typeof(EffectSlider));

        public ICommand CommitCommand
        {
            get { return (ICommand)GetValue(CommitCommandProperty); }
            set { SetValue(CommitCommandProperty, value); }
        }

        public Thumb SliderThumb { get; private set; }

        public event Action ThumbInitialized;

        public EffectSlider()
        {
            Loaded += OnLoaded;
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            if (SliderThumb != null)
            {
                SliderThumb.DragCompleted -= OnThumbDragCompleted;
            }

            SliderThumb = (GetTemplateChild("PART_Track") as Track)?.Thumb;
            if (SliderThumb != null)
            {
                SliderThumb.DragCompleted += OnThumbDragCompleted;
                if (IsLoaded)
                {
                    ThumbInitialized?.Invoke();
                }
            }
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            Loaded -= OnLoaded;
            if (SliderThumb != null)
            {
                ThumbInitialized?.Invoke();
            }
        }

        protected override void OnPreviewMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            base.OnPreviewMouseLeftButtonUp(e);
            if (SliderThumb == null || !SliderThumb.IsDragging)
            {
                Commit();
            }
        }

        private void OnThumbDragCompleted(object sender, DragCompletedEventArgs e)
        {
            Commit();
        }

        private void Commit()
        {
            if (CommitCommand != null && CommitCommand.CanExecute(Value))
            {
                CommitCommand.Execute(Value);
            }
        }
    }
}
