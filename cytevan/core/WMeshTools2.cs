/*
 * Keeps two process-wide multicast callback lists, one for contacts between two wrapped objects
 * with their chunk names and one for triggers; nothing here invokes them.
 */
namespace cytevan.core
{
	using System;
	using System.Runtime;
	using cytevan.core;

	public class WMeshTools2
	{
		public delegate void delegateContact(ref WGObj cppObj1, ref WGObj cppObj2, string chunk1, string chunk2);

		public delegate void delegateTrigger();

		public static WMeshTools2.delegateContact pClrContact = null;

		public static WMeshTools2.delegateTrigger pClrTrigger = null;

		public static void AddDelegates(WMeshTools2.delegateContact contact, WMeshTools2.delegateTrigger trigger)
		{
			// Delegate.Combine ignores a null argument, so either callback may be null; adding the
			// same delegate twice makes it run twice.
			WMeshTools2.pClrContact = (WMeshTools2.delegateContact)Delegate.Combine(WMeshTools2.pClrContact, contact);
			WMeshTools2.pClrTrigger = (WMeshTools2.delegateTrigger)Delegate.Combine(WMeshTools2.pClrTrigger, trigger);
		}

		public static void RemoveDelegates(WMeshTools2.delegateContact contact, WMeshTools2.delegateTrigger trigger)
		{
			// Remove drops the last matching entry, and a list left with no entries becomes null.
			WMeshTools2.pClrContact = (WMeshTools2.delegateContact)Delegate.Remove(WMeshTools2.pClrContact, contact);
			WMeshTools2.pClrTrigger = (WMeshTools2.delegateTrigger)Delegate.Remove(WMeshTools2.pClrTrigger, trigger);
		}

		public static void resetGame()
		{
		}
	}
}
