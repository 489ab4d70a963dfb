/*
 * Supplies the constant family name that other naming classes reuse.
 */
namespace SG4EBrand
{
	public static class SG4EBaseNaming
	{
		//  ReSharper disable InconsistentNaming

		private const string FAMILY_NAME = "PSEN op4 Series";

		public static string getFamilyName()
		{
			return FAMILY_NAME;
		}
	}
}
