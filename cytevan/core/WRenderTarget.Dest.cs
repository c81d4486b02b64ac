namespace cytevan.core
{
	using corelib;

	/// <summary>
	/// WRenderTarget: the native target's release.
	/// </summary>
	public partial class WRenderTarget
	{
		/// <summary>
		/// Frees the 424-byte RenderTarget made by the constructor, once; its name is free again.
		/// </summary>
		private unsafe void Dest()
		{
			RenderTarget* target = this.cppObj;
			if (target != null)
			{
				Native.delete(target, 424uL);
				this.cppObj = null;
			}
		}
	}
}
