/*
 * Gives a fixed system device name and delegates the family name to the shared SG4EBaseNaming
 * constant.
 */
namespace SG4EBrand
{
	public static class SG4ESafetySystemNaming
	{
		//  ReSharper disable InconsistentNaming
		private const string name = "PSEN op4 System";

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
