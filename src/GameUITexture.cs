/*
 * A UITexture that unloads its texture through Resources.UnloadAsset when the texture is replaced
 * or the component is destroyed, with a helper that unloads every such texture under a GameObject.
 */
using UnityEngine;

public class GameUITexture : UITexture
{
	// override

	public override Texture mainTexture
	{
		get
		{
			return base.mainTexture;
		}
		set
		{
			// Only a different texture triggers the unload; assigning the current one again keeps
			// it loaded.
			if (this.mTexture != value)
			{
				this.DestroyTexture();
			}
			base.mainTexture = value;
		}
	}

	protected override void Awake()
	{
		base.Awake();
	}

	protected override void OnStart()
	{
		base.OnStart();
	}

	protected override void OnDestoyed()
	{
		base.OnDestoyed();
		this.DestroyTexture();
	}

	// function

	public virtual void DestroyTexture()
	{
		if (this.mTexture != null)
		{
			Resources.UnloadAsset(this.mTexture);
			this.mTexture = null;
		}
	}

	public static void DestroyTextureAll(GameObject go)
	{
		GameUITexture component = go.GetComponent<GameUITexture>();
		if (component != null)
		{
			component.DestroyTexture();
		}
		// Passing true includes inactive children.
		GameUITexture[] componentsInChildren = go.GetComponentsInChildren<GameUITexture>(true);
		for (int i = 0; i < componentsInChildren.Length; i++)
		{
			componentsInChildren[i].DestroyTexture();
		}
	}
}
