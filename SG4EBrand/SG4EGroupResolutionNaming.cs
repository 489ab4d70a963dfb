/*
 * Returns one fixed series name for each of two resolutions, 14 and 30.
 */
namespace SG4EBrand
{
	public static class SG4EGroupResolutionNaming
	{
		//  ReSharper disable InconsistentNaming

		private const string name_14 = "PSENopt Advanced Finger Series";
		private const string name_30 = "PSENopt Advanced Hand Series";


		public static string getResolution14Name()
		{
			return name_14;
		}

		/// <summary>
		/// No getter exists for other resolution values.
		/// </summary>
		public static string getResolution30Name()
		{
			return name_30;
		}
	}
}
