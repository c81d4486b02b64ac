/*
 * Exposes the stored base cabin interface cast to PlaneCabinInterface, which the constructor
 * requires.
 */
namespace part {
	public abstract class PlaneCabin: Cabin {
		public PlaneCabinInterface planeCabinInterface {
			get { return (PlaneCabinInterface) cabinInterface; }
		}
		public PlaneCabin(PlaneCabinInterface cabin) : base(cabin) {}
	}
}
