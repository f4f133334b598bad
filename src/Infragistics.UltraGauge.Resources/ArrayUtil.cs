using System.Collections;

namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// Miscellaneous class for array manipulation.
	/// </summary>
	internal class ArrayUtil
	{
		/// <summary>
		/// The new array will not contain the elements that are to be excluded.
		/// </summary>
		/// <param name="sourceArray">Original array.</param>
		/// <param name="exclusions">Elements to be excluded.</param>
		/// <returns>The new array.</returns>
		public static System.Array Exclude(System.Array sourceArray, System.Array exclusions)
		{
			// A null source yields null; null exclusions mean every element is copied.
			if (sourceArray == null)
				return null;

			ArrayList newArray = new ArrayList();
			ArrayList exclusionList;

			if (exclusions != null)
				exclusionList = new ArrayList(exclusions);

			else
				exclusionList = null;

			foreach (object obj in sourceArray)
			{
				// Contains compares with Equals, so every matching value is dropped; kept elements
				// stay in source order.
				if (exclusionList == null || exclusionList.Contains(obj) == false)
					newArray.Add(obj);
			}

			// Always returns object[], whatever the element type of the source.
			return newArray.ToArray(typeof(object));
		}
	}
}
