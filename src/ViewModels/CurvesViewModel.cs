/*
 * Hosts the curves editor. One CurveDataViewModel is created per data model, with its colour and
 * histogram type chosen from the model's ParamName. The selected curve decides which histogram
 * image is shown. The image is rebuilt when the selection changes or when the render manager
 * raises HistogramChanged. Mouse down and mouse up on the editor switch the current image
 * composer's high resolution off and back on. Every curve gets the fixed 228 by 228 display size
 * and the 0.5 line thickness.
 */
using System.Windows;
using Common.Core.Interfaces;
using Common.Infrastructure.Enums;
using Common.Infrastructure.ImageProcessing;
using Common.Infrastructure.Images;
using Common.Infrastructure.ImageTypes;
using Common.MVVM;
using Luminar.Filters.Models.Effects;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Media;
using Common.Infrastructure.Extensions;
using Luminar.Filters.ViewModels.Base;
using Prism.Commands;
using Unity;

namespace Luminar.Filters.ViewModels
{
    public class CurvesViewModel : BaseFilterItem
    {
        private readonly IRenderManager _renderManager;
        private readonly IImageComposerStorage _composerStorage;

        private const double CurvesDisplayWidth = 228.0;
        private const double CurvesDisplayHeight = 228.0;
        private const double CurveLineThickness = 0.5;

        /// <summary>
        /// Line colours for the channels, parsed once from hex strings; GetColor chooses between
        /// them.
        /// </summary>
        private readonly Color _colorWhite = (Color)ColorConverter.ConvertFromString("#b3b3b3");
        private readonly Color _colorRed = (Color)ColorConverter.ConvertFromString("#d45144");
        private readonly Color _colorGreen = (Color)ColorConverter.ConvertFromString("#65bc67");
        private readonly Color _colorBlue = (Color)ColorConverter.ConvertFromString("#4775e1");

        private CurveDataViewModel _selectedCurve;
        private IImageControl _histogramImage;
        private ObservableCollection<CurveDataViewModel> _curves;

        private DelegateCommand _mouseDownCommand;
        private DelegateCommand _mouseUpCommand;

        /// <summary>
        /// A new rounded clip geometry is returned on every read, with the same 6-pixel corners
        /// each curve uses.
        /// </summary>
        public RectangleGeometry Rect
        {
            get
            {
                return new RectangleGeometry(new Rect { X = 0, Y = 0, Width = DisplayWidth, Height = DisplayHeight }, 6.0, 6.0);
            }
        }

        public double DisplayWidth { get; } = CurvesDisplayWidth;
        public double DisplayHeight { get; } = CurvesDisplayHeight;

        /// <summary>
        /// DiagonalStartPoint and DiagonalEndPoint join bottom-left to top-right, which is the y =
        /// x line in the flipped coordinates the curves are drawn in.
        /// </summary>
        public Point DiagonalStartPoint
        {
            get
            {
                return new Point(0, DisplayHeight);
            }
        }

        public Point DiagonalEndPoint
        {
            get
            {
                return new Point(DisplayWidth, 0);
            }
        }

        public double LineThickness { get; } = CurveLineThickness;

        /// <summary>
        /// Null and the already selected curve are ignored, so this setter cannot clear the
        /// selection. A real change rebuilds the histogram for the new curve's HistogramType.
        /// </summary>
        public CurveDataViewModel SelectedCurve
        {
            get => _selectedCurve;
            set
            {
                if (ReferenceEquals(_selectedCurve, value))
                {
                    return;
                }

                if (value == null)
                {
                    return;
                }

                _selectedCurve = value;
                // Uses _renderManager, so the constructor must assign it before setting
                // SelectedCurve.
                SetHistogram(_renderManager.GetHistogramGenerator());
                RaisePropertyChanged();
            }
        }
        
        public ObservableCollection<CurveDataViewModel> Curves
        {
            get => _curves;
            set => SetProperty(ref _curves, value);
        }

        public IImageControl HistogramImage
        {
            get => _histogramImage;
            set => SetProperty(ref _histogramImage, value);
        }

        public DelegateCommand MouseDownCommand
        {
            get
            {
                if (_mouseDownCommand == null)
                {
                    _mouseDownCommand = new DelegateCommand(OnMouseDown);
                }

                return _mouseDownCommand;
            }
        }

        public DelegateCommand MouseUpCommand
        {
            get
            {
                if (_mouseUpCommand == null)
                {
                    _mouseUpCommand = new DelegateCommand(OnMouseUp);
                }

                return _mouseUpCommand;        
            }
        }

        private void OnMouseUp()
        {
            _composerStorage.CurrentImageComposer?.EnableHighResolution();
        }

        /// <summary>
        /// High resolution is turned off while the mouse is held and back on at release. With no
        /// current composer, both handlers do nothing.
        /// </summary>
        private void OnMouseDown()
        {
            _composerStorage.CurrentImageComposer?.DisableHighResolution();
        }

        public CurvesViewModel(IRenderManager renderManager, IEnumerable<OptionalDataModel<List<float>>> dataModels, IImageComposerStorage composerStorage)
        {
            _renderManager = renderManager;
            _composerStorage = composerStorage;
            // Select is lazy, so the curve view models are created when the ObservableCollection
            // copies the sequence. DisplayWidth, DisplayHeight and LineThickness are already set,
            // because property initializers run before the constructor body.
            var curveItems = dataModels.Select(x => CreateCurveDataViewModel(x));

            Curves = new ObservableCollection<CurveDataViewModel>(curveItems);
            // With no data models this is null. The setter ignores null, and SetHistogram below
            // then clears HistogramImage.
            SelectedCurve = Curves.FirstOrDefault();

            SetHistogram(renderManager.GetHistogramGenerator());
            renderManager.HistogramChanged += OnHistogramImagesChanged;
        }

        private void OnHistogramImagesChanged(IHistogramGenerator histogramGenerator)
        {
            SetHistogram(histogramGenerator);
        }

        /// <summary>
        /// Clears the image when there is no generator or no selected curve.
        /// </summary>
        private void SetHistogram(IHistogramGenerator histogramGenerator)
        {
            if (histogramGenerator is null || SelectedCurve is null)
            {
                HistogramImage = null;
                return;
            }

            HistogramImage = histogramGenerator.CreateCurvesHistogram(SelectedCurve.HistogramType);
        }

        private CurveDataViewModel CreateCurveDataViewModel(OptionalDataModel<List<float>> dataModel)
        {
            return new CurveDataViewModel(dataModel, GetColor(dataModel.ParamName), GetHistogramType(dataModel.ParamName), DisplayWidth, DisplayHeight, LineThickness);
        }

        /// <summary>
        /// "RGB" and any unknown name fall back to the neutral colour here and to the Parade
        /// histogram in GetHistogramType. "R", "G" and "B" get their own channel colour and
        /// histogram.
        /// </summary>
        private Color GetColor(string paramName)
        {
            switch (paramName)
            {
                case "RGB":
                    return _colorWhite;
                case "G":
                    return _colorGreen;
                case "R":
                    return _colorRed;
                case "B":
                    return _colorBlue;
                default:
                    return _colorWhite;
            }
        }

        private static HistogramEnum GetHistogramType(string paramName)
        {
            switch (paramName)
            {
                case "RGB":
                    return HistogramEnum.Parade;
                case "G":
                    return HistogramEnum.Green;
                case "R":
                    return HistogramEnum.Red;
                case "B":
                    return HistogramEnum.Blue;
                default:
                    return HistogramEnum.Parade;
            }
        }
    }
}
