/*
 * Keeps a tone curve as a list of knots in the unit square, sorted by X. The first and last knots
 * are the black and white limits, and the rest are free curve points. Power is a marker held at
 * least MinGap inside the limits. Moving a limit remaps the interior knots and may shift Power,
 * and moving Power may push a limit. Each Power change recomputes Bend, which re-bends the
 * interior knots in X. Knots must be set, for example by SetDefault, before other calls.
 */
using Common.Filters.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace Luminar.Filters.Models.Effects
{
	public class CurveDataModel
	{
		#region Curve Data

		public const int SplineSegmentsCount = 1000;
		public const int MaxKnotsCount = 10;
		public const double MinGap = 0.05;
		public const double KnotHitRadius = 9.0;
		public const double Minimum = 0;
		public const double Maximum = 1;
		public const double Middle = 0.5;

		double _power = Middle;
		double _bend = Middle;

		public double Power
		{
			get { return _power; }
			private set
			{
				_power = value;
			}
		}

		/// <summary>
		/// Writing Bend goes through SetBend, which rescales the X of every interior knot before
		/// the new value is stored.
		/// </summary>
		public double Bend
		{
			get { return _bend; }
			private set
			{
				SetBend(value);
			}
		}

		List<Point> _knots;
		public List<Point> Knots
		{
			get { return _knots; }
			set
			{
				_knots = value;
			}
		}

		public event Action<double> MinXChanged;
		public event Action<double> MaxXChanged;
		public event Action<double> PowerChanged;

		public CurveDataModel()
		{
		}

		/// <summary>
		/// Returns -1 for a point outside the unit square or outside the limits in X. Otherwise it
		/// adds the point, re-sorts and returns its index: (0.5, 0.3) added to (0,0),(1,1) gives 1.
		/// </summary>
		public int AddKnot(Point knot)
		{
			if (knot.X < Minimum || knot.Y < Minimum || knot.X > Maximum || knot.Y > Maximum)
				return -1;

			var first = Knots[0];
			var last = Knots.Last();

			if (knot.X < first.X || knot.X > last.X) return -1;

			Knots.Add(knot);
			Knots.Sort(ComparePointsByX);

			return  Knots.IndexOf(knot);
		}

		/// <summary>
		/// Nothing happens when only the two limits remain. A limit goes back to its corner without
		/// remapping or events, and any other knot is removed.
		/// </summary>
		public void ResetKnotAt(int index)
		{
			if (Knots.Count <= 2)
			{
				return;
			}

			if (index == 0)
			{
				Knots[0] = new Point(Minimum, Minimum);
				return;
			}
			if (index == Knots.Count - 1)
			{
				Knots[Knots.Count - 1] = new Point(Maximum, Maximum);
				return;
			}

			Knots.RemoveAt(index);
		}

		/// <summary>
		/// Clamps to the unit range and moves the limit through MoveKnotToPoint, which may shift it
		/// further, so the X actually applied is returned.
		/// </summary>
		double SetMinX(double minX)
		{
			minX = Math.Max(Minimum, Math.Min(minX, Maximum));
			MoveKnotToPoint(0, new Point(minX, Knots[0].Y));
			return Knots[0].X;
		}

		double SetMaxX(double maxX)
		{
			maxX = Math.Max(Minimum, Math.Min(maxX, Maximum));
			MoveKnotToPoint(Knots.Count - 1, new Point(maxX, Knots[Knots.Count - 1].Y));
			return Knots[Knots.Count - 1].X;
		}

		/// <summary>
		/// An index of -1 is passed straight back. Limits go through CalculateBlackValue or
		/// CalculateWhiteValue and a remap of the interior knots. An interior knot is refused, and
		/// its old index returned, when it would come within MinGap of a limit.
		/// </summary>
		public int MoveKnotToPoint(int knotIndex, Point point)
		{
			if (knotIndex == -1)
			{
				return -1;
			}
			point.X = Math.Max(Minimum, Math.Min(point.X, Maximum));
			point.Y = Math.Max(Minimum, Math.Min(point.Y, Maximum));

			// Move tone markers
			if (knotIndex == 0 || knotIndex == Knots.Count - 1)
			{
				MoveEdgeKnotAtIndex(knotIndex, point);
				RaiseMinMaxChanged(knotIndex);
			}
			// Move curve knots
			else
			{
				int newKnotPosition = -1;

				// Determine if we need to move near another knot
				for (int i = 0; i < Knots.Count; i++)
				{
					// Ignore the knot that we drag
					if (i == knotIndex) continue;

					// Knots are sorted by X value
					// Knot that is dragged left
					if (knotIndex > i && point.X < Knots[i].X + MinGap)
					{
						newKnotPosition = i;
						break;
					}
					// Knot that is dragged right
					if (knotIndex < i && point.X > Knots[i].X - MinGap)
					{
						newKnotPosition = i;
						break;
					}
				}

				// A knot may not come near an edge knot, however many knots lie between
				if (newKnotPosition == 0 || newKnotPosition == Knots.Count - 1 || point.X > Knots[Knots.Count - 1].X - MinGap)
					return knotIndex;
				// Found new position for knot, so we have to rearange knots list in X order
				if (newKnotPosition != -1)
				{
					// Near or past a neighbour, the knot is reinserted in X order. With X values
					// 0, 0.3, 0.6, 1, dragging index 2 to 0.2 first matches index 1, which gives
					// 0, 0.2, 0.3, 1 and returns 1.
					Knots.RemoveAt(knotIndex);
					knotIndex = Knots.FindLastIndex(knot => knot.X <= point.X) + 1;
					Knots.Insert(knotIndex, point);
				}
				// Moving knots
				else
				{
					Knots[knotIndex] = point;
				}

			}

			return knotIndex;
		}

		/// <summary>
		/// Resets to the two corner knots and puts Power back at Middle, which also raises
		/// PowerChanged.
		/// </summary>
		public void SetDefault()
		{
			Knots = new List<Point> { new Point(Minimum, Minimum), new Point(Maximum, Maximum) };
			UpdatePowerAdjuster(Middle);
		}

		public bool IsDefault()
		{
			return _power == Middle && Knots.Count == 2 && Knots[0] == new Point(Minimum, Minimum) && Knots[1] == new Point(Maximum, Maximum);
		}

		/// <summary>
		/// Bend is Power's relative place between the limits, with the range widened by MinGap near
		/// an edge. With limits 0.2 and 0.8, a value of 0.5 gives 0.5. For 0.22 the start becomes
		/// 0.17, which gives 0.05 / 0.63, about 0.08.
		/// </summary>
		void UpdateBendAdjuster(double newValue)
		{
			double curveStart = Knots[0].X;
			double curveEnd = Knots[Knots.Count - 1].X;

			if (newValue < curveStart + MinGap)
			{
				curveStart = newValue - MinGap;
				if (curveStart < Minimum)
				{
					curveStart = Minimum;
				}
			}
			else if (newValue > curveEnd - MinGap)
			{
				curveEnd = newValue + MinGap;
				if (curveEnd > Maximum)
				{
					curveEnd = Maximum;
				}
			}

			Bend = (newValue - curveStart) / (curveEnd - curveStart);
		}

		/// <summary>
		/// Bend is updated before PowerChanged fires, so handlers see the interior knots already
		/// rescaled.
		/// </summary>
		void UpdatePowerAdjuster(double newValue)
		{
			Power = newValue;
			UpdateBendAdjuster(Power);
			PowerChanged?.Invoke(newValue);
		}

		public void SetPowerAdjuster(double newValue)
		{
			var newPowerValue = CalculatePowerValue(newValue);
			UpdatePowerAdjuster(newPowerValue);
		}

		/// <summary>
		/// This first pass leaves Power alone. SetMinX then moves the knot through MoveKnotToPoint,
		/// which runs CalculateBlackValue again, this time with Power updates.
		/// </summary>
		public void SetBlackAdjuster(double newValue)
		{
			var newBlackValue = CalculateBlackValue(newValue, false);
			SetMinX(newBlackValue);
		}

		public void SetWhiteAdjuster(double newValue)
		{
			var newWhiteValue = CalculateWhiteValue(newValue, false);
			SetMaxX(newWhiteValue);
		}

		/// <summary>
		/// Keeps Power MinGap inside the limits, and pushes a limit that is not yet at 0 or 1. With
		/// limits 0.3 and 1 and Power 0.5, asking for 0.2 moves black to 0.15. That sets Power to
		/// about 0.393 on the way, and 0.2 is returned.
		/// </summary>
		double CalculatePowerValue(double newValue)
		{
			double blackLimit = Knots[0].X;
			double whiteLimit = Knots[Knots.Count - 1].X;

			if (blackLimit + MinGap > newValue)
			{
				if (blackLimit == Minimum)
				{
					return (blackLimit + MinGap);
				}

				blackLimit = SetMinX(newValue - MinGap);
				return (blackLimit + MinGap);
			}
			else if (whiteLimit - MinGap < newValue)
			{
				if (whiteLimit == Maximum)
				{
					return (whiteLimit - MinGap);
				}

				whiteLimit = SetMaxX(newValue + MinGap);
				return (whiteLimit - MinGap);
			}

			return newValue;
		}

		/// <summary>
		/// A black value within MinGap of Power moves Power by the same amount if Power stays
		/// MinGap below white; otherwise black is held at Power - MinGap. With Power 0.5 and white
		/// 1, moving black from 0.3 to 0.47 moves Power to 0.67.
		/// </summary>
		double CalculateBlackValue(double newValue, bool updatePowerValue = true)
		{
			double blackLimit = Knots[0].X;
			double whiteLimit = Knots[Knots.Count - 1].X;

			if (newValue >= Power - MinGap)
			{
				double diff = newValue - blackLimit;

				if (Power + diff < whiteLimit - MinGap)
				{
					if (updatePowerValue)
					{
						UpdatePowerAdjuster(Power + diff);
					}
					return newValue;
				}
				else
				{
					return (Power - MinGap);
				}
			}

			// Otherwise Power moves in proportion, and the change is applied only if Power stays
			// MinGap inside both limits.
			double newPowerValue = CalculatePowerWhenBlackChanged(newValue);
			if (whiteLimit - MinGap > newPowerValue && newValue + MinGap < newPowerValue && updatePowerValue)
			{
				UpdatePowerAdjuster(newPowerValue);
			}
			return newValue;
		}

		double CalculateWhiteValue(double newValue, bool updatePowerValue = true)
		{
			double blackLimit = Knots[0].X;
			double whiteLimit = Knots[Knots.Count - 1].X;

			if (newValue <= Power + MinGap)
			{
				double diff = newValue - whiteLimit;

				if (Power + diff > blackLimit + MinGap)
				{
					if (updatePowerValue)
					{
						UpdatePowerAdjuster(Power + diff);
					}
					return newValue;
				}
				else
				{
					return (Power + MinGap);
				}
			}

			double newPowerValue = CalculatePowerWhenWhiteChanged(newValue);
			if (newValue - MinGap > newPowerValue && blackLimit + MinGap < newPowerValue && updatePowerValue)
			{
				UpdatePowerAdjuster(newPowerValue);
			}
			return newValue;
		}

		/// <summary>
		/// Keeps the ratio r = (white - Power) / (Power - black). The new Power, (white + r *
		/// newBlack) / (1 + r), splits the new range in the same proportion.
		/// </summary>
		double CalculatePowerWhenBlackChanged(double newBlackValue)
		{
			double oldBlackValue = Knots[0].X;
			double oldWhiteValue = Knots[Knots.Count - 1].X;
			double ratio = (oldWhiteValue - Power) / (Power - oldBlackValue);
			return (oldWhiteValue + ratio * newBlackValue) / (1 + ratio);
		}

		double CalculatePowerWhenWhiteChanged(double newWhiteValue)
		{
			double oldBlackValue = Knots[0].X;
			double oldWhiteValue = Knots[Knots.Count - 1].X;
			double ratio = (oldWhiteValue - Power) / (Power - oldBlackValue);
			return (newWhiteValue + ratio * oldBlackValue) / (1 + ratio);
		}

		void MoveEdgeKnotAtIndex(int index, Point relativePoint)
		{
			// get new black or white value
			double value = 0;
			if (index == 0)
			{
				// calculate new Power if needed
				// sometimes Power has to be recalculated because range for Power is below 0.0 or above 1.0
				// it means curve has overlapped, so we need to adjust values a bit...
				value = CalculateBlackValue(relativePoint.X);
			}
			if (index == Knots.Count - 1)
			{
				// calculate new Power if needed
				value = CalculateWhiteValue(relativePoint.X);
			}

			Point point = new Point(value, relativePoint.Y);
			RemapKnotsRange(index, point);
		}

		/// <summary>
		/// Interior knots are mapped linearly in X and Y from the old limits to the new ones. With
		/// limits (0,0),(1,1), moving black to (0.2,0) sends (0.5,0.5) to (0.6,0.5).
		/// </summary>
		void RemapKnotsRange(int index, Point relativePoint)
		{
			Point oldBlackLimit = Knots[0];
			Point oldWhiteLimit = Knots[Knots.Count - 1];
			Point newBlackLimit = oldBlackLimit;
			Point newWhiteLimit = oldWhiteLimit;
			if (index == 0)
			{
				newBlackLimit = relativePoint;
			}
			else
			{
				newWhiteLimit = relativePoint;
			}
			// for each knot (except edge knots) map to new range
			for (int i = 1; i < Knots.Count - 1; i++)
			{
				Point knotPoint = Knots[i];
				knotPoint.X = Remap(knotPoint.X, oldBlackLimit.X, oldWhiteLimit.X, newBlackLimit.X, newWhiteLimit.X);
				knotPoint.Y = Remap(knotPoint.Y, oldBlackLimit.Y, oldWhiteLimit.Y, newBlackLimit.Y, newWhiteLimit.Y);
				Knots[i] = knotPoint;
			}
			// update black or white limit (move curve edge)
			Knots[index] = relativePoint;
		}

		/// <summary>
		/// Each interior X is normalized between the limits, raised to 1 / PowerFunction(old bend),
		/// then to PowerFunction(new bend), and mapped back. _bend is stored only after the loop,
		/// because the loop needs the old value.
		/// </summary>
		void SetBend(double newBend)
		{
			if (newBend == _bend) return;

			double blackX = Knots[0].X;
			double whiteX = Knots[Knots.Count - 1].X;
			double newPower = SplineHelper.PowerFunction(newBend);
			double oldPowerReverse = 1 / SplineHelper.PowerFunction(_bend);

			for (int i = 1; i < Knots.Count - 1; i++)
			{
				Point knot = Knots[i];
				double x = (knot.X - blackX) / (whiteX - blackX);
				x = Math.Pow(x, oldPowerReverse);
				x = Math.Pow(x, newPower);
				knot.X = x * (whiteX - blackX) + blackX;
				Knots[i] = knot;
			}
			_bend = newBend;
		}

		void RaiseMinMaxChanged(int knotIndex)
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

		static double Remap(double value, double oldMin, double oldMax, double newMin, double newMax)
		{
			// min, max for old range
			double oldRange = oldMax - oldMin;
			// min, max for new range
			double newRange = newMax - newMin;
			// skip operation when value's not changed
			if (oldRange == 0) return value;

			// normalize value
			value = (value - oldMin) / oldRange;
			// remap
			value = value * newRange + newMin;

			return value;
		}

		static int ComparePointsByX(Point p1, Point p2)
		{
			return p1.X.CompareTo(p2.X);
		}
		#endregion
	}
}
