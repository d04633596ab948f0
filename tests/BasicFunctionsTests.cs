/*
 * Checks the numeric helpers against known values: gamma at 0.1 and 0.5, where Γ(0.5) is √π, and
 * the regularized lower incomplete gamma P(a, x), which is 0 at x = 0.
 */
using Xunit;

namespace RALVAVO.Tests
{
	public class BasicFunctionsTests
	{
		[Theory]
		[InlineData(0.1, 9.513507698668732)]
		[InlineData(0.5, 1.7724538509055159)]
		public void GammaMatchesKnownValues(double x, double expected)
		{
			Assert.Equal(expected, new BasicFunctions().gamma(x), expected * 1e-12);
		}

		[Theory]
		[InlineData(0.5, 3.0, 0.9856941215645704)]
		[InlineData(10.0, 5.0, 0.03182805730620481)]
		[InlineData(3.0, 0.0, 0.0)]
		public void GammaIncompleteIsTheRegularizedLowerFunction(double a, double x, double expected)
		{
			Assert.Equal(expected, new BasicFunctions().gammaIncomplete(a, x), 1e-12);
		}
	}
}
