using System;
using System.Collections.Generic;
using System.Windows;
using Common.Filters.Helpers;

namespace Luminar.Filters.DataModels
{
    /// <summary>
    /// Anchor points of one tone curve plus the black (first knot X), white (last knot X) and power
    /// (midtone) controls; every setter below keeps black, power and white at least MinGap apart.
    /// </summary>
    public class CurveDataModel
    {
        /// <summary>
        /// Raised with the new first-knot X after the first knot is moved through MoveKnotToPoint.
        /// </summary>
        public event Action<double> MinXChanged;

        /// <summary>
        /// Raised with the new last-knot X after the last knot is moved through MoveKnotToPoint.
        /// </summary>
        public event Action<double> MaxXChanged;

        /// <summary>
        /// Raised after Power is stored and Bend has been recomputed from it.
        /// </summary>
        public event Action<double> PowerChanged;

        public const int SplineSegmentsCount = 1000;

        /// <summary>
        ///     Количество опорных точек на графике не должно превышать
        ///     <see cref="MaxKnotsCount"/> за раз (мы должны уметь
        ///     отправлять их на GPU одним пакетом), а расстояние между
        ///     соседними опорными точками не должно быть меньше чем
        ///     <see cref="MinGap"/> (чтобы избежать артефактов).
        /// </summary>
        public const int MaxKnotsCount = 10;

        /// <summary>
        /// Minimum X distance kept between a moved middle knot and its neighbours, and between
        /// black, power and white.
        /// </summary>
        public const double MinGap = 0.05;

        public const double KnotHitRadius = 9;

        public const double Minimum = 0;

        public const double Maximum = 1;

        public const double Middle = 0.5;

        /// <summary>
        /// Null until SetDefault or the Knots setter assigns a list; every knot operation indexes
        /// it directly.
        /// </summary>
        private List<Point> _knots;

        /// <summary>
        ///     Нормализованные координаты набора опорных
        ///     точек кривых. Здесь находятся как минимум
        ///     две точки с координатами (0, 0) и (1, 1).
        ///     Остальные опорные точки находятся в промежутке
        ///     между ними (0, 1) включительно.
        /// </summary>
        public List<Point> Knots
        {
            get
            {
                return _knots;
            }

            set
            {
                // The list is stored as given, without sorting or validation, so it should already
                // hold at least two knots ordered by X.
                _knots = value;
            }
        }

        #region Slider value(s)

        /// <summary>
        /// Relative value of Power adjustment
        /// </summary>
        public double Power
        {
            get
            {
                return _power;
            }

            private set
            {
                _power = value;
            }
        }

        /// <summary>
        /// Relative value of Bend
        /// </summary>
        public double Bend
        {
            get
            {
                return _bend;
            }

            private set
            {
                // Goes through SetBend so middle knots are re-warped before the new value is
                // stored.
                SetBend(value);
            }
        }

        #endregion

        #region Fields
        /// <summary>
        /// 0.5 is also the value SetDefault restores and IsDefault compares against.
        /// </summary>
        private double _power = Middle;
        private double _bend = Middle;

        #endregion

        public CurveDataModel()
        {
        }

        /// <summary>
        ///     Добавляет промежуточную опорную точку и сортирует
        ///     список <see cref="Knots"/> по координате X.
        /// </summary>
        /// <param name="knot">
        ///     Координаты нормализованной опоной точки (0,1).
        /// </param>
        /// <returns>
        ///     Возвращает индекс опорной точки в списке <see cref="Knots"/>. Если
        ///     координаты точки не попадают в ее диапазон (0,1), возвращает -1.
        /// </returns>
        public int AddKnot(Point knot)
        {
            // Coordinates outside [0, 1] are rejected rather than clamped.
            if (knot.X < Minimum || knot.Y < Minimum || knot.X > Maximum || knot.Y > Maximum)
            {
                return -1;
            }

            // A knot outside the current black..white range would break the rule that the edge
            // knots stay first and last.
            if (knot.X < _knots[0].X || knot.X > _knots[_knots.Count - 1].X)
            {
                return -1;
            }

            _knots.Add(knot);
            // Re-sorting keeps the list ordered by X. The knot count is not checked against
            // MaxKnotsCount, and MinGap is not checked here.
            _knots.Sort(ComparePointsByX);
            // IndexOf finds the first equal point, so an exact duplicate returns the index of the
            // existing copy.
            return _knots.IndexOf(knot);
        }

