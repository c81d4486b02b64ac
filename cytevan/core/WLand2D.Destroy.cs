namespace cytevan.core
{
	/// <summary>
	/// WLand2D: the native Land2D's release.
	/// </summary>
	public partial class WLand2D
	{
		/// <summary>
		/// Frees the textures with their array and the 264-byte Land2D block made by the
		/// constructor, once; destroyed() then reports true.
		/// </summary>
		private unsafe void DestroyLand2D()
		{
			corelib.Land2D* land = land2d;
			if (land != null)
			{
				NativeModule.Land2DFreeTextures(land, true);
				NativeModule.delete(land, 264ul);
				land2d = null;
			}
		}
	}
}
