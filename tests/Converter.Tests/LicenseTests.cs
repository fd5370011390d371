/*
 * Checks that Setlicense returns -1 even for a well-formed license file naming Aspose.Total.
 */
using System.IO;
using Xunit;
using static Native;

public class LicenseTests
{
	[Fact]
	public unsafe void SetlicenseRefusesAnyLicenceFile()
	{
		string lic = Path.Combine(NewDir(), "Aspose.Total.lic");
		File.WriteAllText(lic, "<License><Data><Products><Product>Aspose.Total</Product></Products></Data></License>");
		Assert.Equal(-1, Module1.Setlicense(S(lic)));
	}
}