        /// <summary>
        ///     Сбрасывает опорную точку кривой в начальное положение.
        ///     В случае крайних точек (с индексами 0 и Count - 1) она не
        ///     удаляется, а возвращается на левую нижнюю (0, 0) либо на
        ///     правую верхнюю (1, 1) точку графика. Все остальные опорные
        ///     точки удаляются из списка <see cref="Knots"/>. Однако,
        ///     удалить можно максимум Count - 2 опорных точки.
        /// </summary>
        /// <param name="index">
        ///     Индекс сбрасываемой опорной точки.
        /// </param>
        public void ResetKnotAt(int index)
        {
            // With only the two edge knots the curve is already minimal, so no edge is reset
            // either.
            if (_knots.Count <= 2)
            {
                return;
            }

            if (index == 0)
            {
                // Edge knots are restored instead of removed, so the curve keeps its two
                // endpoints.
                _knots[0] = new Point(Minimum, Minimum);
                return;
            }

            if (index == _knots.Count - 1)
            {
                _knots[_knots.Count - 1] = new Point(Maximum, Maximum);
                return;
            }

            _knots.RemoveAt(index);
        }

        #region Adjusters

        /// <summary>
        /// Indicates black value change
        /// </summary>
        /// <param name="minX">New minimum value</param>
        /// <returns>Modified value</returns>
        private double SetMinX(double minX)
        {
            // Clamped to [0, 1].
            minX = Math.Max(Minimum, Math.Min(minX, Maximum));

            MoveKnotToPoint(0, new Point(minX, _knots[0].Y));

            // Returns the X actually stored, which CalculateBlackValue may have limited, not the
            // requested value.
            return _knots[0].X;
        }

        /// <summary>
        /// Indicates white value change
        /// </summary>
        /// <param name="maxX">New white value</param>
        /// <returns>Modified value</returns>
        private double SetMaxX(double maxX)
        {
            maxX = Math.Max(Minimum, Math.Min(maxX, Maximum));

            MoveKnotToPoint(_knots.Count - 1, new Point(maxX, _knots[_knots.Count - 1].Y));

            // Returns the X actually stored after the white-side limits were applied.
            return _knots[_knots.Count - 1].X;
        }

        /// <summary>
        ///     Перемещает опорную точку <paramref name="knotIndex"/> по координатам <paramref name="point"/>.
        ///     Крайние точки перемещаются без пересечения с другими опорными точками, при этом
        ///     промежуточные точки пропорционально переносятся в новый диапазон. Промежуточная
        ///     точка, зашедшая за соседнюю, переставляется на ее место в списке <see cref="Knots"/>.
        /// </summary>
        /// <param name="knotIndex">
        ///     Индекс перемещаемой опорной точки.
        /// </param>
        /// <param name="point">
        ///     Координаты нового расположения опорной точки.
        /// </param>
        /// <returns>
        ///     Если <paramref name="knotIndex"/> равен -1, возвращает -1.
        ///     Иначе возвращает новый индекс опорной точки.
        /// </returns>
        public int MoveKnotToPoint(int knotIndex, Point point)
        {
            if (knotIndex == -1)
            {
                return -1;
            }

            point.X = Math.Max(Minimum, Math.Min(point.X, Maximum));
            point.Y = Math.Max(Minimum, Math.Min(point.Y, Maximum));

            // Если перемещается одна из крайних точек, то запрещаем пересечение с другими точками,
            // таким образом она всегда остается самой правой/левой
            if (knotIndex == 0 || knotIndex == _knots.Count - 1)
            {
                MoveEdgeKnotAtIndex(knotIndex, point);
                RaiseMinMaxChanged(knotIndex);
            }
            else
            {
                int intersectingIndex = -1;

                // Finds the first knot that would end up closer than MinGap on the wrong side of
                // the moved one.
                for (int i = 0; i < _knots.Count; i++)
                {
                    if (i == knotIndex)
                    {
                        continue;
                    }

                    // A knot before the moved one conflicts if the new X falls within MinGap of
                    // it; a knot after it conflicts if the new X comes within MinGap from the
                    // other side.
                    if (knotIndex > i && point.X < _knots[i].X + MinGap
                        || knotIndex < i && point.X > _knots[i].X - MinGap)
                    {
                        intersectingIndex = i;
                        break;
                    }
                }

                // точку нельзя двигать вправо, т.к. это пересечение с конечной; в отрицательную сторону - 
                // нельзя, т.к. это пересечение с начальной
                if (intersectingIndex == 0 || intersectingIndex == _knots.Count - 1
                    || point.X > _knots[_knots.Count - 1].X - MinGap)
                {
                    // Coming within MinGap of an edge knot, however many knots lie between,
                    // rejects the move entirely; the knot keeps its old position and index.
                    return knotIndex;
                }

                if (intersectingIndex != -1)
                {
                    // The point goes back in after the last knot whose X is not above its own, so
                    // X order is kept however many knots it crossed.
                    _knots.RemoveAt(knotIndex);
                    knotIndex = _knots.FindLastIndex(knot => knot.X <= point.X) + 1;
                    _knots.Insert(knotIndex, point);
                }
                else
                {
                    _knots[knotIndex] = point;
                }
            }

            return knotIndex;
        }
        #endregion

