namespace RalvaTo
{
	/// <summary>
	/// Numbers of the string resources that the popups show.
	/// </summary>
	internal enum EZString : int
	{
		EZ_STR_VOLUME	= 1,
		EZ_STR_VALUE	= 2
	};

	internal class Utils
	{
		/// <summary>
		/// The string resource with that number, "" when there is none.
		/// </summary>
		public static string LoadStr(EZString id)
		{
			return Module1.fp((int)id);
		}
	}
}
