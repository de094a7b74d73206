using System;

namespace Spine {
	/** Loads AtlasPage images into whatever graphics object the engine uses, and sets the AtlasPage.rendererObject field.
	 * See SkeletonRenderer constructor.
	 * <p>
	 * See Atlas and SkeletonJson in the spine-libgdx runtime for example implementations.
	 * <p>
	 * If the other loaders take a path to a file, it should be returned by toString(). */
	public interface TextureLoader {
		/** @param path May be null. */
		void Load (AtlasPage page, String path);

		/// <summary>
		/// Receives the object Load stored in AtlasPage.rendererObject and must release it.
		/// </summary>
		void Unload (Object texture);
	}
}
