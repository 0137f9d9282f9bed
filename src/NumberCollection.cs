/*
 * Collects the values of a summed row cell, for one group or for the whole report, and works out
 * the summary functions over them. An empty collection gives 0 for each of them.
 */
using System;
using System.Collections.ObjectModel;

namespace UniverseReport
{
	[Serializable]
	public class NumberCollection : Collection<Number>
	{
		public NumberCollection()
		{
		}

		public double GetSum()
		{
			double sum = 0;
			foreach (Number number in this)
				sum += number.Data;
			return sum;
		}

		public double GetAverage()
		{
			if (Count == 0)
				return 0;
			return GetSum() / Count;
		}

		public double GetMaximum()
		{
			double maximum = Count == 0 ? 0 : double.MinValue;
			foreach (Number number in this)
				maximum = Math.Max(maximum, number.Data);
			return maximum;
		}

		public double GetMinimum()
		{
			double minimum = Count == 0 ? 0 : double.MaxValue;
			foreach (Number number in this)
				minimum = Math.Min(minimum, number.Data);
			return minimum;
		}

		public int GetCount()
		{
			return Count;
		}
	}
}