        #region Default
        public void SetDefault()
        {
            Knots = new List<Point> { new Point(Minimum, Minimum), new Point(Maximum, Maximum) };
            // Also recomputes Bend and raises PowerChanged with 0.5.
            UpdatePowerAdjuster(Middle);
        }

        /// <summary>
        /// True when the curve is the default one: Power is 0.5 and the knots are exactly
        /// (0,0),(1,1).
        /// </summary>
        public bool IsDefault()
        {
            var isPowerDefault = Power == Middle;
            var isKnotsDefault = Knots.Count == 2 && Knots[0].X == Minimum && Knots[0].Y == Minimum && Knots[1].X == Maximum &&
                                 Knots[1].Y == Maximum;

            return isPowerDefault && isKnotsDefault;
        }

        #endregion

        /// <summary>
        /// Indicates slider value change
        /// </summary>
        /// <param name="newValue">New slider value</param>
        private void UpdateBendAdjuster(double newValue)
        {
            // Bend is the position of the midtone inside the black..white range, for example mid
            // 0.5 between 0.2 and 0.8 gives 0.5.
            var leftX = Knots[0].X;
            var rightX = Knots[Knots.Count - 1].X;

            var realMidX = newValue;

            // If the midtone crowds an edge, the edge is pushed to MinGap beyond it, limited to
            // [0, 1], before computing the ratio.
            if (realMidX < leftX + MinGap)
            {
                leftX = realMidX - MinGap;
                if (leftX < Minimum)
                {
                    leftX = Minimum;
                }
            }
            else if (realMidX > rightX - MinGap)
            {
                rightX = realMidX + MinGap;
                if (rightX > Maximum)
                {
                    rightX = Maximum;
                }
            }

            // Changes to leftX or rightX here affect only this ratio; the knots' edges themselves
            // are not moved.
            Bend = (realMidX - leftX) / (rightX - leftX);
        }

        private void UpdatePowerAdjuster(double newValue)
        {
            Power = newValue;

            // Bend must follow Power before listeners are notified, so handlers of PowerChanged
            // see consistent values.
            UpdateBendAdjuster(Power);
            PowerChanged?.Invoke(newValue);
        }

        /// <summary>
        /// Calculates relative value of Power and sets it
        /// </summary>
        /// <param name="newValue">New slider value</param>
        public void SetPowerAdjuster(double newValue)
        {
            UpdatePowerAdjuster(CalculatePowerValue(newValue));
        }

        /// <summary>
        /// Calculates relative value of Black and sets it
        /// </summary>
        /// <param name="newValue">New slider value</param>
        public void SetBlackAdjuster(double newValue)
        {
            // updatePowerValue is false, so a slider-driven black change never moves Power; it is
            // only held off by it.
            SetMinX(CalculateBlackValue(newValue, false));
        }

        /// <summary>
        /// Calculates relative value od White and sets it
        /// </summary>
        /// <param name="newValue">New slider value</param>
        public void SetWhiteAdjuster(double newValue)
        {
            SetMaxX(CalculateWhiteValue(newValue, false));
        }

