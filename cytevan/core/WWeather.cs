/*
 * Holds a raw pointer to the native weather interface, taken from Module1.GetIWeather when the
 * object is built. The three wind-in-point queries use only the point's height and pass it to
 * windGetStatisticalWindOnHeight. Every dispose and release path only clears that pointer.
 */
namespace cytevan.core {
	using System;
	
	using System.Runtime.CompilerServices;
	using System.Runtime.ExceptionServices;
	using System.Runtime.InteropServices;
	

public partial class WWeather : IDisposable
{
    /// <summary>
    /// Reports the flag only; the constructor sets it false and nothing here sets it true.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
	public bool cloudsLoaded()
	{
		return bCloudsLoaded;
	}

    /// <summary>
    /// Only p3d.z is read, so two points at the same height give the same wind whatever their x and
    /// y.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
	public bool windGetWindInPointLODMAX(ref cytevan.GP.Point3d p3d, out cytevan.GP.Vector3d v3d)
	{
		return windGetStatisticalWindOnHeight(p3d.z, out v3d);
	}
	
    [return: MarshalAs(UnmanagedType.U1)]
	public bool windGetWindInPointLOD1(ref cytevan.GP.Point3d p3d, out cytevan.GP.Vector3d v3d)
	{
		return windGetStatisticalWindOnHeight(p3d.z, out v3d);
	}
		
    [return: MarshalAs(UnmanagedType.U1)]
	public bool windGetWindInPointLOD3(ref cytevan.GP.Point3d p3d, out cytevan.GP.Vector3d v3d)
	{
		return windGetStatisticalWindOnHeight(p3d.z, out v3d);
	}

	public unsafe WWeather()
	{
		// This is the only place the pointer is set; later paths only null it.
		m_piFBWeather = Module1.GetIWeather();
		bCloudsLoaded = false;
	}
	
	private unsafe void ReleaseWeather()
	{
		m_piFBWeather = null;
	}
	
	private unsafe void FinalizeWeather()
	{
		m_piFBWeather = null;
	}
	
    [HandleProcessCorruptedStateExceptions]
	protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		// Both branches clear the pointer in the same way, so any call leaves m_piFBWeather null.
		if (disposing)
		{
			m_piFBWeather = null;
			return;
		}
		m_piFBWeather = null;
	}
	
	public void Dispose()
	{
		Dispose(true);
		// Once disposed, the runtime is told that no finalizer needs to run for this object.
		GC.SuppressFinalize(this);
	}
	

	/// <summary>
	/// This raw native pointer is not tracked by the garbage collector.
	/// </summary>
	protected unsafe corelib.I_Weather* m_piFBWeather;
	
	protected bool bCloudsLoaded;
}
}
