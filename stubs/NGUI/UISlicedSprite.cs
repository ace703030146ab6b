// A stand-in for NGUI's UISlicedSprite, which can't be had here: only what UITiledSprite uses.
using UnityEngine;

public class UISlicedSprite : MonoBehaviour
{
	public enum Type
	{
		Sliced,
		Tiled,
	}

	virtual public Type type { get { return Type.Sliced; } }
}
