/*
 * Description of a damage tool, fixed by the constructor: its category and a name.
 */
using System;

namespace cytevan.game.world
{
	[Serializable]
	public class AiDamageTool
	{
		public AiDamageToolType Type { get; private set; }

		public string Name { get; private set; }

		public AiDamageTool(AiDamageToolType Type, string Name)
		{
			this.Type = Type;
			this.Name = Name;
		}
	}
}
