/*
 * Adds no members; its constructor passes the native object pointer unchanged to the WGObj base.
 */
using corelib;
using System;
namespace cytevan.core;

public class WCfgFlagsCore : WGObj
{
	public WCfgFlagsCore(IntPtr _cppObj) : base(_cppObj)
	{
	}
}
