/*
 * Serializable entry that pairs one damage initiator with a score and a time, and
 * AMission.OnActorDead receives a list of these. Equality looks only at the initiator's actor,
 * person and player, not at the tool, score or time. As a result, two entries for the same
 * attacker with different tools compare as equal and hash alike.
 */
using System;

namespace cytevan.game.world
{
    [Serializable]
    public class DamagerScore
    {
        public AiDamageInitiator initiator;
        public double score;
        public double time;

        public override bool Equals(Object obj)
        {
            if (!(obj is DamagerScore))
                return (false);
            DamagerScore o = obj as DamagerScore;
            // The same reference, including both being null, counts as equal before any fields are
            // examined.
            if (initiator == o.initiator)
                return (true);
            // When only one side is null, there are no fields to compare, so the entries are
            // unequal.
            if (initiator == null || o.initiator == null)
                return (false);
            // Interface-typed == compares references, so the same actor, person and player objects
            // must appear in both initiators.
            return (initiator.Actor == o.initiator.Actor && initiator.Person == o.initiator.Person && initiator.Player == o.initiator.Player);
        }

        public override int GetHashCode()
        {
            // Adds the hashes of whichever of actor, person and player are non-null, so a null
            // initiator hashes to 0, and equal entries get equal hashes because the tool is left
            // out here as well.
            int h = 0;
            if (initiator != null)
            {
                if (initiator.Actor != null)
                    h += initiator.Actor.GetHashCode();
                if (initiator.Person != null)
                    h += initiator.Person.GetHashCode();
                if (initiator.Player != null)
                    h += initiator.Player.GetHashCode();
            }
            return (h);
        }

        public DamagerScore(AiDamageInitiator i, double s, double t)
        {
            initiator = i;
            score = s;
            time = t;
        }
    }
}
