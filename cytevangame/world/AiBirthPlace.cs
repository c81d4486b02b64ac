/*
 * Birth place data: army, country, hierarchy, regiment, position, plane limit and option flags. It
 * also gives the allowed aircraft types, a weapons BitArray for each aircraft, a weapons check,
 * and destroy.
 */
using System.Collections;
using cytevan.GP;

namespace cytevan.game.world
{
	public interface AiBirthPlace
	{
		object Tag { get; set; }

		bool IsValid();

		string Name();

		int Army();

		string Country();

		string Hierarchy();

		Regiment Regiment();

		Point3d Pos();

		int MaxPlanes();

		bool IsParachute();

		bool IsSetOnPark();

		bool IsScramble();

		string[] GetAircraftTypes();

		BitArray GetWeaponsMask(string aircraft);

		string CheckWeapons(string aircraft, string weapons);

		void destroy();
	}
}
