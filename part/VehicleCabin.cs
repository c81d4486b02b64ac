/*
 * Exposes the stored base cabin interface cast to VehicleCabinInterface, which the constructor
 * requires.
 */
namespace part {
	public abstract class VehicleCabin: Cabin {
		public VehicleCabinInterface vehicleCabinInterface {
			get { return (VehicleCabinInterface) cabinInterface; }
		}
		public VehicleCabin(VehicleCabinInterface cabin) : base(cabin) {}
	}
}
