namespace part {
   /// <summary>
   /// Cabin contract of a ground vehicle.
   /// </summary>
   public interface VehicleCabinInterface: CabinInterface {
   }
}
