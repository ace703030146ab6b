using UnityEngine;

/// <summary>
/// Experimental tiled sprite implementation.
/// </summary>

[ExecuteInEditMode]
public class UITiledSprite : UISlicedSprite
{
	/// <summary>
	/// Always reports Tiled, so this sprite never draws sliced.
	/// </summary>
	override public Type type { get { return Type.Tiled; } }
}
