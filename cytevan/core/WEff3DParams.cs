/*
 * A WFObj subclass whose MaxDist returns one fixed constant, whatever the object's state.
 */
using corelib;
namespace cytevan.core;

public class WEff3DParams : WFObj
{
	public double MaxDist()
	{
		return 999999.0;
	}
}
