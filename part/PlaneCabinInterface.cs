/*
 * Extends CabinInterface so callers can read the cabin's Plane; no setter is declared.
 */
namespace part {
   public interface PlaneCabinInterface: CabinInterface {
      Plane plane { get;}
   }
}
