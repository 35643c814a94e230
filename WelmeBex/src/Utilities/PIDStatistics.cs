using System;

namespace WelmeBex.Utilities
{
	/// <summary>
	/// The lowest, highest and mean of the values read of one PID (metric).
	/// </summary>
	public class PIDStatistics
	{
		private double sum;

		public int Count { get; private set; }
		public double Minimum { get; private set; }
		public double Maximum { get; private set; }
		public double Mean => Count == 0 ? 0 : sum / Count;

		public void Add(double value)
		{
			Minimum = Count == 0 ? value : Math.Min(Minimum, value);
			Maximum = Count == 0 ? value : Math.Max(Maximum, value);
			sum += value;
			Count++;
		}
	}
}
