// Stand-in for correct printed pages under Mono (libgdiplus and Mono's print preview). On a
// printer's Graphics, libgdiplus places text as if its coordinates were points (1/72 inch) while
// lines and shapes use the page unit (1/100 inch), so the labels of a printed graph land away from
// its lines. When the program loads under Mono, Harmony patches let each page's PrintPage
// handlers draw on a 300 dpi bitmap of the page and then print that bitmap. libgdiplus ignores a
// bitmap's PageScale, so the page's scale is a transform that a transform set by the handlers
// keeps; and it turns vertical text (DirectionVertical) about the page's origin, so on the page
// bitmap such text is drawn turned in its place, as on the .NET Framework. Print preview, whose
// page images are drawn correctly, goes on as it is, but gives the document its own print
// controller back, as on the .NET Framework: Mono's preview leaves its controller on the
// document, so that a later Print goes to the preview. The .NET Framework is left as it is.
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Reflection;
using System.Windows.Forms;
using HarmonyLib;

namespace MonoWinForms
{
	internal static class MonoPrintedText
	{
		private static readonly FieldInfo graphicsField = AccessTools.Field(typeof(PrintPageEventArgs), "graphics");

		// Pixels of the page bitmap per page unit (1/100 inch).
		private const float pageScale = 3;

		// The Graphics of the page bitmap while the PrintPage handlers draw on it.
		private static Graphics pageGraphics;

		[System.Runtime.CompilerServices.ModuleInitializer]
		internal static void Apply()
		{
			if (System.Type.GetType("Mono.Runtime") == null)
				return;
			Harmony harmony = new Harmony("RALVAVO.MonoPrintedText");
			harmony.Patch(AccessTools.Method(typeof(PrintDocument), "OnPrintPage"),
				prefix: new HarmonyMethod(typeof(MonoPrintedText), "DrawOnBitmap"),
				postfix: new HarmonyMethod(typeof(MonoPrintedText), "PrintBitmap"));
			harmony.Patch(AccessTools.PropertySetter(typeof(Graphics), "Transform"),
				prefix: new HarmonyMethod(typeof(MonoPrintedText), "KeepPageScale"));
			harmony.Patch(AccessTools.Method(typeof(Graphics), "DrawString", new System.Type[] { typeof(string), typeof(Font), typeof(Brush), typeof(float), typeof(float), typeof(StringFormat) }),
				prefix: new HarmonyMethod(typeof(MonoPrintedText), "VerticalTextInPlace"));
			harmony.Patch(AccessTools.Method(typeof(PrintPreviewControl), "GeneratePreview"),
				prefix: new HarmonyMethod(typeof(MonoPrintedText), "PreviewController"),
				finalizer: new HarmonyMethod(typeof(MonoPrintedText), "DocumentControllerBack"));
		}

		private static void DrawOnBitmap(PrintDocument __instance, PrintPageEventArgs e, out object[] __state)
		{
			__state = null;
			if (__instance.PrintController.IsPreview)
				return;
			Bitmap page = new Bitmap((int)(e.PageBounds.Width * pageScale), (int)(e.PageBounds.Height * pageScale));
			page.SetResolution(100 * pageScale, 100 * pageScale);
			pageGraphics = Graphics.FromImage(page);
			pageGraphics.PageUnit = GraphicsUnit.Pixel;
			pageGraphics.ScaleTransform(pageScale, pageScale);
			pageGraphics.Clear(Color.White);
			__state = new object[] { e.Graphics, page };
			graphicsField.SetValue(e, pageGraphics);
		}

		private static void PrintBitmap(PrintPageEventArgs e, object[] __state)
		{
			if (__state == null)
				return;
			Graphics printer = (Graphics)__state[0];
			Bitmap page = (Bitmap)__state[1];
			graphicsField.SetValue(e, printer);
			pageGraphics.Dispose();
			pageGraphics = null;
			printer.DrawImage(page, e.PageBounds);
			page.Dispose();
		}

		/// <summary>
		/// A transform set on the page bitmap is followed by the page's scale.
		/// </summary>
		private static void KeepPageScale(Graphics __instance, ref Matrix value)
		{
			if (__instance != pageGraphics)
				return;
			value = value.Clone();
			value.Scale(pageScale, pageScale, MatrixOrder.Append);
		}

		/// <summary>
		/// On the page bitmap, vertical text is drawn turned 90 degrees clockwise with its top left
		/// corner at (x, y).
		/// </summary>
		private static bool VerticalTextInPlace(Graphics __instance, string s, Font font, Brush brush, float x, float y, StringFormat format)
		{
			if (__instance != pageGraphics || format == null || (format.FormatFlags & StringFormatFlags.DirectionVertical) == 0)
				return true;
			StringFormat across = (StringFormat)format.Clone();
			across.FormatFlags &= ~StringFormatFlags.DirectionVertical;
			Matrix transform = __instance.Transform;
			__instance.TranslateTransform(x + __instance.MeasureString(s, font, PointF.Empty, across).Height, y);
			__instance.RotateTransform(90);
			__instance.DrawString(s, font, brush, 0, 0, across);
			__instance.ResetTransform();
			__instance.MultiplyTransform(transform);
			return false;
		}

		/// <summary>
		/// The preview prints with its own controller (Mono keeps one that a print dialog put on
		/// the document), and gives the document's back afterwards.
		/// </summary>
		private static void PreviewController(PrintDocument ___document, out PrintController __state)
		{
			__state = ___document == null ? null : ___document.PrintController;
			if (___document != null)
				___document.PrintController = null;
		}

		private static void DocumentControllerBack(PrintDocument ___document, PrintController __state)
		{
			if (___document != null)
				___document.PrintController = __state;
		}
	}
}
