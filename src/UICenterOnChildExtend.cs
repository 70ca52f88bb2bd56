/*
 * Snaps an NGUI scroll view so that one child of this object sits at the panel center, either
 * after a drag ends or on request. On first use, Recenter finds the UIScrollView among the parents
 * and hooks its drag-finished callbacks. It then estimates where momentum would carry the view,
 * picks the nearest active child, clamps it to limitIndex, and may step one item further when the
 * drag passed nextPageThreshold. CenterOn springs the panel so the chosen child lands on the
 * center and reports it through onCenter.
 */
using UnityEngine;

/// <summary>
/// NGUI方式无限loop时回滚时Center失败的处理
/// </summary>
public class UICenterOnChildExtend : MonoBehaviour {

    /// <summary>
    /// Spring strength when interpolating the position.
    /// </summary>

    public float springStrength = 8f;

    /// <summary>
    /// Reference to the draggable panel.
    /// </summary>

    UIScrollView mScrollView;

    /// <summary>
    /// Currently focused object.
    /// </summary>
    GameObject mCenteredObject;

    /// <summary>
    /// 当前选中对象
    /// </summary>
    public GameObject centeredObject { get { return mCenteredObject; } }

    //上下文（左滑滑动偏差）
    public float nextPageThreshold = 0.0f;

    public SpringPanel.OnFinished onFinished;

    //最后一个Item的Idx只能到limitIdx，比当前的最后一个Item的Idx大时，就返回去
    public int limitIndex;

    /// <summary>
    /// Callback to be triggered when the centering operation completes.
    /// </summary>
    public OnCenterCallback onCenter;
    public delegate void OnCenterCallback(GameObject centeredObject);

    /// <summary>
    /// Recenter the draggable list on enable.
    /// </summary>

    void OnEnable()
    {
        // Recenter runs first because it is what locates mScrollView on the first enable. The
        // assignment below replaces any other onDragFinished handler rather than adding to it.
        Recenter();
        if (mScrollView)
        {
            mScrollView.onDragFinished = OnDragFinished;
        }
    }

    void OnDisable ()
    {
        if (mScrollView)
        {
            mScrollView.onDragFinished -= OnDragFinished;
        }
    }

    void OnDragFinished ()
    {
        if (enabled)
        {
            Recenter();
        }
    }

    void OnValidate ()
    {
        // Runs in the editor when values change, so a negative threshold is stored as its absolute
        // value and the paging test only sees zero or a positive number.
        nextPageThreshold = Mathf.Abs(nextPageThreshold);
    }

