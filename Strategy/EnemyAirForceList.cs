/*
 * Tracks enemy air groups as this side perceives them: each EnemyAirForce holds a game air-group
 * handle plus an estimated position, heading, count and identification level, blurred by seeded
 * noise that shrinks as identification improves. A pending report is kept as one message type and
 * due time per entry, and a higher-ranked type takes precedence. EnemyAirForceList wraps
 * List<EnemyAirForce> with lookups by AiAirGroup, resolving each entry's handle through the game
 * on every comparison, and a purge that drops one dead or empty entry per call.
 */
using System.Collections.Generic;
using cytevan.GP;
using cytevan.game;

namespace cytevan.game.world
{
    ///<summary>
    ///Semantic characteristics of 'AiAirGroup'.
    ///</summary>
    internal class EnemyAirForce : CrossAppDomainObject, EnemyAirInterf
    {
        internal AirGroupID AG;
        internal VisState visState;
        internal IDState ident;
        internal Point3d P;
        internal Vector2d V;
        internal double msgTime;
        internal MsgAboutEnemy msgType;

        internal bool Daughter;

        public enum VisState { NONE = 0, PREDICTABLE, VISIBLE };

        /// <summary>
        /// A pending message of higher rank is kept; an equal or lower one is replaced along with
        /// its due time.
        /// </summary>
        internal void setMessage(double time, MsgAboutEnemy msg)
        {
            if (msgType > msg) return;
            msgTime = time;
            msgType = msg;
        }

        public int ID_
        {
            get { return AG.ID; }
        }


        /// <summary>
        /// Returns the stored zero-based army, one less than the group's getArmy().
        /// </summary>
        public int army_
        {
            get { return AG.army; }
        }

        public IDState ident_
        {
            get { return ident; }
        }

        public Point3d P_
        {
            get { return P; }
        }

        public Vector2d V_
        {
            get { return V; }
        }

        public int nOfAirc_
        {
            get { return nOfAirc; }
        }

        internal int nOfAirc = 1;
        internal double[] danType = new double[5];

        internal AGIDList antiAG = new AGIDList();

        /// <summary>
        /// Entries made this way start with army and ID 0 and visState NONE; the list's Add uses
        /// this constructor, so such entries stay NONE until seen again.
        /// </summary>
        internal EnemyAirForce()
        {
            AG.set(null);
            ident = IDState.NONE;
        }

        internal EnemyAirForce(AiAirGroup AG_)
        {
            AG.set(AG_);
            ident = IDState.NONE;
            visState = VisState.VISIBLE;
        }

        internal void probTarget()
        {

        }

        /// <summary>
        /// Fills the five danger weights from the game; with no group left, the previous values
        /// stay.
        /// </summary>
        internal void calcDanger()
        {
            AiAirGroup group = AG.get();

            if (group == null)
                return;

            group.calcDangerType(danType);

        }

        /// <summary>
        /// Noise scale from the identification level: an ident with integer value 0 gives 1.0 and
        /// value 3 gives 0, so noise shrinks as identification rises.
        /// </summary>
        internal double randVal()
        {
            return (3 - (int)ident) / 3.0;
        }

        /// <summary>
        /// Adds a share of up to the whole count: with 4 aircraft and v 1, a draw of 0.6 gives 6
        /// and a draw of -0.9 gives 4 - 3 = 1; results below 1 are raised to 1.
        /// </summary>
        internal void randomizeN()
        {
            double v = randVal();
            nOfAirc += (int)(nOfAirc * StratRnd.nextDouble(-1, 1) * v);
            if (nOfAirc < 1)
                nOfAirc = 1;
        }

        /// <summary>
        /// Shifts x and y independently by up to 1000 times the noise scale.
        /// </summary>
        internal void randomizeP()
        {
            double v = randVal();
            P.x += StratRnd.nextDouble(-1000, 1000) * v;
            P.y += StratRnd.nextDouble(-1000, 1000) * v;
        }

        internal void randomizeV()
        {
            double v = randVal();
            V.x += StratRnd.nextDouble(-20, 20) * v;
            V.y += StratRnd.nextDouble(-20, 20) * v;
        }

    };

    ///<summary>
    ///List of 'EnemyAirForce' elements
    ///</summary>
    internal class EnemyAirForceList : List<EnemyAirForce>
    {
        public void Add(AiAirGroup ag)
        {
            EnemyAirForce EAG = new EnemyAirForce();
            EAG.AG.set(ag);
            Add(EAG);
        }

        public new AiAirGroup this[int index]
        {
            get { return base[index].AG.get(); }
            set { base[index].AG.set(value); }
        }

        public new void Remove(AiAirGroup ag)
        {
            for (int i = 0; i < Count; i++)
            {
                EnemyAirForce EAG = base[i];
                AiAirGroup group = EAG.AG.get();
                if (group != null && group == ag)
                {
                    Remove(EAG);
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
        /// Compares stored fields directly, so army must be given zero-based as stored, not as
        /// getArmy() returns it.
        /// </summary>
        public bool Contains(int agID, int army)
        {
            for (int i = 0; i < Count; i++)
            {
                EnemyAirForce EAG = base[i];
                if (EAG.AG.army == army && EAG.AG.ID == agID)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// The clone makes fresh entries from each resolved group, so only the group handle carries
        /// over and estimates, messages and danger values start again.
        /// </summary>
        public new object Clone()
        {
            EnemyAirForceList sc = new EnemyAirForceList();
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

        public EnemyAirForce getElem(int index)
        {
            return base[index];
        }

        /// <summary>
        /// Drops only the first entry whose group is gone or has no aircraft; Army.update calls
        /// this every 64 ticks, so dead entries are cleared one at a time.
        /// </summary>
        public void delEmpty()
        {
            for (int i = 0; i < Count; i++)
            {
                EnemyAirForce EAG = getElem(i);
                AiAirGroup group = EAG.AG.get();
                if (group == null || group.NOfAirc == 0)
                {
                    Remove(EAG);
                    return;
                }
            }
            return;
        }
    }
}
