/*
 * Holds sun, moon and light direction vectors; the constructor sets SunV to (0, 0, -1) and derives
 * the other directions from it by negation.
 */
namespace cytevan.core
{
	using cytevan.GP;
	public class WSun
	{
		public Vector3f ToLight;

		public Vector3f SunV;

		public Vector3f ToSun;

		public Vector3f ToMoon;

		public float MoonPhase;

		public WSun()
		{
			this.SunV.x = 0f;
			this.SunV.y = 0f;
			this.SunV.z = -1f;
			this.ToSun = this.SunV;
			this.ToSun.negate();
			this.ToMoon = this.ToSun;
			this.ToMoon.negate();
			this.ToLight = this.ToSun;
		}
	}
}
