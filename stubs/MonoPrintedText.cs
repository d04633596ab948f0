// Stand-in for correct text on printed pages under Mono (libgdiplus). On a printer's Graphics,
// libgdiplus places text as if its coordinates were points (1/72 inch) while lines and shapes use
// the page unit (1/100 inch), so the labels of a printed graph land away from its lines. When the
// program loads under Mono, a Harmony patch lets each page's PrintPage handlers draw on a 300 dpi
// bitmap of the page, whose units are also 1/100 inch, and then prints that bitmap. Print
// preview, whose page images are drawn correctly, and the .NET Framework are left as they are.
using System.Drawing;
using System.Drawing.Printing;
using System.Reflection;
using HarmonyLib;

namespace MonoWinForms
{
	internal static class MonoPrintedText
	{
		private static readonly FieldInfo graphicsField = AccessTools.Field(typeof(PrintPageEventArgs), "graphics");

		[System.Runtime.CompilerServices.ModuleInitializer]
		internal static void Apply()
		{
			if (System.Type.GetType("Mono.Runtime") == null)
				return;
			new Harmony("RALVAVO.MonoPrintedText").Patch(AccessTools.Method(typeof(PrintDocument), "OnPrintPage"),
				prefix: new HarmonyMethod(typeof(MonoPrintedText), "DrawOnBitmap"),
				postfix: new HarmonyMethod(typeof(MonoPrintedText), "PrintBitmap"));
		}

		private static void DrawOnBitmap(PrintDocument __instance, PrintPageEventArgs e, out object[] __state)
		{
			__state = null;
			if (__instance.PrintController is PreviewPrintController)
				return;
			Bitmap page = new Bitmap(e.PageBounds.Width * 3, e.PageBounds.Height * 3);
			page.SetResolution(300, 300);
			Graphics pageGraphics = Graphics.FromImage(page);
			pageGraphics.PageUnit = GraphicsUnit.Pixel;
			pageGraphics.PageScale = 3;
			pageGraphics.Clear(Color.White);
			__state = new object[] { e.Graphics, page, pageGraphics };
			graphicsField.SetValue(e, pageGraphics);
		}

		private static void PrintBitmap(PrintPageEventArgs e, object[] __state)
		{
			if (__state == null)
				return;
			Graphics printer = (Graphics)__state[0];
			Bitmap page = (Bitmap)__state[1];
			graphicsField.SetValue(e, printer);
			((Graphics)__state[2]).Dispose();
			// The printer draws images in its own pixels, not in the page unit.
			float scale = printer.DpiX / 100f;
			printer.DrawImage(page, new RectangleF(0, 0, e.PageBounds.Width * scale, e.PageBounds.Height * scale));
			page.Dispose();
		}
	}
}
