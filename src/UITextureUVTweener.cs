/*
 * Animates a UITexture's uvRect with iTween, either straight to a target rect or first out to the
 * full texture (0,0,1,1) and then in to the target. Attach reuses or adds the component on the
 * texture's object. iTween calls OnRectUpdate each frame and the end handlers by method name, so
 * those names must not change.
 */
using UnityEngine;

public class UITextureUVTweener : MonoBehaviour
{
    UITexture m_uiTexture;
    Rect m_zoomInDestRect;
    TweenEndCB m_endCB = null;

#region FreqAccess

    /// <summary>
    /// Static, so both durations are shared by every instance; the zoom-out path runs both tweens,
    /// 1 second in total.
    /// </summary>
    static float s_tweenZoomInTime = .5f;
    static float s_tweenZoomOutTime = .5f;

#endregion

    static public void Attach(UITexture uiTexture, Rect destRect, TweenEndCB endCB, bool withZoomOut = false, bool isRefreshOpened = false)
    {
        UITextureUVTweener com = uiTexture.gameObject.GetComponent<UITextureUVTweener>();
        if (com != null)
        {
            // Stopping the running tween first keeps an earlier tween on this object from still
            // driving uvRect.
            iTween.Stop(uiTexture.gameObject);
        }
        else
        {
            com = uiTexture.gameObject.AddComponent<UITextureUVTweener>();
        }
        com.m_zoomInDestRect = destRect;

        // Both flags must be true for the zoom-out step. destRect is stored first because
        // OnZoomOutTweenEnd reads it to start the zoom-in.
        if (withZoomOut == true && isRefreshOpened == true)
        {
            com.MakeZoomOutTween(uiTexture, new Rect(0,0,1,1), endCB);
        }
        else
        {
            com.MakeTween(uiTexture, destRect, endCB);
        }
    }

    public void MakeZoomOutTween(UITexture uiTexture, Rect destRect, TweenEndCB endCB)
    {
        this.m_uiTexture = uiTexture;
        m_endCB = endCB;

        Rect uvRect = this.m_uiTexture.uvRect;
        iTween.ValueTo(this.gameObject, iTween.Hash(
                "from", uvRect,
                "to", destRect,
                "time", s_tweenZoomOutTime,
                "easetype", iTween.EaseType.easeInOutCubic,   // specify the easing option (Bounce = sharp stop, Linear = constant speed)
                "onupdate", "OnRectUpdate",
                "onupdateparams", "Rect",
                "onComplete", "OnZoomOutTweenEnd"
            )
        );
    }

    public void MakeTween(UITexture uiTexture, Rect destRect, TweenEndCB endCB)
    {
        this.m_uiTexture = uiTexture;
        m_endCB = endCB;

        Rect uvRect = this.m_uiTexture.uvRect;
        iTween.ValueTo(this.gameObject, iTween.Hash(
                "from", uvRect,
                "to", destRect,
                "time", s_tweenZoomInTime,
                "easetype", iTween.EaseType.easeInOutCubic,   // specify the easing option (Bounce = sharp stop, Linear = constant speed)
                "onupdate", "OnRectUpdate",
                "onupdateparams", "Rect",
                "onComplete", "OnTweenEnd"
            )
        );
    }

    void OnRectUpdate(Rect newRect)
    {
        this.m_uiTexture.uvRect = newRect;
    }

    void OnZoomOutTweenEnd()
    {
        // The end callback is passed on, so it fires once, after the zoom-in tween, never after
        // the zoom-out.
        MakeTween(m_uiTexture, m_zoomInDestRect, m_endCB);
    }

    void OnTweenEnd( )
    {
        // With a null callback, the tween simply ends.
        if (m_endCB != null)
        {
            m_endCB();
        }
    }

}
