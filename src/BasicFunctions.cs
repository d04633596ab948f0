using System;

namespace RALVAVO
{
	/// <summary>
	/// Special functions for the Weibull formulas of AgeReplacement.
	/// </summary>
	public class BasicFunctions
	{
		// Lanczos coefficients for g = 7, nine terms; the relative error is about 1e-15.
		private static readonly double[] lanczos = {
			0.99999999999980993, 676.5203681218851, -1259.1392167224028,
			771.32342877765313, -176.61502916214059, 12.507343278686905,
			-0.13857109526572012, 9.9843695780195716e-6, 1.5056327351493116e-7 };

		/// <summary>
		/// The gamma function; below 0.5 through the reflection formula Gamma(x)Gamma(1-x) =
		/// pi/sin(pi x).
		/// </summary>
		public double gamma(double x)
		{
			if (x < 0.5)
				return Math.PI / (Math.Sin(Math.PI * x) * gamma(1 - x));
			x -= 1;
			double sum = lanczos[0];
			for (int i = 1; i < lanczos.Length; i++)
				sum += lanczos[i] / (x + i);
			double t = x + 7.5;
			return Math.Sqrt(2 * Math.PI) * Math.Pow(t, x + 0.5) * Math.Exp(-t) * sum;
		}

		/// <summary>
		/// The regularized lower incomplete gamma function P(a, x), the integral of t^(a-1)e^-t
		/// from 0 to x divided by Gamma(a): by its power series below x = a + 1, and above that
		/// as 1 - Q(a, x) with Q by its continued fraction.
		/// </summary>
		public double gammaIncomplete(double a, double x)
		{
			if (x <= 0)
				return 0;
			if (Double.IsPositiveInfinity(x))
				return 1;
			// x^a e^-x / Gamma(a), the factor common to both forms.
			double front = Math.Exp(a * Math.Log(x) - x - Math.Log(gamma(a)));
			if (x < a + 1)
			{
				double term = 1 / a, sum = term;
				for (int n = 1; n < 1000 && Math.Abs(term) > Math.Abs(sum) * 1e-16; n++)
				{
					term *= x / (a + n);
					sum += term;
				}
				return sum * front;
			}
			// Modified Lentz evaluation of the continued fraction for Q(a, x).
			const double tiny = 1e-300;
			double b = x + 1 - a, c = 1 / tiny, d = 1 / b, h = d, delta = 0;
			for (int i = 1; i < 1000 && Math.Abs(delta - 1) > 1e-16; i++)
			{
				double an = -i * (i - a);
				b += 2;
				d = an * d + b;
				if (Math.Abs(d) < tiny) d = tiny;
				c = b + an / c;
				if (Math.Abs(c) < tiny) c = tiny;
				d = 1 / d;
				delta = d * c;
				h *= delta;
			}
			return 1 - front * h;
		}
	}
}
