namespace XLAND
{
	/// <summary>
	/// The landscape's wrapper interfaces; the W_* classes implement them and the W_TLandscape
	/// getters hand them out.
	/// </summary>
	public interface IW_TLandscape
	{
	}

	public interface IW_HFLand
	{
	}

	public interface IW_LandTextureObject
	{
	}

	public interface IW_ToolLayer
	{
	}

	public interface IW_LinearObjectManager
	{
	}

	public interface IW_RoadManager
	{
	}

	public interface IW_Trajectory
	{
	}

	public interface IW_BaseElement
	{
	}

	/// <summary>
	/// The landscape objects whose creation a global flag switches (SetLandscapeGlobalCreationFlags).
	/// </summary>
	public enum TECreateObject
	{
		eTextureObject,
		eToolLayerObject
	}
}
