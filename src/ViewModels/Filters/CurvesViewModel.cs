/*
 * Drives the tone-curve editor by wrapping the model's combined, red, green and blue curves in
 * items that share one drawing area and line thickness, listing them in Curves and tracking the
 * selected one. The histogram behind the curves depends on both the selected curve's histogram
 * type and the model's histogram generator. SetHistogram therefore rebuilds it whenever the
 * selection changes or the model raises HistogramImagesChanged.
 */
using Common.Core.Images.Base;
using Common.Infrastructure.Enums;
using Luminar.Filters.Models.Filters;
using Luminar.Filters.ViewModels.BaseEffects;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Media;

namespace Luminar.Filters.ViewModels.Filters
{
    public class CurvesViewModel : BaseFilterViewModel
    {
        #region [  Fields  ]

        /// <summary>
        /// Size of the curve drawing area, exposed through DisplayWidth and DisplayHeight and
        /// handed to every curve when it is created.
        /// </summary>
        private const double CurvesDisplayWidth = 200d;
        private const double CurvesDisplayHeight = 200d;
        private const double CurveLineThickness = 1d;

        private readonly Curves _model;

        private CurveDataViewModel _selectedCurve;
        private IImageControl _histogramImage;

        private ObservableCollection<CurveDataViewModel> _curves;

        private readonly Color ColorWhite = (Color) ColorConverter.ConvertFromString("#d8d8d8");
        private readonly Color ColorRed = (Color) ColorConverter.ConvertFromString("#f1263f");
        private readonly Color ColorGreen = (Color) ColorConverter.ConvertFromString("#7cb53e");
        private readonly Color ColorBlue = (Color) ColorConverter.ConvertFromString("#53a0fa");

        #endregion

        #region [  c-tor  ]

        public CurvesViewModel(Curves model)
        {
            _model = model;
            Init();
        }

        #endregion

        #region [  Methods  ]

        public override Models.FilterModel GetModel()
        {
            return _model;
        }

        private void Init()
        {
            // The initialisers for DisplayWidth and DisplayHeight have already run when the
            // constructor calls Init, so these arguments carry 200, not 0.
            RGB = new CurveDataViewModel(_model.RGB, ColorWhite, HistogramEnum.Combined, DisplayWidth, DisplayHeight, LineThickness);
            Red = new CurveDataViewModel(_model.Red, ColorRed, HistogramEnum.Red, DisplayWidth, DisplayHeight, LineThickness);
            Green = new CurveDataViewModel(_model.Green, ColorGreen, HistogramEnum.Green, DisplayWidth, DisplayHeight, LineThickness);
            Blue = new CurveDataViewModel(_model.Blue, ColorBlue, HistogramEnum.Blue, DisplayWidth, DisplayHeight, LineThickness);
            Curves = new ObservableCollection<CurveDataViewModel>()
                     {
                         RGB, Red, Green, Blue
                     };

            // Selecting RGB goes through the SelectedCurve setter, which already requests the
            // Combined histogram, since the field starts null.
            SelectedCurve = Curves.FirstOrDefault();
            SetHistogram(_model.HistogramGenerator);

            // Later histogram updates from the model arrive here and are drawn for whichever curve
            // is selected at that moment.
            _model.HistogramImagesChanged += OnHistogramChanged;
        }

        private void OnHistogramChanged(IHistogramGenerator histogramGenerator)
        {
            SetHistogram(histogramGenerator);
        }

        /// <summary>
        /// Asks the generator for the histogram matching the selected curve, e.g. HistogramEnum.Red
        /// when Red is selected; with no generator or no selection, the image is cleared to null
        /// instead.
        /// </summary>
        private void SetHistogram(IHistogramGenerator histogramGenerator)
        {
            if (histogramGenerator == null || SelectedCurve == null)
            {
                HistogramImage = null;
                return;
            }

            HistogramImage = histogramGenerator.CreateCurvesHistogram(SelectedCurve.HistogramType);
        }

        #endregion

        #region [  Properties  ]

        public CurveDataViewModel RGB { get; set; }
        public CurveDataViewModel Red { get; set; }
        public CurveDataViewModel Green { get; set; }
        public CurveDataViewModel Blue { get; set; }

        public double DisplayWidth { get; } = CurvesDisplayWidth;
        public double DisplayHeight { get; } = CurvesDisplayHeight;

        /// <summary>
        /// The identity diagonal runs from bottom-left (0, 200) to top-right (200, 0), because
        /// screen y grows downward.
        /// </summary>
        public Point DiagonalStartPoint => new Point(0, DisplayHeight); 
        public Point DiagonalEndPoint => new Point(DisplayWidth, 0); 

        public double LineThickness => CurveLineThickness;

        public CurveDataViewModel SelectedCurve
        {
            get => _selectedCurve;
            set
            {
                // Ignores a repeat of the current curve and ignores null, so once a curve is
                // chosen the selection can't be cleared and the histogram isn't rebuilt for the
                // same curve.
                if (_selectedCurve == value || value == null) return;
                _selectedCurve = value;

                // The histogram is rebuilt before SelectedCurve's change is raised, so listeners
                // see a HistogramImage that already matches the new curve.
                SetHistogram(_model.HistogramGenerator);

                RaisePropertyChanged(nameof(SelectedCurve));
            }
        }

        public ObservableCollection<CurveDataViewModel> Curves
        {
            get => _curves;
            set
            {
                _curves = value;
                RaisePropertyChanged(nameof(Curves));
            }
        }

        public IImageControl HistogramImage 
        {
            get => _histogramImage;
            set
            {
                if (_histogramImage == value) return;
                _histogramImage = value;

                RaisePropertyChanged(nameof(HistogramImage));
            }
        }

        #endregion
    }
}