        /// <summary>
        /// Calculates relative value of Power
        /// </summary>
        /// <param name="newValue">New slider value</param>
        /// <returns>Calculated value</returns>
        private double CalculatePowerValue(double newValue)
        {
            // Keeps Power at least MinGap inside black and white, pushing an edge outward when it
            // can move.
            var leftX = Knots[0].X;
            var rightX = Knots[Knots.Count - 1].X;

            if ((leftX + MinGap) > newValue)
            {
                // Black already at 0 cannot move further left, so Power is clamped to 0.05
                // instead.
                if (leftX == Minimum)
                {
                    return leftX + MinGap;
                }
                
                // Словили левое смещение Power
                leftX = SetMinX(newValue - MinGap);
                return leftX + MinGap;
            }

            if ((rightX - MinGap) < newValue)
            {
                if (rightX == Maximum)
                {
                    return rightX - MinGap;
                }
                
                // Словили правое смещение Power
                rightX = SetMaxX(newValue + MinGap);

                return rightX - MinGap;
            }

            return newValue;
        }

        /// <summary>
        /// Calculates relative value of Black
        /// </summary>
        /// <param name="newValue">New slider value</param>
        /// <returns>Calculated value</returns>
        private double CalculateBlackValue(double newValue, bool updatePowerValue = true)
        {
            var leftX = Knots[0].X;
            var rightX = Knots[Knots.Count - 1].X;

            // Black at or past Power - MinGap: Power is shifted by the same offset if it still
            // fits below white, otherwise black stops at Power - MinGap.
            if (newValue >= (Power - MinGap))
            {
                var offsetBlack = newValue - leftX;
                
                if ((Power + offsetBlack) < (rightX - MinGap))
                {
                    if (updatePowerValue)
                    {
                        UpdatePowerAdjuster(Power + offsetBlack);
                    }

                    return newValue;
                }
                
                return Power - MinGap;
            }

            // Black well below Power: Power is moved to keep its proportional position between
            // black and white.
            var powerValueForNewBlack = CalculatePowerWhenBlackChanged(newValue);

            if ((rightX - MinGap) > powerValueForNewBlack && (newValue + MinGap) < powerValueForNewBlack &&
                updatePowerValue)
            {
                UpdatePowerAdjuster(powerValueForNewBlack);
            }

            return newValue;
        }

        /// <summary>
        /// Calculates relative value of White
        /// </summary>
        /// <param name="newValue">New slider value</param>
        /// <returns>Calculated value</returns>
        private double CalculateWhiteValue(double newValue, bool updatePowerValue = true)
        {
            var leftX = Knots[0].X;
            var rightX = Knots[Knots.Count - 1].X;

            // Mirror of the black case: white near Power shifts Power by the same offset, or white
            // stops at Power + MinGap.
            if (newValue <= Power + MinGap)
            {
                var offsetWhite = newValue - rightX;
                
                if ((Power + offsetWhite) > (leftX + MinGap))
                {
                    if (updatePowerValue)
                    {
                        UpdatePowerAdjuster(Power + offsetWhite);
                    }

                    return newValue;
                }
                
                return Power + MinGap;
            }

            var powerValueForNewWhite = CalculatePowerWhenWhiteChanged(newValue);

            if (newValue - MinGap > powerValueForNewWhite && (leftX + MinGap) < powerValueForNewWhite &&
                updatePowerValue)
            {
                UpdatePowerAdjuster(powerValueForNewWhite);
            }

            return newValue;
        }

        /// <summary>
        /// Calculates value of Power when Black changed 
        /// </summary>
        /// <param name="newBlackValue">Value of Black when Power is not changed</param>
        /// <returns>Value of Power</returns>
        private double CalculatePowerWhenBlackChanged(double newBlackValue)
        {
            var leftX = Knots[0].X;
            var rightX = Knots[Knots.Count - 1].X;
            // Ratio of the Power-to-white distance over the black-to-Power distance; it divides by
            // zero if Power equals black.
            var leftWeight = (rightX - Power) / (Power - leftX);

            // Weighted average that keeps that ratio for the new black; for example black 0, Power
            // 0.5, white 1 and new black 0.2 give Power 0.6.
            return (rightX + leftWeight * newBlackValue) / (1 + leftWeight);
        }

