/*
 * Lets the game's air groups be stored and looked up through a small value handle: AirGroupID
 * keeps a group's ID and a zero-based army number, and get() asks the game for the live group each
 * time it is needed. AGIDList stores these handles but indexes, adds, removes and searches by
 * AiAirGroup, turning each handle back into a group through get() when comparing. A group that no
 * longer exists resolves to null, which delEmpty uses to drop stale handles.
 */
using System.Collections.Generic;
using cytevan.GP;
using cytevan.game;

namespace cytevan.game.world
{
    ///<summary>
    ///Structure for pair ID and 'army'
    ///</summary>
    internal struct AirGroupID
    {
        /// <summary>
        /// Both fields are assigned before set() is called because a struct constructor must fully
        /// assign this before it calls an instance method.
        /// </summary>
        internal AirGroupID(AiAirGroup AG)
        {
            this.army = 0;
            this.ID = 0;
            set(AG);
        }

        /// <summary>
        /// Takes the game's army number, as getArmy() gives it, and stores it minus 1 like set().
        /// </summary>
        internal AirGroupID(int id, int a)
        {
            this.army = a - 1;
            this.ID = id;
        }

        /// <summary>
        /// The army is stored minus 1: a group whose getArmy() is 2 is kept as army 1 and passed
        /// that way to gpAiAirGroup in get(). A null group gives 0 and 0.
        /// </summary>
        public void set(AiAirGroup AG)
        {
            if (AG == null)
            {
                army = 0;
                ID = 0;
                return;
            }
            army = AG.getArmy() - 1;
            ID = AG.ID();
        }

        public AiAirGroup get()
        {
            return Strategy.THIS.GamePlay.gpAiAirGroup(ID, army);
        }

        internal int army;
        internal int ID;
    };

    ///<summary>
    ///List of 'AirGroupID' elements
    ///</summary>
    internal class AGIDList : List<AirGroupID>
    {
        public new AiAirGroup this[int index]
        {
            get { return base[index].get(); }
            // The element is copied out, changed and written back; since AirGroupID is a struct,
            // calling set() on base[index] directly would change only a temporary copy.
            set
            {
                AirGroupID agid = base[index];
                agid.set(value);
                base[index] = agid;
            }
        }

        public new void Add(AiAirGroup ag)
        {
            Add(new AirGroupID(ag));
        }

        public void AddElem(AirGroupID AGID)
        {
            Add(AGID);
        }

        /// <summary>
        /// Matches by resolving each handle, then removes the first handle equal field by field
        /// through the base Remove; at most one entry is removed.
        /// </summary>
        public new void Remove(AiAirGroup ag)
        {
            for (int i = 0; i < Count; i++)
            {
                AirGroupID agid = base[i];
                if (agid.get() == ag)
                {
                    Remove(agid);
                    return;
                }
            }
            return;
        }

        public bool Contains(AiAirGroup ag)
        {
            for (int i = 0; i < Count; i++)
            {
                if (base[i].get() == ag) return true;
            }
            return false;
        }

        /// <summary>
        /// Builds a new list holding copies of the same handles, in the same order.
        /// </summary>
        public new object Clone()
        {
            AGIDList sc = new AGIDList();
            for (int i = 0; i < Count; i++)
            {
                sc.AddElem(getElem(i));
            }
            return sc;
        }

        public AirGroupID getElem(int index)
        {
            return base[index];
        }

        /// <summary>
        /// Removes only the first handle whose group no longer resolves, so several stale entries
        /// need several calls.
        /// </summary>
        public void delEmpty()
        {
            for (int i = 0; i < Count; i++)
            {
                AirGroupID agid = getElem(i);
                if (agid.get() == null)
                {
                    Remove(agid);
                    return;
                }
            }
            return;
        }
    }
}
