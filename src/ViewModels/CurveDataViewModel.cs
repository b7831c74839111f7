/*
 * Edits one tone curve stored in an OptionalDataModel as a flat float list. The first element is
 * the power (gray) value, and each following pair is a knot's x and y in the 0..1 range.
 * ReadDataFromModel parses that list into a CurveDataModel, and GetCurve writes it back in the
 * same layout. Mouse commands add, drag and reset knots, and the slider commands move the black,
 * white and gray adjusters. Edits re-render the spline into LineSegments, StartPoint and
 * VisiblePoints in display pixels. Previews pass the value to UpdateValue with false as the first
 * flag during a gesture, and Update passes true when it ends.
 */
using Common.Filters.Helpers;
using Common.Infrastructure.Extensions;
using Common.MVVM;
using Luminar.Filters.Models.Effects;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using Common.Infrastructure.Enums;
using Luminar.Filters.ViewModels.Filters.CurvesHelpers;
using Prism.Commands;

namespace Luminar.Filters.ViewModels
{
    /// <summary>
    /// Knot coordinates stay normalized to 0..1 with y growing upward. Only rendering and hit
    /// testing convert them to pixels of the display size given to the constructor.
    /// </summary>
    public class CurveDataViewModel : ObservableItem
    {
        /// <summary>
        /// Source and sink of the serialized curve. Its ValueChanged event re-reads the value, and
        /// its ValueRecreated event resets this view model.
        /// </summary>
        private readonly OptionalDataModel<List<float>> _model;
        /// <summary>
        /// Holds the knots and the black, white and power adjusters. Its MinXChanged, MaxXChanged
        /// and PowerChanged events are mirrored into Black, White and Gray.
        /// </summary>
        private readonly CurveDataModel _data;
        private readonly double _displayWidth;
        private readonly double _displayHeight;

        /// <summary>
        /// Backing values for the Black, Gray and White sliders. The event handlers and
        /// SetDefaultValues write these fields directly and raise notifications themselves,
        /// bypassing the 1e-5 tolerance of the private setters.
        /// </summary>
        private double _black;
        private double _gray = 0.5;
        private double _white = 1;

        /// <summary>
        /// Index of the knot being dragged, or -1 when no drag is in progress. Mouse moves are
        /// ignored while it is -1.
        /// </summary>
        private int _draggingKnotIndex = -1;

        private Point _startPoint;
        private PathSegmentCollection _lineSegments;
        private ObservableCollection<ObservablePoint> _visiblePoints;
        private bool _isChanged;
        private RectangleGeometry _rect;

        private DelegateCommand<double?> _whiteValuePreviewUpdateCommand;
        private DelegateCommand<double?> _blackValuePreviewUpdateCommand;
        private DelegateCommand<double?> _grayValuePreviewUpdateCommand;

        private DelegateCommand<double?> _whiteValueUpdateCommand;
        private DelegateCommand<double?> _blackValueUpdateCommand;
        private DelegateCommand<double?> _grayValueUpdateCommand;

        public SolidColorBrush Color { get; set; }
        public HistogramEnum HistogramType { get; }

        public double LineThickness { get; }

        public ObservableCollection<ObservablePoint> VisiblePoints
        {
            get => _visiblePoints;
            set => SetProperty(ref _visiblePoints, value);
        }

        public RectangleGeometry Rect
        {
            get => _rect;
            set => SetProperty(ref _rect, value);
        }

        public double Gray
        {
            get => _gray;
            private set
            {
                // Differences within 1e-5 count as no change and raise no PropertyChanged. Black
                // and White below use the same rule.
                if (!_gray.IsCloseTo(value, 1e-5))
                {
                    _gray = value;
                    RaisePropertyChanged();
                }
            }
        }

        public double Black
        {
            get => _black;
            private set
            {
                if (!_black.IsCloseTo(value, 1e-5))
                {
                    _black = value;
                    RaisePropertyChanged();
                }
            }
        }

        public double White
        {
            get => _white;
            private set
            {
                if (!_white.IsCloseTo(value, 1e-5))
                {
                    _white = value;
                    RaisePropertyChanged();
                }
            }
        }

        public Point StartPoint
        {
            get => _startPoint;
            set => SetProperty(ref _startPoint, value);
        }

        public PathSegmentCollection LineSegments
        {
            get => _lineSegments;
            set => SetProperty(ref _lineSegments, value);
        }

