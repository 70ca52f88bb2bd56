// Stands in for NGUI's UIDrawCall: only its Clipping modes (nothing is drawn).
public class UIDrawCall
{
	public enum Clipping
	{
		None,
		SoftClip,
	}
}
