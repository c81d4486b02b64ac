namespace cytevan.core
{
	/// <summary>
	/// WRenderContext: letting go of the native context.
	/// </summary>
	public abstract partial class WRenderContext
	{
		/// <summary>
		/// Detaches the native context, which the engine owns; the wrapper then reports it not
		/// created.
		/// </summary>
		protected unsafe void destroy(bool bDetach)
		{
			if (bDetach)
			{
				context = null;
			}
		}
	}
}