        public bool IsChanged
        {
            get => _isChanged;
            set => SetProperty(ref _isChanged, value);
        }

        public DelegateCommand<Point?> ContainerMouseMoveCommand { get; set; }
        public DelegateCommand<Point?> ContainerMouseDownCommand { get; set; }
        public DelegateCommand<Point?> KnotMouseDownCommand { get; set; }
        public DelegateCommand<Point?> KnotMouseUpCommand { get; set; }
        public DelegateCommand<Point?> KnotMouseDoubleClickCommand { get; set; }

        public DelegateCommand<double?> WhiteValuePreviewUpdateCommand => _whiteValuePreviewUpdateCommand ??=
            new DelegateCommand<double?>(WhiteValuePreviewUpdateCommandExecute);

        public DelegateCommand<double?> BlackValuePreviewUpdateCommand => _blackValuePreviewUpdateCommand ??=
            new DelegateCommand<double?>(BlackValuePreviewUpdateCommandExecute);

        public DelegateCommand<double?> GrayValuePreviewUpdateCommand => _grayValuePreviewUpdateCommand ??=
            new DelegateCommand<double?>(GrayValuePreviewUpdateCommandExecute);

        public DelegateCommand<double?> WhiteValueUpdateCommand => _whiteValueUpdateCommand ??=
            new DelegateCommand<double?>(WhiteValueUpdateCommandExecute);

        public DelegateCommand<double?> BlackValueUpdateCommand => _blackValueUpdateCommand ??=
            new DelegateCommand<double?>(BlackValueUpdateCommandExecute);

        public DelegateCommand<double?> GrayValueUpdateCommand => _grayValueUpdateCommand ??=
            new DelegateCommand<double?>(GrayValueUpdateCommandExecute);

        /// <summary>
        /// The _data events are subscribed before ReadDataFromModel runs, so any they raise while
        /// the initial value is applied are mirrored into Black, White and Gray. The clip rectangle
        /// covers the whole display with 6-pixel rounded corners.
        /// </summary>
        public CurveDataViewModel(OptionalDataModel<List<float>> model, Color color, HistogramEnum histogramType, double displayWidth, double displayHeight, double lineThickness)
        {
            _model = model;
            _data = new CurveDataModel();
            _data.MinXChanged += OnMinXChanged;
            _data.MaxXChanged += OnMaxXChanged;
            _data.PowerChanged += OnPowerChanged;
            Color = new SolidColorBrush(color);
            _displayWidth = displayWidth;
            _displayHeight = displayHeight;
            Rect = new RectangleGeometry(new Rect { X = 0, Y = 0, Width = _displayWidth, Height = _displayHeight }, 6.0,
                6.0);
            RaisePropertyChanged("Rect");
            HistogramType = histogramType;
            LineThickness = lineThickness;

            ContainerMouseMoveCommand = new DelegateCommand<Point?>(ContainerMouseMoveCommandExecute);
            ContainerMouseDownCommand = new DelegateCommand<Point?>(ContainerMouseDownCommandExecute);
            KnotMouseDownCommand = new DelegateCommand<Point?>(KnotMouseDownCommandExecute);
            KnotMouseUpCommand = new DelegateCommand<Point?>(KnotMouseUpCommandExecute);
            KnotMouseDoubleClickCommand = new DelegateCommand<Point?>(KnotMouseDoubleClickCommandExecute);

            // From here on, a changed model value is re-parsed, and a recreated value restores the
            // defaults.
            _model.ValueChanged += OnValueChanged;
            _model.ValueRecreated += OnValueReset;

            ReadDataFromModel();
        }

        private void OnMinXChanged(double newX)
        {
            _black = newX;
            RaisePropertyChanged("Black");
        }

        private void OnMaxXChanged(double newX)
        {
            _white = newX;
            RaisePropertyChanged("White");
        }

        private void OnPowerChanged(double power)
        {
            _gray = power;
            RaisePropertyChanged("Gray");
        }

        /// <summary>
        /// Restores the default curve. Power comes from the model's default, black is set to 0.025
        /// (the inset ModifyPoint uses for x = 0) and white to 1. IsChanged is set to false after
        /// RenderCurve, replacing what SetIsChanged computed there.
        /// </summary>
        private void SetDefaultValues()
        {
            _data.SetDefault();
            _gray = _data.Power;
            _black = 0.025;
            _white = 1;
            RaisePropertyChanged("Gray");
            RaisePropertyChanged("Black");
            RaisePropertyChanged("White");
            RenderCurve();
            IsChanged = false;
        }

