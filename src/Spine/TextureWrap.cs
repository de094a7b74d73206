/*
 * Texture wrap modes; MirroredRepeat is zero, so it is the default for an unset value.
 */
namespace Spine {
	public enum TextureWrap {
		MirroredRepeat, ClampToEdge, Repeat
	}
}
