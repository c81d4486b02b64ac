namespace cytevan.GP
{
	using System;

	/// <summary>
	/// A 3 element tuple of single floating point x,y,z coordinates (a colour in the core).
	/// </summary>
	[Serializable]
	public struct Tuple3f
	{
		public float x;
		public float y;
		public float z;
	}
}
