namespace cytevan.core
{
	using cytevan.GP;

	/// <summary>
	/// WWeather: the wind asked of the engine's weather.
	/// </summary>
	public partial class WWeather
	{
		/// <summary>
		/// The statistical wind at height z; false, with no wind, when there is no weather.
		/// </summary>
		public unsafe bool windGetStatisticalWindOnHeight(double z, out Vector3d v3d)
		{
			v3d = new Vector3d(0.0, 0.0, 0.0);
			if (m_piFBWeather == null)
			{
				return false;
			}
			double x, y, h;
			bool result = Module1.WeatherGetStatisticalWind(m_piFBWeather, z, &x, &y, &h);
			v3d.x = x;
			v3d.y = y;
			v3d.z = h;
			return result;
		}
	}
}