        /// <summary>
        /// IsChanged is true when the curve differs from its default.
        /// </summary>
        private void SetIsChanged()
        {
            IsChanged = !_data.IsDefault();
        }

        /// <summary>
        /// Parses [power, x1, y1, x2, y2, ...]. Fewer than five floats (power plus two knots) falls
        /// back to the defaults. The loop only takes complete pairs, so an odd trailing float is
        /// ignored: with 6 floats the pairs are (1,2) and (3,4), and value[5] is dropped.
        /// </summary>
        private void ReadDataFromModel()
        {
            List<float> value = _model.Value;
            if (value == null || value.Count < 5)
            {
                SetDefaultValues();
                return;
            }

            float power = value[0];
            List<Point> list = new List<Point>();
            for (int i = 1; i < value.Count - 1; i += 2)
            {
                Point point = new Point(value[i], value[i + 1]);

                // Coordinates outside 0..1 are clamped, so for example -0.2 becomes 0 and 1.3
                // becomes 1.
                point.X = Math.Max(0, Math.Min(point.X, 1));
                point.Y = Math.Max(0, Math.Min(point.Y, 1));

                list.Add(point);
            }

            // Skips all work when the parsed knots and power match the current state, so
            // re-reading an unchanged value does not re-render. The float power is compared
            // exactly with the double _gray.
            if (_data.Knots != null
                && power == _gray
                && _data.Knots.Count == list.Count
                && AreEqual(_data.Knots, list))
            {
                return;
            }

            _data.Knots = list;
            // The black and white adjusters follow the first and last knot x.
            SetWhiteBlack();

            // The power adjuster and IsChanged are touched only when the stored power differs from
            // the current Gray value.
            if (power != _gray)
            {
                _data.SetPowerAdjuster(power);
                SetIsChanged();
            }

            RenderCurve();
        }

        /// <summary>
        /// Needs at least two knots; with fewer, the adjusters keep their values.
        /// </summary>
        private void SetWhiteBlack()
        {
            if (_data.Knots == null)
            {
                return;
            }

            if (_data.Knots.Count <= 1)
            {
                return;
            }

            _data.SetBlackAdjuster(_data.Knots[0].X);
            _data.SetWhiteAdjuster(_data.Knots[_data.Knots.Count - 1].X);
        }

        /// <summary>
        /// Writes the curve back in the layout ReadDataFromModel reads: _gray first, then x and y
        /// per knot. Two knots give five floats, the minimum ReadDataFromModel accepts.
        /// </summary>
        private List<float> GetCurve()
        {
            var list = new List<float> { (float)_gray };
            foreach (Point knot in _data.Knots)
            {
                list.Add((float)knot.X);
                list.Add((float)knot.Y);
            }

            return list;
        }

        private void OnValueReset()
        {
            SetDefaultValues();
        }

        private void OnValueChanged()
        {
            ReadDataFromModel();
        }

        /// <summary>
        /// Rebuilds every knot marker and the whole spline from scratch. Knots pass through
        /// ModifyPoint first, so the markers and the spline both use the inset coordinates.
        /// VisiblePoints gets a new collection, and each marker's Index matches the knot's position
        /// in _data.Knots.
        /// </summary>
        private void RenderCurve()
        {
            ObservableCollection<ObservablePoint> visiblePoints = new ObservableCollection<ObservablePoint>();
            int index = 0;
            List<Point> points = new List<Point>();
            foreach (Point knot in _data.Knots)
            {
                var newPoint = ModifyPoint(knot);
                points.Add(newPoint);
                ObservablePoint observablePoint = new ObservablePoint(newPoint.X, newPoint.Y, _displayWidth, _displayHeight);
                observablePoint.Index = index++;
                visiblePoints.Add(observablePoint);
            }

            VisiblePoints = visiblePoints;

            List<Point> splinePoints = CalculateSpline(points, _data.Bend);
            LineSegments = GetPolyLineSegments(splinePoints);
            // Anchors the path figure at the first spline point, mapped to pixels.
            StartPoint = MapPointToContainer(splinePoints[0]);

            SetIsChanged();
        }

