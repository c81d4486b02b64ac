/*
 * Declares operations on a plane's parts, addressed by name: rotation, displacement, combined
 * moves, scaling, visibility, and detaching as wreckage, plus SFX removal and parameter lookup.
 * Most operations have overloads that take a string or a LimbNames value.
 */
namespace part {
   public interface PlaneInterface {
      void rotateLimb(string name, float yaw, float pitch, float roll);
      /// <summary>
      /// This shorter overload takes only a yaw angle.
      /// </summary>
      void rotateLimb(string name, float yaw);
      void rotateLimb(LimbNames name, float yaw);

      void displaceLimb(string name, double x, double y, double z);
      /// <summary>
      /// This shorter overload takes only a z offset.
      /// </summary>
      void displaceLimb(string name, double z);
      void displaceLimb(LimbNames name, double z);

      void moveLimb(string name, double x, double y, double z, float yaw,
      float pitch, float roll);

      void scaleLimb(string name, double z);
      void scaleLimb(string name, double x, double y, double z);

      void setLimbVisibility(string name, bool visible);
      void setLimbVisibility(LimbNames name, bool visible);

      bool getLimbVisibility(string name);

      /// <summary>
      /// The cut-chunks flag is passed through to the implementation.
      /// </summary>
      void detachLimbAsWreckage(string name, bool bDetachCutChunks);
      void detachLimbAsWreckage(LimbNames name, bool bDetachCutChunks);

      void destroySFX(string tag);
      /// <summary>
      /// Queries a numeric value by parameter type and integer subtype.
      /// </summary>
      double getParameter(ParameterTypes type, int subtype);
   }
}
