// Stands in for NGUI's UITexture as the project's edited copy has it: a widget showing a texture
// through a uv rectangle; mTexture is protected, and OnDestoyed is called from OnDestroy.
using UnityEngine;

public class UITexture : UIRect
{
	protected Texture mTexture;
	Rect mRect = new Rect(0f, 0f, 1f, 1f);

	public virtual Texture mainTexture
	{
		get { return mTexture; }
		set { mTexture = value; }
	}

	public Rect uvRect
	{
		get { return mRect; }
		set { mRect = value; }
	}

	protected void OnDestroy () { OnDestoyed(); }
	protected virtual void OnDestoyed () { }
}
