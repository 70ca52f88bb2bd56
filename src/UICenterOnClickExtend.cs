using UnityEngine;

/// <summary>
/// Attaching this script to a child of the scroll view will center it when clicked.
/// </summary>

public class UICenterOnClickExtend : MonoBehaviour
{
    /// <summary>
    /// Centers the scroll view on this object when it is clicked.
    /// </summary>
    void OnClick()
    {
        UICenterOnChildExtend centerComponent = NGUITools.FindInParents<UICenterOnChildExtend>(gameObject);
        UIPanel panel = NGUITools.FindInParents<UIPanel>(gameObject);

        // When a centring component exists but is disabled, nothing happens and the plain spring
        // below is not used.
        if (centerComponent != null)
        {
            if (centerComponent.enabled == true)
            {
                centerComponent.CenterOn(transform);
            }
        }
        else if (panel != null && panel.clipping != UIDrawCall.Clipping.None)
        {
            // Figure out the difference between the chosen child and the panel's center in local coordinates
            UIScrollView Scrollview = panel.GetComponent<UIScrollView>();
            // The target is this object's position in panel space, negated. An axis the scroll
            // view cannot move keeps the panel's current value.
            Vector3 offsetValue = -panel.cachedTransform.InverseTransformPoint(transform.position);
            if (!Scrollview.canMoveHorizontally)
            {
                offsetValue.x = panel.cachedTransform.localPosition.x;
            }
            if (!Scrollview.canMoveVertically)
            {
                offsetValue.y = panel.cachedTransform.localPosition.y;
            }

            // Spring the panel to this calculated position
            SpringPanel.Begin(panel.cachedGameObject, offsetValue, 6f);
        }
    }

    public void ForcedOnClick()
    {
        // Lets code trigger the same centring as a tap.
        OnClick();
    }
}
