/*
 * Base class for turret hooks holding the PlaneInterface passed in; the defaults accept every
 * angle combination and animate nothing.
 */
namespace part
{
	/// <summary>
	/// Hooks that allow validating the turret angles and animating the turret.
	/// </summary>
	public abstract class Turret
	{
		private PlaneInterface _planeInterface;

		public PlaneInterface planeInterface
		{
			get { return _planeInterface; }
		}
		
		public Turret(PlaneInterface p)
		{
			_planeInterface = p;
		}

		/// <summary>
		/// Swivel angles are passed by ref so an override can adjust them; the default leaves both
		/// unchanged and returns true.
		/// </summary>
		public virtual bool validateAngles(double mount_yaw, double mount_pitch, ref double swivel_yaw,
		                                   ref double swivel_pitch)
		{
			return true;
		}

		public virtual void animate(double unfold, double mount_lower_lock, double mount_yaw,
		                            double mount_upper_lock, double mount_pitch, double swivel_yaw,
		                            double swivel_pitch) { }
	}
}
