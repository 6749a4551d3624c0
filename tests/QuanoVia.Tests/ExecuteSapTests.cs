/*
 * Runs ExecuteSap against one SapSystem process that is started for the whole test class, so all
 * three tests share its in-memory balances, and checks the returned cents, the masked password in
 * QuanoVia.log and the negative codes for failures.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace QuanoVia.Tests
{
	public class SapSystemStandIn : IDisposable
	{
		readonly Process process = Process.Start(new ProcessStartInfo("mono",
			Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SapSystem.exe") + " 100 QUANO secret 00000001=25.50 00000002=10 00000003=0")
			{ UseShellExecute = false, RedirectStandardOutput = true });

		public SapSystemStandIn()
		{
			process.StandardOutput.ReadLine();
		}

		public void Dispose()
		{
			process.Kill();
			process.WaitForExit();
		}
	}

	public class ExecuteSapTests : IClassFixture<SapSystemStandIn>
	{
		static long Call(string persnummer, long funktion, long betrag, string sPwd = "secret", string sHost = "localhost")
		{
			// Passes persnummer twice, also as the last argument sPersnr.
			return new Program().ExecuteSap(persnummer, funktion, betrag, "100", "QUANO", sPwd, "DE", sHost, "QAS", "PUBLIC", persnummer);
		}

		[Fact]
		public void QueryReturnsBalanceInCentsAndLogsMaskedPassword()
		{
			File.Delete("QuanoVia.log");
			Assert.Equal(2550, Call("00000001", 1, 999));
			string log = File.ReadAllText("QuanoVia.log");
			Assert.Contains("PASSWD=****", log);
			Assert.DoesNotContain("secret", log);
		}

		[Fact]
		public void BookingReturnsNewBalanceThatTheNextQueryReturns()
		{
			// Expects 10 plus 12.50 = 22.50, returned as 2250; the query after it only passes
			// because the same process kept the booked balance.
			Assert.Equal(2250, Call("00000002", 2, 1250));
			Assert.Equal(2250, Call("00000002", 1, 0));
		}

		[Fact]
		public void FailuresGiveNegativeCodes()
		{
			Assert.Equal(-1, Call("00009999", 1, 0));
			Assert.Equal(-3, Call("00000003", 2, -100));
			Assert.Equal(-99, Call("00000003", 1, 0, sPwd: "wrong"));
			Assert.Equal(-99, Call("00000003", 1, 0, sHost: "nohost.invalid"));
		}
	}
}