        /// <summary>
        /// Moves coordinates that are exactly 0 or 1 inward to 0.025 or 0.975, so edge knots are
        /// drawn inside the display. For example, (0, 1) becomes (0.025, 0.975), which maps to
        /// (5.7, 5.7) on a 228-pixel display. Values strictly between 0 and 1 are left as they are.
        /// </summary>
        private static Point ModifyPoint(Point point)
        {
            double x = point.X;
            double y = point.Y;
            if (point.X == 0)
            {
                x = 0.025;
            }

            if (point.Y == 0)
            {
                y = 0.025;
            }

            if (point.X == 1)
            {
                x = 0.975;
            }

            if (point.Y == 1)
            {
                y = 0.975;
            }

            return new Point(x, y);
        }

        private void RenderKnotAtIndex(int index)
        {
            Point knot = _data.Knots[index];
            VisiblePoints[index].MoveTo(knot);
            List<Point> splinePoints = CalculateSpline(_data.Knots, _data.Bend);
            LineSegments = GetPolyLineSegments(splinePoints);

            if (index == 0)
            {
                StartPoint = MapPointToContainer(splinePoints[0]);
            }

            SetIsChanged();
        }

        /// <summary>
        /// Builds the curve with CurveDataModel.SplineSegmentsCount segments, passing
        /// SplineHelper.PowerFunction(power) as the x function. RenderCurve supplies _data.Bend as
        /// the power.
        /// </summary>
        private static List<Point> CalculateSpline(List<Point> points, double power)
        {
            Func<double, double> xFunc = SplineHelper.PowerFunction(power);

            return SplineHelper.CreatePreparedSplineCurve(points, CurveDataModel.SplineSegmentsCount, xFunc);
        }

        /// <summary>
        /// Maps each spline point to pixels and puts them all into one stroked PolyLineSegment, the
        /// only segment in the returned collection.
        /// </summary>
        private PathSegmentCollection GetPolyLineSegments(List<Point> splinePoints)
        {
            PathSegmentCollection pathSegmentCollection = new PathSegmentCollection();
            List<Point> points = new List<Point>();
            foreach (Point splinePoint in splinePoints)
            {
                points.Add(MapPointToContainer(splinePoint));
            }

            PolyLineSegment pathSegment = new PolyLineSegment(points, true);

            pathSegmentCollection.Add(pathSegment);
            return pathSegmentCollection;
        }

        /// <summary>
        /// Hit test on normalized coordinates. Distances are scaled to pixels and must be under
        /// KnotHitRadius on both axes, so the hit area is a square. Returns the first match in knot
        /// order, or -1. For example, on a 228-pixel display a point 0.02 away in x is 4.56 pixels
        /// off. Knots are tested at their stored positions, not at the ModifyPoint insets.
        /// </summary>
        private int GetKnotIndexFromPoint(Point point)
        {
            int result = 0;
            foreach (Point knot in _data.Knots)
            {
                if (Math.Abs(point.X - knot.X) * _displayWidth < CurveDataModel.KnotHitRadius && Math.Abs(point.Y - knot.Y) * _displayHeight < CurveDataModel.KnotHitRadius)
                {
                    return result;
                }

                result++;
            }

            return -1;
        }

        /// <summary>
        /// Flips y because pixel y grows downward. On a 228 by 228 display, (0.5, 0.25) maps to
        /// (114, 171).
        /// </summary>
        private Point MapPointToContainer(Point point)
        {
            return new Point(point.X * _displayWidth, (1 - point.Y) * _displayHeight);
        }

        /// <summary>
        /// Moving the dragged knot can change its index, so the return value of MoveKnotToPoint
        /// replaces the stored one. Only a preview is sent while dragging.
        /// </summary>
        private void ContainerMouseMoveCommandExecute(Point? point)
        {
            if (!point.HasValue)
            {
                return;
            }

            if (_draggingKnotIndex == -1)
            {
                return;
            }

            _draggingKnotIndex = _data.MoveKnotToPoint(_draggingKnotIndex, point.Value);

            PreviewUpdate();
        }

        /// <summary>
        /// Pressing on an existing knot only starts dragging it. Pressing elsewhere adds a knot,
        /// starts dragging it and commits, unless MaxKnotsCount is reached; in that case the index
        /// stays -1 and nothing is dragged.
        /// </summary>
        private void ContainerMouseDownCommandExecute(Point? point)
        {
            if (!point.HasValue)
            {
                return;
            }

            _draggingKnotIndex = GetKnotIndexFromPoint(point.Value);
            if (_draggingKnotIndex == -1)
            {
                if (_data.Knots.Count >= CurveDataModel.MaxKnotsCount)
                {
                    return;
                }

                _draggingKnotIndex = _data.AddKnot(point.Value);

                Update();
            }
        }

