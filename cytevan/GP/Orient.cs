namespace cytevan.GP
{
	using System;

	/// <summary>
	/// An orientation as heading (yaw, about z), pitch (about y) and roll (about x) in radians, the
	/// convention of Matrix3d.setEulers.
	/// </summary>
	[Serializable]
	public struct Orient
	{
		private float m_yaw;
		private float m_pitch;
		private float m_roll;

		public float yaw()
		{
			return m_yaw;
		}

		public float pitch()
		{
			return m_pitch;
		}

		public float roll()
		{
			return m_roll;
		}
	}
}
