/*
 * Base class for aircraft hooks; it keeps the PlaneInterface given at construction, and subclasses
 * override the virtual hooks, which default to doing nothing or returning false.
 */
namespace part
{
	/// <summary>
	/// Hooks into the Aircraft's core methods, such as onMeshLoaded(), animate()
	/// and limb damage/detachment.
	/// </summary>
    public abstract class Plane
    {
	    private PlaneInterface _planeInterface;

	    public PlaneInterface planeInterface
	    {
		    get { return _planeInterface; }
	    }
	    
	    public Plane(PlaneInterface aircraft) {
		    _planeInterface = aircraft;
	    }

	    public virtual void onMeshLoaded() {}

	    public virtual void animate(ParameterTypes type, int subtype, double value)
	    {
		    // The default handles only undercarriage wheels, rotating the limb named Wheel plus
		    // subtype, e.g. subtype 2 rotates Wheel2 by value.
		    if (type != ParameterTypes.A_UndercarriageWheel)
			    return;
		    
		    planeInterface.rotateLimb("Wheel" + subtype, (float) value);
	    }

	    public virtual bool onLimbDamage(LimbNames limbName, double integrity) {
		    return false;
	    }

	    public virtual bool onLimbDetach(LimbNames limbName, bool bDetachCutChunks) { 
		    return false;
	    }
    }
}
