/*
 * Serializable record of what caused damage: actor, person, player and tool. It can only be set
 * through the constructor, which accepts null for any part.
 */
using System;
using part;

namespace cytevan.game.world
{
	[Serializable]
	public class AiDamageInitiator
	{
		public AiActor Actor { get; private set; }
		public AiPerson Person { get; private set; }
		public Player Player { get; private set; }
		public AiDamageTool Tool { get; private set; }

		/// <summary>
		/// Enum ToString gives the member name, or the number as text for a value with no member.
		/// </summary>
		public static string DamageNameById(NamedDamageTypes DamageId)
		{
			return DamageId.ToString();
		}

		public AiDamageInitiator(AiActor Actor, AiPerson Person, Player Player, AiDamageTool Tool)
		{
			this.Actor = Actor;
			this.Person = Person;
			this.Player = Player;
			this.Tool = Tool;
		}

	}
}
