// Stand-in for Aspose.Html: only its licence is used, and no licence can be had here, so it always refuses.
using System;

namespace Aspose.Html
{
	public class License
	{
		public void SetLicense(string licenseName) => throw new InvalidOperationException("The license is not valid: " + licenseName);
	}
}
