/*
 * Lists the operations a cabin implementation can call on its host: moving, rotating and showing
 * named chunks, point lights by index, chain displacements, parameter reads, removing effects by
 * tag and reflecting plane materials. Cabin keeps one instance and exposes it to subclasses.
 */
using System;

namespace part {
	/// <summary>
	/// Used by Cabin subclasses to access the Machine's fields and methods.
	/// </summary>
	public interface CabinInterface {

		/// <summary>
		/// Typed only as object, so callers must cast it.
		/// </summary>
		object machine {
			get;
		}

		void rotateChunk(String name, float yaw, float pitch, float roll);
		void rotateChunk(String name, float yaw);
		void displaceChunk(String name, double x, double y, double z);
		void displaceChunk(String name, double z);
		void moveChunk(String name, double x, double y, double z, float yaw, float pitch, float roll);
		void setChunkVisibility(String name, bool visible);
		bool getChunkVisibility(String name);

		void setPointLight(int idx, float r, float g, float b, float intensity, float radius);
		void shutPointLight(int idx);

		void setChains(float displacement0, float displacement1, float displacement2, float displacement3);

		double getParameter(ParameterTypes type, int subtype);

		void destroySFX(String tag);
		
		void reflectPlaneMaterials(String aircraftMat, String cockpitMat);
	}
}
