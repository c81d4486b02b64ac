/*
 * Serializable record of damage to one aircraft limb: the initiator, which limb was hit, and the
 * outer and inner integrity. AMission.OnAircraftLimbDamaged receives it. The constructor is the
 * only place its values are set.
 */
using System;
using part;

namespace cytevan.game.world
{
	[Serializable]
	public class AiLimbDamage
	{
		public AiDamageInitiator Initiator { get; private set; }

		public LimbNames LimbId { get; private set; }

		public float OuterIntegrity { get; private set; }

		public float InnerIntegrity { get; private set; }

		/// <summary>
		/// Returns the enum member name, or the number as text if the value has no member.
		/// </summary>
		public static string LimbNameById(LimbNames LimbId)
		{
			return LimbId.ToString();
		}

		public AiLimbDamage(AiDamageInitiator Initiator, LimbNames LimbId, float OuterIntegrity, float InnerIntegrity)
		{
			this.Initiator = Initiator;
			this.LimbId = LimbId;
			this.OuterIntegrity = OuterIntegrity;
			this.InnerIntegrity = InnerIntegrity;
		}
	}
}
