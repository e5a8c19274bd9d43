using System.Globalization;
using UnityEngine;

namespace ilovemt.Utility
{
	public static class VectorUtility
	{
		/// <summary>
		/// Reads "x,y,z" with '.' as the decimal point whatever the culture.
		/// </summary>
		public static Vector3 Parse(string text)
		{
			string[] parts = text.Split(',');
			return new Vector3(float.Parse(parts[0], CultureInfo.InvariantCulture),
				float.Parse(parts[1], CultureInfo.InvariantCulture),
				float.Parse(parts[2], CultureInfo.InvariantCulture));
		}
	}
}
