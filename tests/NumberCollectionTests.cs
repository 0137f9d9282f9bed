/*
 * Checks the summary functions over a collection of numbers, and that an empty collection gives
 * zero for each.
 */
using Xunit;

namespace UniverseReport.Tests
{
	public class NumberCollectionTests
	{
		[Fact]
		public void SummaryFunctionsWorkOverTheDataValues()
		{
			NumberCollection numbers = new NumberCollection();
			foreach (double value in new double[] { 4, -2.5, 10, 0.5 })
				numbers.Add(new Number(value));

			Assert.Equal(12.0, numbers.GetSum());
			// The sum is 4 - 2.5 + 10 + 0.5 = 12, and 12 over four values is 3.
			Assert.Equal(3.0, numbers.GetAverage());
			Assert.Equal(10.0, numbers.GetMaximum());
			Assert.Equal(-2.5, numbers.GetMinimum());
			Assert.Equal(4, numbers.GetCount());

			numbers.Clear();
			// With one negative value, maximum and minimum are both that value, not 0.
			numbers.Add(new Number(-7));
			Assert.Equal(-7.0, numbers.GetMaximum());
			Assert.Equal(-7.0, numbers.GetMinimum());
		}

		[Fact]
		public void EmptyCollectionGivesZero()
		{
			NumberCollection numbers = new NumberCollection();
			Assert.Equal(0.0, numbers.GetSum());
			Assert.Equal(0.0, numbers.GetAverage());
			Assert.Equal(0.0, numbers.GetMaximum());
			Assert.Equal(0.0, numbers.GetMinimum());
			Assert.Equal(0, numbers.GetCount());
		}
	}
}