        /// <summary>
        /// Starts dragging the knot under the pointer, or sets the index to -1 when the press
        /// misses every knot.
        /// </summary>
        private void KnotMouseDownCommandExecute(Point? point)
        {
            if (!point.HasValue)
            {
                return;
            }

            _draggingKnotIndex = GetKnotIndexFromPoint(point.Value);
        }

        /// <summary>
        /// Ends the drag and commits the curve, so the final update follows the previews sent
        /// during the drag.
        /// </summary>
        private void KnotMouseUpCommandExecute(Point? point)
        {
            if (!point.HasValue)
            {
                return;
            }

            _draggingKnotIndex = -1;
            Update();
        }

        /// <summary>
        /// A double-click on a knot passes it to ResetKnotAt and commits the result; a miss does
        /// nothing.
        /// </summary>
        private void KnotMouseDoubleClickCommandExecute(Point? point)
        {
            if (!point.HasValue)
            {
                return;
            }

            var index = GetKnotIndexFromPoint(point.Value);
            if (index == -1)
            {
                return;
            }

            _data.ResetKnotAt(index);

            Update();
        }

        /// <summary>
        /// Preview commands only move the adjuster in _data and skip values within 1e-5 of the
        /// current property, so White, Gray and Black stay unchanged. The matching update commands
        /// set the property first, then the adjuster, then commit.
        /// </summary>
        private void WhiteValuePreviewUpdateCommandExecute(double? value)
        {
            if (!value.HasValue || value.Value.IsCloseTo(White, 1e-5))
            {
                return;
            }

            _data.SetWhiteAdjuster(value.Value);
            PreviewUpdate();
        }

        private void WhiteValueUpdateCommandExecute(double? value)
        {
            if (!value.HasValue)
            {
                return;
            }

            White = value.Value;
            _data.SetWhiteAdjuster(value.Value);
            Update();
        }

        private void GrayValuePreviewUpdateCommandExecute(double? value)
        {
            if (!value.HasValue || value.Value.IsCloseTo(Gray, 1e-5))
            {
                return;
            }

            _data.SetPowerAdjuster(value.Value);
            PreviewUpdate();
        }

        private void GrayValueUpdateCommandExecute(double? value)
        {
            if (!value.HasValue)
            {
                return;
            }

            Gray = value.Value;
            _data.SetPowerAdjuster(value.Value);
            Update();
        }

        private void BlackValuePreviewUpdateCommandExecute(double? value)
        {
            if (!value.HasValue || value.Value.IsCloseTo(Black, 1e-5))
            {
                return;
            }

            _data.SetBlackAdjuster(value.Value);
            PreviewUpdate();
        }

        private void BlackValueUpdateCommandExecute(double? value)
        {
            if (!value.HasValue)
            {
                return;
            }

            Black = value.Value;
            _data.SetBlackAdjuster(value.Value);
            Update();
        }

        /// <summary>
        /// Commits the current curve: re-renders it, serializes it with GetCurve and passes it to
        /// UpdateValue with true as the first flag, where previews pass false.
        /// </summary>
        private void Update()
        {
            RenderCurve();
            var curve = GetCurve();
            _model.UpdateValue(curve, true, false);
        }

        /// <summary>
        /// Passes an intermediate curve on only when the effect's OptionalData is a
        /// List&lt;float&gt; that differs from it element by element. Repeated identical previews
        /// are therefore dropped, and nothing is sent when there is no effect data.
        /// </summary>
        private void PreviewUpdate()
        {
            RenderCurve();
            var curve = GetCurve();
            var values = _model?.EffectData?.OptionalData as List<float>;
            if (values != null && !curve.SequenceEqual(values))
            {
                _model.SetValue(curve);
                _model.UpdateValue(curve, false, false);
            }
        }

        /// <summary>
        /// The lists count as equal when neither has a point the other lacks, checked with Except
        /// in both directions.
        /// </summary>
        private static bool AreEqual(List<Point> a, List<Point> b)
        {
            var differenceA = a.Except(b).ToList();
            var differenceB = b.Except(a).ToList();
            return !differenceA.Any() && !differenceB.Any();
        }
    }
}
