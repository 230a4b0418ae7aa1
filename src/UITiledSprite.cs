using UnityEngine;

/// <summary>
/// Tiled sprite is somewhat special in the sense that it does not actually use geometry.
/// It's a simple quad, but the UVs are filled as if it were a sliced sprite. This way
/// when its parent object is scaled, it automatically fills its area with actual tiles
/// instead of stretching the pixels.
/// </summary>

[ExecuteInEditMode]
public class UITiledSprite : UISlicedSprite
{
	/// <summary>
	/// Only the reported type differs from the sliced base, so NGUI fills it with repeated tiles.
	/// </summary>
	public override Type type { get { return Type.Tiled; } }
}
