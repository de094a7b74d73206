/*
 * Attachment kinds in lower case; region is zero, so an unset value reads as region.
 */
namespace Spine {
	public enum AttachmentType {
		region, boundingbox, mesh, skinnedmesh
	}
}
