using System.Windows;
using Common.MVVM;

namespace Luminar.Filters.ViewModels.Filters.CurvesHelpers
{
    /// <summary>
    /// A curve knot where the view draws it. The knot is given in 0..1 units; X and Y are its
    /// position in the display area, with Y flipped because screen Y grows downward.
    /// </summary>
    public class ObservablePoint : ObservableItem
    {
        #region [  Fields  ]

        private readonly double _displayWidth;
        private readonly double _displayHeight;
        private double _x;
        private double _y;

        #endregion

        #region [  Properties  ]

        public int Index { get; set; }

        public double X
        {
            get => _x;
            private set => SetProperty(ref _x, value);
        }

        public double Y
        {
            get => _y;
            private set => SetProperty(ref _y, value);
        }

        #endregion

        #region [  c-tor  ]

        public ObservablePoint(double x, double y, double displayWidth, double displayHeight)
        {
            _displayWidth = displayWidth;
            _displayHeight = displayHeight;
            MoveTo(new Point(x, y));
        }

        #endregion

        #region [  Methods  ]

        public void MoveTo(Point point)
        {
            X = point.X * _displayWidth;
            Y = (1 - point.Y) * _displayHeight;
        }

        #endregion
    }
}