    /// <summary>
    /// 对外公开的用于Center调用(比如拉伸结束后）
    /// </summary>
    [ContextMenu("Execute")]
    public void Recenter ()
    {
        if (mScrollView == null)
        {
            mScrollView = NGUITools.FindInParents<UIScrollView>(gameObject);

            if (mScrollView == null)
            {
                Debug.LogWarning(GetType() + " requires " + typeof(UIScrollView) +
                    " on a parent object in order to work", this);

                enabled = false;
                return;
            }
            mScrollView.onDragFinished = this.OnDragFinished;

            if (mScrollView.horizontalScrollBar != null)
            {
                mScrollView.horizontalScrollBar.onDragFinished = this.OnDragFinished;
            }
            if (mScrollView.verticalScrollBar != null)
            {
                mScrollView.verticalScrollBar.onDragFinished = this.OnDragFinished;
            }
        }

        if (mScrollView.panel == null) return;

        Transform centerTransform = this.transform;

        // If the list is empty
        if (centerTransform.childCount == 0) return;

        Vector3[] corners = mScrollView.panel.worldCorners;
        // Corners 0 and 2 are opposite corners of the panel, so their midpoint is the panel's
        // world center.
        Vector3 center = (corners[2] + corners[0]) * 0.5f;

        Vector3 delta = mScrollView.currentMomentum  * (mScrollView.momentumAmount);
        // The remaining momentum is turned into the distance it would still travel, and the search
        // point is shifted by -5% of it. Momentum is then zeroed so the scroll view does not keep
        // sliding against the spring.
        Vector3 offset = NGUIMath.SpringDampen(ref delta, 9f, 2f);
        Vector3 vCenter = center - offset * 0.05f;

        mScrollView.currentMomentum = Vector3.zero;

        float min = float.MaxValue;
        Transform child = null;
        int childIndex = 0;
        // Determine the closest child
        for (int i = 0, childCount = centerTransform.childCount; i < childCount; ++i)
        {
            Transform t = centerTransform.GetChild(i);
            // Inactive children are skipped. If every child is inactive, child stays null and
            // childIndex stays 0.
            if(!t.gameObject.activeInHierarchy)
            {
                continue;
            }
            float sqrDist = Vector3.SqrMagnitude(t.position - vCenter);

            if (sqrDist < min)
            {
                min = sqrDist;
                child = t;
                childIndex = i;
            }
        }
        // limitIndex has to be below childCount for GetChild to succeed. At its default of 0,
        // every recenter resolves to child 0, and this clamp ignores whether that child is active.
        if(childIndex >= limitIndex)
        {
            childIndex = limitIndex;
            child = centerTransform.GetChild(childIndex);
            min = Vector3.SqrMagnitude(child.position - vCenter);
        }
        //上下文（左滑滑动偏差）
        if (nextPageThreshold > 0.0f && UICamera.currentTouch != null && mCenteredObject != null
           && mCenteredObject.transform == centerTransform.GetChild(childIndex))
        {
            // Paging applies only when the nearest child is the one already centered. Example for
            // a horizontal view with threshold 50: a total x drag of -80 moves to childIndex + 1,
            // +80 moves to childIndex - 1, and 30 keeps the current child. The stepped child is
            // not clamped by limitIndex.
            Vector2 totalDragDeltaFinish = UICamera.currentTouch.totalDelta;
            float totalMagnitude = 0;

            switch (mScrollView.movement)
            {
                case UIScrollView.Movement.Horizontal:
                    totalMagnitude = totalDragDeltaFinish.x;
                    break;

                case UIScrollView.Movement.Vertical:
                    totalMagnitude = totalDragDeltaFinish.y;
                    break;

                default:
                    totalMagnitude = totalDragDeltaFinish.magnitude;
                    break;
            }

            if (totalMagnitude > nextPageThreshold)
            {
                if (childIndex > 0)
                {
                    child = centerTransform.GetChild(childIndex - 1);
                }
            }
            else if (totalMagnitude < -nextPageThreshold)
            {
                if ((childIndex < centerTransform.childCount - 1))
                {
                    child = centerTransform.GetChild(childIndex + 1);
                }
            }
        }
        // The true panel center is passed here, not the momentum-shifted point, so the chosen
        // child ends exactly at the center.
        CenterOn(child, center);

    }

    void CenterOn (Transform target, Vector3 panelCenter)
    {
        // With a null target, mCenteredObject is cleared, but onCenter still fires, passing null.
        if (target != null && mScrollView != null && mScrollView.panel != null)
        {
            Transform panelTrans = mScrollView.panel.cachedTransform;
            mCenteredObject = target.gameObject;

            // Figure out the difference between the chosen child and the panel's center in local coordinates
            Vector3 cp = panelTrans.InverseTransformPoint(target.position);
            Vector3 cc = panelTrans.InverseTransformPoint(panelCenter);
            // The offset is taken in panel-local space, so subtracting it from the panel's local
            // position brings the child onto the center. Axes the view cannot move along, and z,
            // are zeroed.
            Vector3 localOffset = cp - cc;

            // Offset shouldn't occur if blocked
            if (!mScrollView.canMoveHorizontally) localOffset.x = 0f;
            if (!mScrollView.canMoveVertically) localOffset.y = 0f;
            localOffset.z = 0f;

            // Spring the panel to this calculated position
            SpringPanel.Begin(mScrollView.panel.cachedGameObject,
                panelTrans.localPosition - localOffset, springStrength).onFinished = onFinished;
        }
        else mCenteredObject = null;

        if (onCenter != null) onCenter(mCenteredObject);
    }
    /// <summary>
    /// Does nothing, not even onCenter, until Recenter has found the scroll view.
    /// </summary>
    public void CenterOn(Transform target)
    {
        if (mScrollView != null && mScrollView.panel != null)
        {
            Vector3[] corners = mScrollView.panel.worldCorners;
            Vector3 center = (corners[2] + corners[0]) * 0.5f;
            CenterOn(target, center);
        }
    }
}
