/*
 * Adds no members; its constructor hands the native object pointer straight to the WGObj base.
 */
using corelib;
using System;
namespace cytevan.core;

public class WCfgIntCore : WGObj
{
	public WCfgIntCore(IntPtr _cppObj) : base(_cppObj)
	{
	}
}
