/*
 * Aircraft actor that extends AiCart with regiment, hull number, call sign, typed and variant
 * names, AircraftType, airborne state and air group. It adds rearming and refueling, fuel queries
 * in absolute and percent terms, script-driven limb and named-system damage, parameter reads, and
 * messages to a group.
 */
using part;
using cytevan.GP;

namespace cytevan.game.world
{
	public interface AiAircraft : AiCart
	{
		bool IsKilled();

		Regiment Regiment();

		string HullNumber();

		string CallSign();

		int CallSignNumber();

		string TypedName();

		string VariantName();

		AircraftType Type();

		bool IsAirborne();

		AiAirGroup AirGroup();

		void RearmPlane(bool gunsOnly);

		void RefuelPlane(int percentage);

		int GetMinimumFuelInPercent();

		double GetFuelCapacity();

		double GetCurrentFuelQuantity();

		int GetCurrentFuelQuantityInPercent();

		void hitLimb(LimbNames limb, double value);

		void cutLimb(LimbNames limb);

		void hitNamed(NamedDamageTypes type);

		double getParameter(ParameterTypes type, int subtype);

		void SayToGroup(AiAirGroup group, string msg);
	}
}