        /// <summary>
        /// Calculates value of Power when White changed 
        /// </summary>
        /// <param name="newWhiteValue">Value of White when Power is not changed</param>
        /// <returns>Value of Power</returns>
        private double CalculatePowerWhenWhiteChanged(double newWhiteValue)
        {
            var leftX = Knots[0].X;
            // Same ratio as for black; the new Power keeps it for the new white with black fixed.
            var rightWeight = (Knots[Knots.Count - 1].X - Power) / (Power - leftX);

            // For example black 0, Power 0.5, white 1 and new white 0.8 give Power 0.4.
            return (newWhiteValue + rightWeight * leftX) / (1 + rightWeight);
        }

        /// <summary>
        /// Only the X is limited, by the black and white rules; the Y is taken as given.
        /// </summary>
        private void MoveEdgeKnotAtIndex(int index, Point relativePoint)
        {
            var edgeX = 0.0;

            if (index == 0)
            {
                edgeX = CalculateBlackValue(relativePoint.X);
            }

            if (index == _knots.Count - 1)
            {
                edgeX = CalculateWhiteValue(relativePoint.X);
            }
           
            var correctedPoint = new Point(edgeX, relativePoint.Y);

            RemapKnotsRange(index, correctedPoint);
        }

        private void RemapKnotsRange(int index, Point relativePoint)
        {
            // The old edges are captured before any write, because Remap needs the old range for
            // every middle knot.
            Point leftmost = _knots[0];
            Point rightmost = _knots[_knots.Count - 1];

            Point newLeftmost = leftmost;
            Point newRightmost = rightmost;

            if (index == 0)
            {
                newLeftmost = relativePoint;
            }
            else
            {
                newRightmost = relativePoint;
            }

            // Middle knots are scaled linearly from the old edge range to the new one on both
            // axes, so their relative positions stay the same.
            for (var i = 1; i < (_knots.Count - 1); i++)
            {
                Point p = _knots[i];
                p.X = Remap(p.X, leftmost.X, rightmost.X, newLeftmost.X, newRightmost.X);
                p.Y = Remap(p.Y, leftmost.Y, rightmost.Y, newLeftmost.Y, newRightmost.Y);

                _knots[i] = p;
            }

            // The edge is written last so that the loop maps against the old edges.
            _knots[index] = relativePoint;
        }

        #region Bend
        #region Apply change

        private void SetBend(double newBend)
        {
            // An exact repeat is skipped, so the knots are not re-warped a second time.
            if (newBend == _bend)
            {
                return;
            }

            var minX = _knots[0].X;
            var maxX = _knots[_knots.Count - 1].X;

            var power = SplineHelper.PowerFunction(newBend);
            // Raising to 1/PowerFunction(old bend) undoes the previous warp before the new one is
            // applied, so repeated changes do not compound.
            var oldPowerReverse = 1.0 / SplineHelper.PowerFunction(_bend);

            for (var i = 1; i < _knots.Count - 1; i++)
            {
                var point = _knots[i];

                // Normalizes the vertex so if leftmostX == 0 and rightmostX == 1, then normalizedVertex == vertex
                var normalizedVertex = (point.X - minX) / (maxX - minX);

                normalizedVertex = Math.Pow(normalizedVertex, oldPowerReverse);
                normalizedVertex = Math.Pow(normalizedVertex, power);

                // Transforms normalized vertex back into its range
                point.X = normalizedVertex * (maxX - minX) + minX;
                _knots[i] = point;
            }

            _bend = newBend;
        }

        #endregion
        #endregion

        #region Utils

        private void RaiseMinMaxChanged(int knotIndex)
        {
            if (knotIndex == 0)
            {
                MinXChanged?.Invoke(Knots[knotIndex].X);
            }
            else
            {
                MaxXChanged?.Invoke(Knots[knotIndex].X);
            }
        }

        private static double Remap(double value, double oldMin, double oldMax, double newMin, double newMax)
        {
            var oldRange = oldMax - oldMin;

            // Не нужно ремапать, если мы не сдвигаем края
            if (oldRange == 0f)
            {
                return value;
            }

            var newRange = newMax - newMin;

            value = (value - oldMin) / oldRange;
            value = value * newRange + newMin;

            return value;
        }

        private static int ComparePointsByX(Point p1, Point p2)
        {
            return p1.X.CompareTo(p2.X);
        }

        #endregion
    }
}
