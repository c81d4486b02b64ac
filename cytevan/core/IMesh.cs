namespace cytevan.core
{
	using System;

	/// <summary>
	/// What WMesh, WHMesh and WSMesh share for locking: the count of Locks held on the mesh.
	/// </summary>
	public interface IMesh
	{
		int LockCounter { get; set; }
	}

	/// <summary>
	/// Holds a mesh locked for the length of a using block: counts up the mesh's LockCounter when
	/// made and down again when disposed.
	/// </summary>
	public class Lock : IDisposable
	{
		private IMesh m_mesh;

		public Lock(IMesh mesh)
		{
			m_mesh = mesh;
			m_mesh.LockCounter++;
		}

		public void Dispose()
		{
			if (m_mesh != null)
			{
				m_mesh.LockCounter--;
				m_mesh = null;
			}
		}
	}
}
