/*
 * Keeps a tone curve in sync between the model's float list (a midtone power followed by x,y pairs
 * of knots) and a drawable curve. Mouse commands from the view add, drag and reset knots on a
 * CurveDataModel. Black, white and gray setters go to the same object, whose change events write
 * the displayed values back. Each edit re-renders the knots and a sampled spline path. A drag only
 * previews the new list, and the end of a gesture commits it. Model change and reset events flow
 * the other way through ReadDataFromModel and SetDefaultValues.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using Common.Filters.Helpers;
using Common.Infrastructure.Enums;
using Common.MVVM;
using Luminar.Filters.Models.Effects;
using Luminar.Filters.ViewModels.Filters.CurvesHelpers;
using Prism.Commands;

namespace Luminar.Filters.ViewModels.BaseEffects
{
    public class CurveDataViewModel : ObservableItem
    {
        private readonly OptionalDataModel<List<float>> _model;
        private readonly CurveDataModel _data;

        /// <summary>
        /// Knots are stored in 0..1 units and scaled by this pixel size whenever they are drawn or
        /// hit-tested.
        /// </summary>
        private readonly double _displayWidth;
        private readonly double _displayHeight;

        /// <summary>
        /// The public setters never write these fields. They change only through the MinX, MaxX and
        /// Power handlers or SetDefaultValues, so a setter shows a new value only if CurveDataModel
        /// reports it.
        /// </summary>
        private double _gray = 0.5;
        private double _black;
        private double _white = 1.0;
        private Point _startPoint;
        private PathSegmentCollection _lineSegments;
        private ObservableCollection< ObservablePoint> _visiblePoints;
        private bool _isChanged;

        public Color Color { get; private set; }
        public HistogramEnum HistogramType { get; }

        public double LineThickness { get; }

        public ObservableCollection<ObservablePoint> VisiblePoints
        {
            get => _visiblePoints;
            set
            {
                _visiblePoints = value;
                RaisePropertyChanged();
            }
        }

        public Rect Rect { get; set; }

        public double Gray
        {
            get => _gray;
            set
            {
                _data.SetPowerAdjuster(value);
                Update();
            }
        }

        public double Black
        {
            get => _black;
            set
            {
                _data.SetBlackAdjuster(value);
                Update();
            }
        }

        public double White
        {
            get => _white;
            set
            {
                _data.SetWhiteAdjuster(value);
                Update();
            }
        }

        public Point StartPoint
        {
            get => _startPoint;
            set
            {
                _startPoint = value;
                RaisePropertyChanged();
            }
        }

        public PathSegmentCollection LineSegments
        {
            get => _lineSegments;
            set
            {
                _lineSegments = value;
                RaisePropertyChanged();
            }
        }

        public bool IsChanged
        {
            get => _isChanged;
            private set
            {
                _isChanged = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// -1 means no drag is active; otherwise this is the index into _data.Knots that mouse
        /// moves act on.
        /// </summary>
        private int _draggingKnotIndex = -1;

        public DelegateCommand<Point?> ContainerMouseMoveCommand { get; set; }
        public DelegateCommand<Point?> ContainerMouseDownCommand { get; set; }

        public DelegateCommand<Point?> KnotMouseDownCommand { get; set; }
        public DelegateCommand<Point?> KnotMouseUpCommand { get; set; }
        public DelegateCommand<Point?> KnotMouseDoubleClickCommand { get; set; }

        /// <summary>
        /// Set Black, Gray or White once, at the end of a gesture: each set commits a history step.
        /// </summary>
        public DelegateCommand<double> SetBlackCommand { get; set; }
        public DelegateCommand<double> SetGrayCommand { get; set; }
        public DelegateCommand<double> SetWhiteCommand { get; set; }

        public CurveDataViewModel(OptionalDataModel<List<float>> model, Color color, HistogramEnum histogramType, double displayWidth, double displayHeight, double lineThickness)
        {
            _model = model;
            _data = new CurveDataModel();
            // These handlers must be attached before ReadDataFromModel runs, so that the adjusters
            // it triggers through SetWhiteBlack already update Black and White.
            _data.MinXChanged += OnMinXChanged;
            _data.MaxXChanged += OnMaxXChanged;
            _data.PowerChanged += OnPowerChanged;

            Color = color;

            _displayWidth = displayWidth;
            _displayHeight = displayHeight;
            Rect = new Rect { X = 0, Y = 0, Width = _displayWidth, Height = _displayHeight };
            RaisePropertyChanged(nameof(Rect));

            HistogramType = histogramType;
            LineThickness = lineThickness;

            ContainerMouseMoveCommand = new DelegateCommand<Point?>(ContainerMouseMoveCommandExecute);
            ContainerMouseDownCommand = new DelegateCommand<Point?>(ContainerMouseDownCommandExecute);

            KnotMouseDownCommand = new DelegateCommand<Point?>(KnotMouseDownCommandExecute);
            KnotMouseUpCommand = new DelegateCommand<Point?>(KnotMouseUpCommandExecute);
            KnotMouseDoubleClickCommand = new DelegateCommand<Point?>(KnotMouseDoubleClickCommandExecute);
            SetBlackCommand = new DelegateCommand<double>(value => Black = value);
            SetGrayCommand = new DelegateCommand<double>(value => Gray = value);
            SetWhiteCommand = new DelegateCommand<double>(value => White = value);

            _model.ValueChanged += OnValueChanged;
            _model.ValueRecreated += OnValueReset;

            ReadDataFromModel();
        }

        private void OnMinXChanged(double newX)
        {
            _black = newX;
            RaisePropertyChanged(nameof(Black));
        }

        private void OnMaxXChanged(double newX)
        {
            _white = newX;
            RaisePropertyChanged(nameof(White));
        }

        private void OnPowerChanged(double power)
        {
            _gray = power;
            RaisePropertyChanged(nameof(Gray));
        }

        private void SetDefaultValues()
        {
            _data.SetDefault();
            _gray = _data.Power;
            _black = 0;
            _white = 1;
            RaisePropertyChanged(nameof(Gray));
            RaisePropertyChanged(nameof(Black));
            RaisePropertyChanged(nameof(White));

            RenderCurve();

            // RenderCurve has just set IsChanged through SetIsChanged; this overrides it so a
            // reset always ends with IsChanged false.
            IsChanged = false;
        }

        private void SetIsChanged()
        {
            IsChanged = !_data.IsDefault();
        }

        private void ReadDataFromModel()
        {
            var sourceCurve = _model.Value;

            // Five floats is the shortest usable list: one power and two x,y knots. A null or
            // shorter value falls back to defaults.
            if (sourceCurve == null || sourceCurve.Count < 5)
            {
                SetDefaultValues();
                RenderCurve();
                return;
            }

            var power = sourceCurve[0];

            var knots = new List<Point>();

            // Pairs start at index 1, and the Count - 1 bound keeps i + 1 in range. With 6 floats,
            // i takes 1 and 3, giving two knots and ignoring index 5. Each coordinate is clamped
            // to 0..1.
            for (var i = 1; i < sourceCurve.Count - 1; i += 2)
            {
                var knot = new Point(sourceCurve[i], sourceCurve[i + 1]);
                knot.X = Math.Max(0.0, Math.Min(knot.X, 1));
                knot.Y = Math.Max(0.0, Math.Min(knot.Y, 1));
                knots.Add(knot);
            }

            // When the model carries the power and knots already shown, nothing is rebuilt.
            if (_data.Knots != null && power == _gray && _data.Knots.Count == knots.Count &&
                AreEqual(_data.Knots, knots))
            {
                return;
            }

            _data.Knots = knots;
            SetWhiteBlack();
            if (power != _gray)
            {
                _data.SetPowerAdjuster(power);
                SetIsChanged();
            }

            RenderCurve();
        }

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

            // Black and white follow the outer knots' X. Knots at x 0.1 and 0.9 pass 0.1 and 0.9
            // to the adjusters.
            _data.SetBlackAdjuster(_data.Knots[0].X);
            _data.SetWhiteAdjuster(_data.Knots[^1].X);
        }

        private List<float> GetCurve()
        {
            // Produces the layout ReadDataFromModel parses: gray, then X and Y per knot. So n
            // knots give 1 + 2n floats, and three knots give seven.
            var curve = new List<float>
            {
                (float)_gray
            };
            foreach (var knot in _data.Knots)
            {
                curve.Add((float)knot.X);
                curve.Add((float)knot.Y);
            }

            return curve;
        }

        private void OnValueReset()
        {
            SetDefaultValues();
        }

        private void OnValueChanged()
        {
            ReadDataFromModel();
        }

        private void RenderCurve()
        {
            // Replaces every visible point, each tagged with its list index, then draws a
            // 1000-sample spline shaped by _data.Bend. The path starts at the first sample, so the
            // spline must not be empty.
            var newPoints = new ObservableCollection<ObservablePoint>();

            var index = 0;
            foreach (var p in _data.Knots)
            {
                var op = new ObservablePoint(p.X, p.Y, _displayWidth, _displayHeight)
                {
                    Index = index++
                };
                newPoints.Add(op);
            }

            VisiblePoints = newPoints;

            var newSplinePoints = CalculateSpline(_data.Knots, _data.Bend);
            LineSegments = GetPolyLineSegments(newSplinePoints);
            StartPoint = MapPointToContainer(newSplinePoints[0]);

            SetIsChanged();
        }

        private void RenderKnotAtIndex(int index)
        {
            // A lighter form of RenderCurve: it moves one existing visible point in place and
            // moves StartPoint only when knot 0 changed. The index must exist in both _data.Knots
            // and VisiblePoints.
            var point = _data.Knots[index];
            VisiblePoints[index].MoveTo(point);

            var newSplinePoints = CalculateSpline(_data.Knots, _data.Bend);
            LineSegments = GetPolyLineSegments(newSplinePoints);

            if (index == 0)
            {
                StartPoint = MapPointToContainer(newSplinePoints[0]);
            }

            SetIsChanged();
        }

        private List<Point> CalculateSpline(List<Point> points, double power)
        {
            return SplineHelper.CreatePreparedSplineCurve(points, CurveDataModel.SplineSegmentsCount, SplineHelper.PowerFunction(power));
        }

        private PathSegmentCollection GetPolyLineSegments(List<Point> splinePoints)
        {
            var segmentCollection = new PathSegmentCollection();
            var pointCollection = new List<Point>();

            foreach (var pt in splinePoints)
            {
                pointCollection.Add(MapPointToContainer(pt));
            }

            var polyLineSegment = new PolyLineSegment(pointCollection, true);
            segmentCollection.Add(polyLineSegment);
            return segmentCollection;
        }

        private int GetKnotIndexFromPoint(Point point)
        {
            var index = 0;
            foreach (var knot in _data.Knots)
            {
                // The point uses the knots' 0..1 units, and scaling the gap gives pixels. A knot
                // is hit when it is under 9 pixels away on both axes. On a 300-wide area, x 0.50
                // against 0.52 is 6 pixels, a hit. The first match in list order wins.
                if (Math.Abs(point.X - knot.X) * _displayWidth < CurveDataModel.KnotHitRadius && Math.Abs(point.Y - knot.Y) * _displayHeight < CurveDataModel.KnotHitRadius)
                {
                    return index;
                }

                index++;
            }

            return -1;
        }

        private Point MapPointToContainer(Point point)
        {
            // Flips Y because screen Y grows downward: (0.25, 0.75) on a 200 by 100 area becomes
            // (50, 25).
            return new Point(point.X * _displayWidth, (1 - point.Y) * _displayHeight);
        }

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

            // The returned index replaces the stored one, and later moves use it. Moves only
            // preview; a commit comes from Update.
            _draggingKnotIndex = _data.MoveKnotToPoint(_draggingKnotIndex, point.Value);
            PreviewUpdate();
        }

        private void ContainerMouseDownCommandExecute(Point? point)
        {
            if (!point.HasValue)
            {
                return;
            }

            // A hit starts dragging that knot and changes nothing else. A miss adds a knot unless
            // ten exist, and makes it the drag target so the same press can keep dragging.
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

        private void KnotMouseDownCommandExecute(Point? point)
        {
            if (!point.HasValue)
            {
                return;
            }

            _draggingKnotIndex = GetKnotIndexFromPoint(point.Value);
        }

        private void KnotMouseUpCommandExecute(Point? point)
        {
            if (!point.HasValue)
            {
                return;
            }

            _draggingKnotIndex = -1;
            Update();
        }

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

        private void Update()
        {
            RenderCurve();
            var curve = GetCurve();
            _model.UpdateValue(curve, true);
        }

        private void PreviewUpdate()
        {
            // Used during drags: the list is stored with SetValue and pushed as a preview, without
            // the UpdateValue call that Update makes.
            RenderCurve();
            var curve = GetCurve();
            _model.SetValue(curve);
            _model.PreviewUpdateValue(curve);
        }

        private static bool AreEqual(List<Point> a, List<Point> b)
        {
            // Compares as sets under exact Point equality, so order and repeats are ignored:
            // [(0,0),(1,1)] equals [(1,1),(0,0)]. The caller checks counts first.
            var aMinusB = a.Except(b).ToList();
            var bMinusA = b.Except(a).ToList();

            return !aMinusB.Any() && !bMinusA.Any();
        }
    }
}
