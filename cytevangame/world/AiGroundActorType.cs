/*
 * Ground object kinds, numbered consecutively from 0 to 39. They cover vehicles, support and radar
 * units, artillery and AA guns, planes, ground crew, rail wagons, ships, bridges and houses.
 * Unknown is 0, the value a field of this type holds before it is set. AiGroundActor.Type and
 * GroundStationary.Type both return it.
 */
namespace cytevan.game.world
{
	public enum AiGroundActorType
	{
		Unknown = 0,
		Medic = 1,
		Motorcycle = 2,
		ArmoredCar = 3,
		Tractor = 4,
		Car = 5,
		Amphibian = 6,
		SPG = 7,
		Tank = 8,
		Bus = 9,
		LightTruck = 10,
		Truck = 11,
		Trailer = 12,
		Balloon = 13,
		Generator = 14,
		Predictor = 15,
		Radar = 16,
		RadioBeacon = 17,
		RadioBeamProjector = 18,
		Listener = 19,
		AmmoComposition = 20,
		ContainerShort = 21,
		ContainerLong = 22,
		Artillery = 23,
		AAGun = 24,
		Plane = 25,
		GroundCrew = 26,
		EngineWagon = 27,
		FreightWagon = 28,
		PassengerWagon = 29,
		ShipMisc = 30,
		ShipTransport = 31,
		ShipSmallWarship = 32,
		ShipDestroyer = 33,
		ShipCruiser = 34,
		ShipBattleship = 35,
		ShipCarrier = 36,
		ShipSubmarine = 37,
		Bridge = 38,
		House = 39
	}
}
