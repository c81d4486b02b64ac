using corelib;
using cytevan.core;
namespace cytevan.rts;

/// <summary>
/// Has no members.
/// </summary>
public class WCompress
{
}

public class WCompressLz4
{
	public static int getMinBufSize(int iSrcSize)
	{
		// The worst-case LZ4 output size, so a destination buffer this large always fits.
		return Module1.LZ4_compressBound(iSrcSize);
	}
}
