/*
 * Keeps this side's own air groups as handles in FriendlyAirForceList, which mirrors the enemy
 * list: entries are added, indexed, found and removed by AiAirGroup, each handle resolved through
 * the game when compared, and delEmpty drops one dead or empty entry per call. Army walks this
 * list to pass enemy reports to every friendly group.
 */
using System.Collections.Generic;
using cytevan.GP;
using cytevan.game;

namespace cytevan.game.world
{
    ///<summary>
    ///Semantic characteristics of 'AiAirGroup'.
    ///</summary>
    internal class FriendlyAirForce
    {
        internal AirGroupID AG;
    };

    ///<summary>
    ///List of 'FriendlyAirForce' elements
    ///</summary>
    internal class FriendlyAirForceList : List<FriendlyAirForce>
    {
        public void Add(AiAirGroup ag)
        {
            FriendlyAirForce FAG = new FriendlyAirForce();
            FAG.AG.set(ag);
            Add(FAG);
        }

        /// <summary>
        /// FriendlyAirForce is a class, so set() changes the stored handle in place and no
        /// write-back is needed, unlike AGIDList.
        /// </summary>
        public new AiAirGroup this[int index]
        {
            get { return base[index].AG.get(); }
            set { base[index].AG.set(value); }
        }

        public new void Remove(AiAirGroup ag)
        {
            for (int i = 0; i < Count; i++)
            {
                FriendlyAirForce FAG = base[i];
                AiAirGroup group = FAG.AG.get();
                if (group != null && group == ag)
                {
                    Remove(FAG);
                    return;
                }
            }
            return;
        }

        public bool Contains(AiAirGroup ag)
        {
            for (int i = 0; i < Count; i++)
            {
                AiAirGroup group = base[i].AG.get();
                if (group != null && group == ag)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// The clone creates new entries from the resolved groups rather than sharing the existing
        /// objects.
        /// </summary>
        public new object Clone()
        {
            FriendlyAirForceList sc = new FriendlyAirForceList();
            for (int i = 0; i < Count; i++)
            {
                sc.Add(this[i]);
            }
            return sc;
        }

        public int IndexOf(AiAirGroup ag)
        {
            for (int i = 0; i < Count; i++)
            {
                AiAirGroup group = base[i].AG.get();
                if (group != null && group == ag)
                    return i;
            }
            return -1;
        }

        public FriendlyAirForce getElem(int index)
        {
            return base[index];
        }

        /// <summary>
        /// Removes at most one entry per call: the first whose group is gone or has no aircraft.
        /// </summary>
        public void delEmpty()
        {
            for (int i = 0; i < Count; i++)
            {
                FriendlyAirForce FAG = getElem(i);
                AiAirGroup group = FAG.AG.get();
                if (group == null || group.NOfAirc == 0)
                {
                    Remove(FAG);
                    return;
                }
            }
            return;
        }
    }
}
