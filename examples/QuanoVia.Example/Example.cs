// Example: hands its 11 arguments, in ExecuteSap's order, to the library and prints the result:
// persnummer funktion betrag clnr sUser sPwd sLang sHost sName sDev sPersnr
using System;

namespace QuanoVia.Example
{
	public static class Example
	{
		public static void Main(string[] a)
		{
			Console.WriteLine(new Program().ExecuteSap(a[0], Int64.Parse(a[1]), Int64.Parse(a[2]), a[3], a[4], a[5], a[6], a[7], a[8], a[9], a[10]));
		}
	}
}
