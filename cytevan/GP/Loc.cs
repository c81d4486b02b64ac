namespace cytevan.GP
{
	using System;

	/// <summary>
	/// A locator: a position with an orientation.
	/// </summary>
	[Serializable]
	public struct Loc
	{
		private Point3d m_point;
		private Orient m_orient;

		public void get(out Point3d p)
		{
			p = m_point;
		}

		public void get(out Orient o)
		{
			o = m_orient;
		}
	}
}
