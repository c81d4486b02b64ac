/*
 * Wraps a native trajectory pointer given to the constructor; Dispose releases nothing, so this
 * wrapper never frees the trajectory.
 */
using System;
using System.Runtime.InteropServices;

namespace XLAND
{
    internal class W_Trajectory : IW_Trajectory, IDisposable
    {
        private unsafe I_Trajectory* m_Trajectory;

        public unsafe W_Trajectory(I_Trajectory* traj)
        {
            m_Trajectory = traj;
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
