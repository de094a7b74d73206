/*
 * Blend modes in lower case; normal is zero, so it is the default for an unset value.
 */
namespace Spine {
	public enum BlendMode {
		normal, additive, multiply, screen
	}
}
