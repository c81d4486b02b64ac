namespace part
{
	/// <summary>
	/// Hooks into the Cabin's implementation: mesh loading, ticks and
	/// reflecting the world state to the instruments.
	/// </summary>
	public abstract class Cabin
	{
		private CabinInterface _cabinInterface;

		public CabinInterface cabinInterface
		{
			get { return _cabinInterface; }
		}

		/// <summary>
		/// Subclasses reach the host through cabinInterface. The base keeps the reference for the
		/// cabin's lifetime.
		/// </summary>
		public Cabin(CabinInterface cabin)
		{
			_cabinInterface = cabin;
		}

		public virtual void onMeshLoaded() { }
		public virtual void tick() { }
		public virtual void reflectWorldToInstruments(double tickOffset) { }
	}
}
