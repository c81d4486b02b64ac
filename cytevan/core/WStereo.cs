namespace cytevan.core
{
	/// <summary>
	/// Stereo rendering mode of the HDR pass; cast by value to and from the engine's eStereoMode.
	/// </summary>
	public enum WStereoMode
	{
		STEREO_NONE
	}

	/// <summary>
	/// Eye being rendered in stereo; cast by value to and from the engine's eStereoEye.
	/// </summary>
	public enum WStereoEye
	{
		STEREO_EYE_LEFT
	}
}
