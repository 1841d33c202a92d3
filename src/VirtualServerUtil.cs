#region

using System;
using System.Collections.Generic;
using System.Globalization;

#endregion

/// <summary>
/// Helpers shared by the virtual server's handlers and records.
/// </summary>
public class VirtualServerUtil : SA_NonMonoSingleton<VirtualServerUtil>
{
	private readonly Random m_random = new Random();

	/// <summary>
	/// The login's platform letter to the name the records keep; anything else is a guest.
	/// </summary>
	public string platformParamToData(string platformParam)
	{
		switch (platformParam)
		{
			case VirtualConfigGame.PLATFORM_PARAM.APPLE:
				return VirtualConfigGame.PLATFORM_DATA.APPLE;
			case VirtualConfigGame.PLATFORM_PARAM.GOOGLE:
				return VirtualConfigGame.PLATFORM_DATA.GOOGLE;
			case VirtualConfigGame.PLATFORM_PARAM.FACEBOOK:
				return VirtualConfigGame.PLATFORM_DATA.FACEBOOK;
			default:
				return VirtualConfigGame.PLATFORM_DATA.GUEST;
		}
	}

	/// <summary>
	/// Week of the year of today, weeks starting on Monday.
	/// </summary>
	public int getWeekOfYear()
	{
		return CultureInfo.InvariantCulture.Calendar.GetWeekOfYear(DateTime.Now, CalendarWeekRule.FirstDay, DayOfWeek.Monday);
	}

	/// <summary>
	/// Shuffles the list in place.
	/// </summary>
	public void shuffle<T>(List<T> list)
	{
		for (int i = list.Count - 1; i > 0; i--)
		{
			int j = m_random.Next(i + 1);
			T temp = list[i];
			list[i] = list[j];
			list[j] = temp;
		}
	}
}
