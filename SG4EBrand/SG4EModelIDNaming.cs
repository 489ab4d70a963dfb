/*
 * Composes a model identifier from resolution and beam layout, plus the shared family name.
 */
namespace SG4EBrand
{
	public static class SG4EModelIDNaming
	{
//  ReSharper disable InconsistentNaming
		private const string namelcStart = "PSEN op4";
		private const string namelcEnd = "/1";

		public static string GetDeviceName(byte resolution, byte mmPerModule, int beamsNumber, byte beamsPerModule)
		{
			string safetyHeightStr, classification;

			// Truncating: 150 mm, 60 beams, 15 per module gives 150*4/10 = 60, padded to "060";
			// zero beamsPerModule throws.
			int safetyHeight = mmPerModule * (beamsNumber / beamsPerModule) / 10;
			safetyHeightStr = safetyHeight.ToString().PadLeft(3, '0');

			// Every resolution except 14 gets H.
			classification = (resolution == 14) ? "F" : "H";

			return namelcStart + classification + "-A-" + resolution + "-" + safetyHeightStr + namelcEnd;
		}

		public static string GetDeviceFamilyName()
		{
			return SG4EBaseNaming.getFamilyName();
		}
	}
}
