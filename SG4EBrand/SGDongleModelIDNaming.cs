/*
 * Returns a fixed programming device name; the family name comes from SG4EBaseNaming, as
 * elsewhere.
 */
namespace SG4EBrand
{
	public static class SGDongleModelIDNaming
	{
		//  ReSharper disable InconsistentNaming
		private const string name = "PSEN op Advance Programming Device";

		public static string GetDeviceName()
		{
			return name;
		}

		public static string GetDeviceFamilyName()
		{
			return SG4EBaseNaming.getFamilyName();
		}
	}
}
